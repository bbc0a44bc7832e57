using UnityEngine;

/// <summary>
/// Trigger zone of an enemy. The first time the Player enters it, the enemy is put on alert.
/// </summary>
public class ActivateAlert : MonoBehaviour
{
    public delegate void AlertTarget(Transform enemy);

    public static event AlertTarget OnAlertTarget;

    bool once;


    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && !once)
        {
            once = true;
            if (OnAlertTarget != null)
            {
                OnAlertTarget(transform.parent);
            }
        }
    }
}
