/*
 * Holds one public flag, Energized; the class has no behaviour.
 */
using UnityEngine;

public class BridgeBox : MonoBehaviour
{
    public bool Energized;
}
