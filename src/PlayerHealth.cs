/*
 * Holds the player's energy points as a stack: GiveEP pushes onto the end and TakeEP pops from it.
 * The player counts as alive while the list is not empty.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;


public class PlayerHealth : MonoBehaviour {

    public GameObject[] LP;
	public int numberOfHearts = 3;
	public List<EnergyPoint> EPList = new List<EnergyPoint>();

	private bool Alive
	{
		get { return EPList.Count > 0; }
	}


	public void GiveEP(EnergyPoint EP)
	{
		EPList.Add(EP);
	}

	public EnergyPoint TakeEP()
	{
		// Last() throws InvalidOperationException if the list is empty.
		EnergyPoint ep = EPList.Last();

		// Remove deletes the first equal entry, so if the same point was added twice, the earlier
		// copy goes.
		EPList.Remove(ep);
		return ep;
	}
}
