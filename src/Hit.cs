/*
 * Counts hits on an enemy part and, on the last one, turns its rigidbody over to physics, pushes
 * it and raises OnHitted with parent_. Attack triggers and HitfromParticles each add one to count,
 * and reaching totalCountsToDie kills the enemy. Fire triggers kill at once, and plastic bomb
 * triggers kill after a 0.3 second delay. The once flag blocks further triggers until EnableHit
 * clears it one second later.
 */
using UnityEngine;
using System.Collections;

public class Hit : MonoBehaviour
{
    public delegate void Hitted(Transform parent_);
    /// <summary>
    /// Subscribers receive parent_, not this object, so they act on the whole enemy rather than on
    /// the part that was struck.
    /// </summary>
    public static event Hitted OnHitted;
    public Transform parent_;
    /// <summary>
    /// Set by an accepted attack or plastic bomb trigger and cleared by EnableHit one second later
    /// unless died is set, so repeated contacts inside that window are ignored.
    /// </summary>
    private bool once;
    /// <summary>
    /// Death fires only when count exactly equals totalCountsToDie. With the default of 2, the
    /// first attack plays the hit animation and the second kills.
    /// </summary>
    int count;
    public GameObject[] bloodSplashes;
    Animation hitAnim;
    public Transform pivot;
    bool died;
    public Rigidbody rb;
    public float forceAmount;

    public int totalCountsToDie = 2;

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }


    /// <summary>
    /// Counts like an attack trigger but skips the once gate, so every call counts. On death it
    /// only releases the rigidbody, without any pushing force.
    /// </summary>
    void HitfromParticles()
    {
        Debug.Log("Hit");
        count++;
        SoundManager.instance.PlayHitSound();
        // Death also needs an OnHitted subscriber; without one, reaching the count falls through
        // to the hit animation.
        if (count == totalCountsToDie && OnHitted != null)
        {
            died = true;
            rb.isKinematic = false;
            StopCoroutine(EnableHit());
            OnHitted(parent_);

        }
        else
        {
            hitAnim.CrossFade("hit", 0.2f);
        }
        StartCoroutine(EnableHit());
    }

    void Start()
    {

        // hitAnim comes from parent_, so parent_ must be assigned before Start runs and before any
        // hit arrives.
        hitAnim = parent_.GetComponent<Animation>();
    }

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("tage  ::" + other.gameObject.tag);
        if (other.CompareTag("attack") && !once)
        {
            once = true;
            count++;
            SoundManager.instance.PlayHitSound();
            if (count == totalCountsToDie && OnHitted != null)
            {
                died = true;
                rb.isKinematic = false;
                // isKinematic is cleared first so both forces take effect: a push along world
                // right at pivot, then a push along this object's local forward.
                rb.AddForceAtPosition(Vector3.right * forceAmount, pivot.position);
                StopCoroutine(EnableHit());
                rb.AddRelativeForce(Vector3.forward * forceAmount);
                OnHitted(parent_);

            }
            else
            {
                hitAnim.CrossFade("hit", 0.2f);
            }
            StartCoroutine(EnableHit());
        }
        else if (other.CompareTag("fire") && !once)
        {
            // Any fire contact kills at once when OnHitted has a subscriber, pushes along the
            // projectile's forward and destroys the projectile; count and once are left unchanged.
            if (OnHitted != null)
            {
                died = true;
                rb.isKinematic = false;
                rb.AddForceAtPosition(other.gameObject.transform.forward * forceAmount, pivot.position);
                StopCoroutine(EnableHit());
                rb.AddRelativeForce(other.gameObject.transform.forward * forceAmount); OnHitted(parent_);
                Destroy(other.gameObject);

            }

        }
        else if (other.gameObject.CompareTag("plasticbomb") && !once)
        {
            Debug.Log("em heree in hit");
            once = true;
            // The kill is deferred 0.3 seconds through delay, and once stays set meanwhile so
            // further bomb contacts are ignored.
            StartCoroutine(delay(0.3f, other));
        }
    }



    IEnumerator disableBomb(GameObject myObj)
    {

        yield return new WaitForSeconds(0.4f);
        Destroy(myObj.gameObject);
    }

    /// <summary>
    /// Restores the attack animation unless the enemy is dying or dead, then re-arms hit detection
    /// unless it is dead.
    /// </summary>
    IEnumerator EnableHit()
    {
        yield return new WaitForSeconds(1f);
        if (!hitAnim.IsPlaying("death") && !died)
        {
            hitAnim.CrossFade("attack", 0.2f);
        }
        if (!died)
            once = false;
    }

    public void OnParticleCollision(GameObject particles)
    {
        Debug.Log("OnParticleCollision      :    " + particles.name);
    }


    /// <summary>
    /// Applies the same kill as a fire hit after val seconds, using the collider captured at
    /// contact, then destroys that bomb object.
    /// </summary>
    IEnumerator delay(float val, Collider other)
    {
        yield return new WaitForSeconds(val);
        died = true;
        rb.isKinematic = false;
        rb.AddForceAtPosition(other.gameObject.transform.forward * forceAmount, pivot.position);
        StopCoroutine(EnableHit());
        rb.AddRelativeForce(other.gameObject.transform.forward * forceAmount);
        OnHitted(parent_);
        Destroy(other.gameObject);
    }
}
