using UnityEngine;

/// <summary>
/// The first time the Player enters this trigger, OnSwitchEngines is raised.
/// </summary>
public class SwitchEnginesHandler : MonoBehaviour
{
    public delegate void SwitchEngines();

    public static event SwitchEngines OnSwitchEngines;

    bool once;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && !once)
        {
            once = true;
            if (OnSwitchEngines != null)
            {
                OnSwitchEngines();
            }
        }
    }
}
