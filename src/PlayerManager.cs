/*
 * Publishes the latest instance in Awake so other scripts can read player during their Start.
 * Pressing F reloads scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerManager : MonoBehaviour 
{
	public static PlayerManager instance;
	public GameObject player;

	void Awake()
	{
		instance = this;
	}
	
	void Update() 
	{
        if (Input.GetKeyDown("f"))
        {

            SceneManager.LoadScene(0);

            // timeScale is global and carries across scene loads, so a paused game is set back to
            // normal speed.
            if (Time.timeScale == 0)
                Time.timeScale = 1;
        }


    }
	
}
