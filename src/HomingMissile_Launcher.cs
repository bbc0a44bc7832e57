/*
 * Drives one projectile, either a rocket or, when tagged plasticbomb, a plastic bomb. Start fixes
 * a destination copied from the Target-tagged object, and LateUpdate moves toward it at velocity
 * units per second. On arrival a bomb shows its child and is destroyed after 0.4 seconds, while a
 * rocket is destroyed at once. Contact with an Enemy raises static events (RocketFired,
 * plasticBombFiredEvent, rocketCollided), and subscribers do the damage. Rocket collisions also
 * spawn an explosion.
 */
using UnityEngine;
using System.Collections;

public class HomingMissile_Launcher : MonoBehaviour {
    public GameObject                 fire;
    public delegate void              RocketCollided();
    public static event RocketCollided rocketCollided;
    public GameObject closestTarget;
    public GameObject rocketLauncher;
    public GameObject explosion;
    public GameObject explosionPlasticBomb;
    private GameObject temp;
    public float velocity;
    public bool enemyFound;
    public delegate void RocketLauncherFired(GameObject enemy, HomingMissile_Launcher referenceObject);
    public static event RocketLauncherFired RocketFired;
    public delegate void plasticBombFired(GameObject enemy, HomingMissile_Launcher referenceObject,float Amount);
    public static event plasticBombFired plasticBombFiredEvent;
    private Vector3 vDirection;
    public GameObject noTarget, target, newSpawn;
    RaycastHit hit;
    private bool followTarget = true;
    /// <summary>
    /// Static, so setting it freezes every projectile of this class; the contact handlers set it
    /// and clear it again within the same call.
    /// </summary>
    public static bool stopMove = false;
    public GameObject[] enemiesInScene;
    private GameObject tempObj;

    void Start()
    {
        enemiesInScene = GameObject.FindGameObjectsWithTag("Enemy");
        rocketLauncher = GameObject.FindWithTag("Launcher");
        noTarget = GameObject.FindGameObjectWithTag("RocketDistraction");
        // tempObj is a new scene object owned by this projectile, and every destroy path here
        // destroys it along with this object.
        tempObj = new GameObject();
        GameObject targetTemp = GameObject.FindGameObjectWithTag("Target");
        // Copying the pose at spawn fixes the destination, so later movement of the Target object
        // does not redirect this projectile.
        tempObj.transform.position = targetTemp.transform.position;
        tempObj.transform.rotation = targetTemp.transform.rotation;
        target = tempObj;
        fireRocket();
    }
    float distance;
    void LateUpdate()
    {
        if (followTarget && target != null) {
            transform.LookAt(target.transform);
            
            if (!stopMove)
            {
                // When moving, this fixed rotation overwrites the LookAt above, so facing follows
                // the target only while stopMove is set.
                transform.rotation = Quaternion.Euler(new Vector3(270, 0, 0));
                // MoveTowards never overshoots, so the distance reaches exactly zero on arrival.
                // For example, velocity 20 at 50 frames per second advances 0.4 units per frame.
                transform.position = Vector3.MoveTowards(transform.position, target.transform.position, Time.deltaTime * velocity);
       
            }
           
        }
        distance = Vector3.Distance(this.gameObject.transform.position, target.gameObject.transform.position);
        // Distance is never negative, so this branch runs only once the projectile sits exactly on
        // the target.
        if (distance <= 0.0f)
        {
            if (this.gameObject.CompareTag("plasticbomb"))
            {
                // Child 0 is activated before the 0.4 second delayed destroy, so it stays visible
                // for that time.
                transform.GetChild(0).gameObject.SetActive(true);
                Destroy(tempObj, 0.4f);
                Destroy(this.gameObject,0.4f);
            }
            else
            {
                DestroyGameobject();
            }

        }
    }

    void onCompletePart1()
    {
        transform.LookAt(closestTarget.transform);
        iTween.MoveTo(this.gameObject, iTween.Hash("x", closestTarget.transform.position.x, "y",
            closestTarget.transform.position.y, "z", closestTarget.transform.position.z, "time", 0.3f));
    }

    /// <summary>
    /// closestTarget is only read by onCompletePart1; movement in LateUpdate follows target
    /// instead.
    /// </summary>
    void fireRocket()
    {
        if (enemiesInScene.Length > 0 && enemiesInScene[0] != null)
        {
            closestTarget = findClosestTarget();
            enemyFound = true;
        }
        else
        {
            closestTarget = noTarget;
        }
    }

    GameObject findClosestTarget()
    {
        return temp;
    }


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Enemy") ) {
            // Only plastic bombs react to trigger contact: they go kinematic, notify
            // rocketCollided listeners and request 800 damage.
            if (this.transform.CompareTag("plasticbomb"))
            {
                stopMove = true;
                transform.GetChild(0).gameObject.SetActive(true);
                GetComponent<Rigidbody>().isKinematic = true;
                if (rocketCollided != null)
                {
                    rocketCollided();
                }
                ApplyDamage2(other.gameObject, 800);
              stopMove = false;

            }
        }
    }
    void OnCollisionEnter(Collision col)
    {
        if (col.transform.CompareTag("Enemy"))
        {
            // A bomb collision requests 200 damage, while a rocket raises RocketFired and then
            // explodes.
            if (this.transform.CompareTag("plasticbomb"))
            {
                Debug.Log("Collision Shield");

                stopMove = true;
                transform.GetChild(0).gameObject.SetActive(true);
                GetComponent<Rigidbody>().isKinematic = true;
                ApplyDamage2(col.transform.gameObject, 200);
                stopMove = false;

            }
            else
            {
                Debug.Log("Collision Rocket");
                ApplyDamage(col.transform.gameObject);
                CreateExplosion();
            }
        }

    }

   /// <summary>
   /// Damage is left entirely to plasticBombFiredEvent subscribers; with none, the enemy is
   /// unaffected.
   /// </summary>
   private  void ApplyDamage2(GameObject enemy, float Amount)
    {

        if (plasticBombFiredEvent != null)
        {
            Debug.Log("event called");
            plasticBombFiredEvent(enemy, this,Amount);
        }
    }
    void ApplyDamage(GameObject enemy) {
        Debug.Log("Apply Damage Rocket Fired");
        if (RocketFired != null) {
            RocketFired(enemy, this);
        }
    }

    void CreateExplosion()
    {
        GetComponent<AudioSource>().Play();
        GameObject explosion_;
        // This is the same flag that chose which projectile to launch. The effect lives 2 seconds,
        // this object 1 second and tempObj 2 seconds.
        if (GpUiManager.fireCheckBool)
        {
             explosion_ = Instantiate(explosion, transform.position, transform.rotation);
        }
        else
        {
         explosion_ = Instantiate(explosionPlasticBomb, transform.position, transform.rotation);
        }
        Destroy(explosion_, 2f);
        Destroy(this.gameObject, 1f);
        Destroy(tempObj, 2f);
    }

    public void DestroyGameobject() {
        Destroy(tempObj);
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Delayed variant of DestroyGameobject that waits four seconds.
    /// </summary>
    IEnumerator DestroyDelay() {
        yield return new WaitForSeconds(4f);
        Destroy(tempObj);
        Destroy(this.gameObject);
    }
}
