/*
 * Each frame LateUpdate linecasts from startPosition to this object's first child. An enemy hit
 * first runs a 0.5 s scan, and once locked it spins the barrel, shakes the camera, shows tracers,
 * flash and sound, and raises GunBulletsFired with the enemy. Any other hit clears the lock and
 * the crosshairs. A second block then runs in the same frame, driven by gunStartFiring from
 * fireButton_State, and sets the final firing, emission, sound and flash state. spawnEmptyBullets
 * reschedules itself while firing is true, and once keeps it to a single chain.
 */
using System.Collections;
using UnityEngine;


public class MiniGun_FireScript_Handler : MonoBehaviour
{
    /// <summary>
    /// Subscribers receive the GameObject the linecast hit, on every frame the gun is locked on and
    /// not stopping.
    /// </summary>
    public delegate void BulletsFired(GameObject enemy);
    public static event BulletsFired GunBulletsFired;
    public delegate void ChangeYAxis(int minY, int maxY);
    public static event ChangeYAxis SetYAxis;

    public string enemyTag;
    public string envTag;

    /// <summary>
    /// Filled by the linecast in LateUpdate and read only in that same frame.
    /// </summary>
    RaycastHit hit;

    public GameObject miniGun_FrontSideRotator;
    public GameObject emptyShellSpawn_location;
    public GameObject emptyshells;
    public GameObject bulletTracer;
    public float customFire_delay;
    public float barrelRotationSpeed;
    /// <summary>
    /// firing keeps the shell coroutine chain alive, and stopping blocks ApplyDamage.
    /// </summary>
    public bool firing, stopping;
    ParticleSystem pst;

    public bool gunStartFiring;
    /// <summary>
    /// Guards against starting a second shell chain, and is cleared whenever firing stops so the
    /// next burst starts a fresh one.
    /// </summary>
    bool once;

    public Transform startPosition;
    public GameObject scanner;
    public GameObject targetLocked;
    public GameObject greenCrossHair;
    public GameObject redCrossHair;
    public ShakeCamera cam;

    public Material playerMat;
    Color temp;
    bool isTargetLocked;
    /// <summary>
    /// onceAgain keeps scanTarget from being restarted every frame during the 0.5 s scan, and
    /// isTargetLocked is what the enemy branch checks before it fires.
    /// </summary>
    bool onceAgain;

    private void Start()
    {
        // Cached so emission can be toggled every frame; bulletTracer must carry a ParticleSystem.
        pst = bulletTracer.GetComponent<ParticleSystem>();
    }


    /// <summary>
    /// Shows the scanner for 0.5 s, then the lock marker, and sets the lock so the next enemy hit
    /// fires.
    /// </summary>
    IEnumerator scanTarget()
    {
        scanner.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        scanner.SetActive(false);
        targetLocked.SetActive(true);
        onceAgain = false;
        isTargetLocked = true;
    }


    void LateUpdate()
    {
        // If the line hits nothing, neither branch runs and the lock state stays as it was.
        if (Physics.Linecast(startPosition.position, transform.GetChild(0).position, out hit))        //casting the ray cast from gun to the end of the bell
        {                                                                                            //if the r.c is colliding with the environemnt or the enemy it will validate accordingly
            // Compares against the literal "Enemy" rather than the enemyTag field.
            if (hit.transform.CompareTag("Enemy"))        //enemy's tag
            {
                if (isTargetLocked)
                {
                    // A shake starts only when none is running, so a hit on every frame does not
                    // restart it.
                    if(!cam.isShakeRunning)
                    {
                        cam.DoShake();
                    }
                    greenCrossHair.SetActive(false);
                    redCrossHair.SetActive(true);
                    fireBarrel_Rotation();                              //this will rotate the gun (spinning effect)
                    firing = true;                                      //condition to empty bullets (spawnEmptyBullets will run when it is true)
                    stopping = false;
                    if (!once)
                    {
                        once = true;
                        StartCoroutine("spawnEmptyBullets");
                    }
                    //turning on the gun fire
                    var em1 = pst.emission;
                    em1.enabled = true;

                    //codes to play gun fire audios
                    SoundManager.instance.SetMiniGunFiredSound(true);
                    miniGun_FrontSideRotator.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = true;
                    ApplyDamage(hit.transform.gameObject);
                }
                else if(!onceAgain)
                {
                    // Set before the coroutine starts, so only one scan runs at a time.
                    onceAgain = true;
                    StartCoroutine(scanTarget());
                }
            }
            else   //environment object
            {
                greenCrossHair.SetActive(true);
                redCrossHair.SetActive(false);
                // With the lock cleared, returning to an enemy needs a fresh 0.5 s scan.
                isTargetLocked = false;
                scanner.SetActive(false);
                targetLocked.SetActive(false);
                onceAgain = false;
                once = false;
                firing = false;
                stopping = true;


                //codes to play gun fire audios
                SoundManager.instance.SetMiniGunFiredSound(false);
                miniGun_FrontSideRotator.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = false;
                //When we want a particle system to stop emitting
                var em2 = pst.emission;
                em2.enabled = false;
            }
        }
        //only for raycast visualisation
        Debug.DrawLine(startPosition.position, transform.GetChild(0).position, Color.red);


        //to support our mobile gun ui 
        if (gunStartFiring)
        {

            // Runs every frame after the raycast block, so while the button is held the gun fires
            // whatever the line hits, and when it is released this block turns emission, sound and
            // flash off even on frames where the enemy branch just turned them on.
            fireBarrel_Rotation();
            firing = true;
            stopping = false;
            if (!once)
            {
                once = true;
                StartCoroutine("spawnEmptyBullets");
            }
            //When we want the a particle system to start emitting is simple
            var em1 = pst.emission;
            em1.enabled = true;
            SoundManager.instance.SetMiniGunFiredSound(true);
            miniGun_FrontSideRotator.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = true;
        }


        else if (!gunStartFiring)
        {
            once = false;
            firing = false;
            stopping = true;
            SoundManager.instance.SetMiniGunFiredSound(false);
            miniGun_FrontSideRotator.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = false;
            //When we want a particle system to stop emitting
            var em3 = pst.emission;
            em3.enabled = false;
        }


    }


    /// <summary>
    /// Waits 0.1 s, drops one shell and restarts itself while firing, which gives about ten shells
    /// a second; after firing turns false the chain ends at its pending wait.
    /// </summary>
    IEnumerator spawnEmptyBullets()
    {
        yield return new WaitForSeconds(0.1f);
        if (firing)
        {
            Instantiate(emptyshells, emptyShellSpawn_location.transform.position, emptyShellSpawn_location.transform.rotation);
            StartCoroutine("spawnEmptyBullets");
        }
    }

    /// <summary>
    /// Only stores the flag; LateUpdate acts on it.
    /// </summary>
    public void fireButton_State(bool temp)
    {
        if (temp)
        {
            gunStartFiring = true;
        }
        else
        {
            gunStartFiring = false;
        }
    }


    /// <summary>
    /// Raised only while stopping is false and at least one handler is subscribed.
    /// </summary>
    void ApplyDamage(GameObject enemyObject)
    {
        if (!stopping)
        {
            if (GunBulletsFired != null)
            {
                GunBulletsFired(enemyObject);
            }
        }
    }

    void fireBarrel_Rotation()
    {
        // Degrees per second around local Z, scaled by frame time; for example a speed of 720 at
        // 60 fps turns 12 degrees per frame.
        miniGun_FrontSideRotator.transform.Rotate(0, 0, barrelRotationSpeed * Time.deltaTime);
    }
}
