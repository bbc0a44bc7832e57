/*
 * Tracks an object's hit points, plays a random hit sound on each hit and, for the player, shrinks
 * a health bar. When HP reaches zero it sets reasonOfFailure to 1, notifies an attached
 * FlightOnDead, spawns a death effect, counts enemy kills on some levels and destroys the object.
 * Start must run before any damage so HPmax holds the starting HP.
 */
using UnityEngine;
using UnityEngine.UI;

public class DamageManager : MonoBehaviour {
    public AudioClip[] HitSound;
    public GameObject Effect;
    public float HP = 100;
    float HPmax;
    public ParticleSystem OnFireParticle;
    public Image healthBarFiller;
    public GamePlayManager GameManager;
    public FlightView flightView;


    // Use this for initialization
    void Start () {
        // Captures starting HP; with HP 100, a 25-point hit lowers the bar fill by 0.25.
        HPmax = HP;
    }

    public void ApplyDamage(float damage, GameObject killer){
        // Objects already at zero HP ignore further hits, so death handling is not repeated.
        if (HP <= 0) {
            return;
        }
        if (HitSound.Length > 0) {
            AudioSource.PlayClipAtPoint (HitSound [Random.Range (0, HitSound.Length)], transform.position);
        }
        HP -= damage;

        if(GetComponent<PlayerController>()){
            // Only objects with PlayerController update the bar, scaling the hit by starting HP.
            healthBarFiller.fillAmount -= damage/HPmax;
        }
        if (HP <= 0) {
            GameConstants.reasonOfFailure = 1;
            if(gameObject.GetComponent<FlightOnDead>()){
                gameObject.GetComponent<FlightOnDead>().OnDead(killer);
            }
            Dead ();
        }
    }

    void Dead(){
        if (Effect) {
            GameObject exp = Instantiate (Effect, transform.position, transform.rotation);
            // The effect takes the dying object's velocity plus a random spin, only when both have
            // Rigidbodies.
            if (GetComponent<Rigidbody> () && exp.GetComponent<Rigidbody> ()) {
                exp.GetComponent<Rigidbody> ().velocity = GetComponent<Rigidbody> ().velocity;
                exp.GetComponent<Rigidbody> ().AddTorque (Random.rotation.eulerAngles * Random.Range (100, 2000));
            }

            //To Count Enemy KIlls
            if(!this.gameObject.GetComponent<PlayerController>() && GameConstants.currentLevel == 2){
                // Level 2 counts any non-player death, level 3 only objects with splineMove, and
                // level 7 either; kills are counted only when Effect is set.
                GamePlayManager.gsh.EnemyKilled();
            }
            else if(GameConstants.currentLevel == 3 && this.gameObject.GetComponent<SWS.splineMove>()){
                GamePlayManager.gsh.EnemyKilled();
            }
            else if(GameConstants.currentLevel == 7 && this.gameObject.GetComponent<SWS.splineMove>()
                || (!this.gameObject.GetComponent<PlayerController>() && GameConstants.currentLevel == 7)){
                GamePlayManager.gsh.EnemyKilled();
            }
        }
        // The object is destroyed whether or not an effect was spawned.
        Destroy (gameObject);
    }
}
