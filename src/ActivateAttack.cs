using UnityEngine;

/// <summary>
/// Trigger zone of an enemy (child 8 of its EnemyAI object). When the Player enters it, the enemy
/// is told to attack; EnemyAI clears once to arm the zone again.
/// </summary>
public class ActivateAttack : MonoBehaviour
{
    public delegate void AttackTarget(Transform enemy, Transform target);

    public static event AttackTarget OnAttackTarget;

    public bool once;


    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && !once)
        {
            once = true;
            if (OnAttackTarget != null)
            {
                OnAttackTarget(transform.parent, other.transform);
            }
        }
    }
}
