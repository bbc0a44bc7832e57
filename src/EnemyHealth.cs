/*
 * Broadcasts an enemy hit through a static event, passing this object's EnemyAI and a value of
 * zero to any subscriber.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour {
    int currentHealth;

    public delegate void EnemyHit(EnemyAI obj,float val);
    public static event EnemyHit OnEnemyHit;

    //Reduce health
    public void ReduceHealth() {

        if (OnEnemyHit != null)
        {
            OnEnemyHit(GetComponent<EnemyAI>(),0.0f);
        }

    }


    
}
