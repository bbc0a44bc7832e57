// Stand-in for the air-combat kit's death handler of an aircraft: logs the kill.
using UnityEngine;

public class FlightOnDead : MonoBehaviour
{
    public void OnDead(GameObject killer)
    {
        Debug.Log(name + " was killed by " + (killer != null ? killer.name : "nobody"));
    }
}
