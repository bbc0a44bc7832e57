// Stand-in for the hero controller package that drives the robot: flight state, stick movement,
// the pick-up clip and the combat animations. Written from the callers in src/.
using System.Collections;
using UnityEngine;

public class HeroCtrl : MonoBehaviour
{
    public delegate void FlyingStopped();
    public static event FlyingStopped RobotFlyingStopped;

    public bool doFly;
    public bool doCombat;
    /// <summary>
    /// Stick axes; Update moves the robot by them.
    /// </summary>
    public float h;
    public float v;
    public float speed = 5f;
    /// <summary>
    /// Length of the pick-up clip in seconds.
    /// </summary>
    public float pickUpTime = 1f;

    bool flying;

    void Update()
    {
        transform.position += new Vector3(h, 0, v) * speed * Time.deltaTime;
    }

    /// <summary>
    /// True while flying.
    /// </summary>
    public bool PlayerState()
    {
        return flying;
    }

    public void StartFlying()
    {
        flying = true;
        GameConstants.isFlying = true;
        SetAnim("fly", true);
    }

    public void StopFlying()
    {
        flying = false;
        GameConstants.isFlying = false;
        SetAnim("fly", false);
        if (RobotFlyingStopped != null)
            RobotFlyingStopped();
    }

    /// <summary>
    /// Plays the pick-up; when the clip ends, calls the extension as the clip's events would.
    /// </summary>
    public void PickUpPerson()
    {
        SetPickUpAnimValue(true);
        StartCoroutine(PickUpClip());
    }

    IEnumerator PickUpClip()
    {
        yield return new WaitForSeconds(pickUpTime);
        HeroControllerExtension extension = GetComponent<HeroControllerExtension>();
        if (extension != null)
        {
            extension.SwitchPersonInHand();
            extension.HasPickedUp();
            extension.pickupAnimHandler();
        }
    }

    public void SetPickUpAnimValue(bool value)
    {
        SetAnim("pickUp", value);
    }

    public void GotoNormalMode()
    {
        doCombat = false;
        SetPickUpAnimValue(false);
    }

    public void GotoIdlePosition()
    {
        h = 0;
        v = 0;
        if (flying)
            StopFlying();
    }

    public void DoKick()
    {
        StartCoroutine(Pulse("kick"));
    }

    public void DoPunch()
    {
        StartCoroutine(Pulse("punch"));
    }

    public void GotHit()
    {
        StartCoroutine(Pulse("hit"));
    }

    /// <summary>
    /// Sets an Animator bool for one frame, like a trigger.
    /// </summary>
    IEnumerator Pulse(string name)
    {
        SetAnim(name, true);
        yield return null;
        SetAnim(name, false);
    }

    void SetAnim(string name, bool value)
    {
        Animator animator = GetComponent<Animator>();
        if (animator != null)
            animator.SetBool(name, value);
    }
}
