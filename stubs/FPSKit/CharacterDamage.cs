// Stand-in for the FPS kit's NPC damage component: hit points, and a kill raised once when they
// run out.
using UnityEngine;

public class CharacterDamage : MonoBehaviour
{
    public delegate void Killed();
    public static event Killed EnemyKilled;

    public float hitPoints = 100f;

    bool dead;

    public void ApplyDamage(float damage, Vector3 attackDir, Vector3 attackerPos, Transform attacker, bool isPlayer = false, bool isExplosion = false)
    {
        if (dead)
            return;
        hitPoints -= damage;
        if (hitPoints <= 0f)
        {
            dead = true;
            if (EnemyKilled != null)
                EnemyKilled();
            Destroy(gameObject);
        }
    }
}
