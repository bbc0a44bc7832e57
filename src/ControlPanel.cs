/*
 * Turns on-screen button, joystick and slider input into shared direction, speed and turn flags,
 * and reports them through the KeyPressed callback. Update reads the joystick axes each frame and
 * calls the same press and release methods the UI buttons use. FixedUpdate then reduces the flags
 * to at most one PressedKeyCode and reports it. The forward, back, left and right handlers also
 * keep LiftInput_Joystick.joystick_up in step with those flags. Fireballs repeat through a
 * self-restarting coroutine for as long as the fire state stays true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CnControls;
using UnityEngine.UI;
using UnityEngine.Events;

public class ControlPanel : MonoBehaviour
{
    private UnityEngine.KeyCode[] keyCodes;
    public System.Action<PressedKeyCode[]> KeyPressed;
    public bool IsSpeedup = false;
    public bool IsSpeedDown = false;
    public bool IsForward = false;
    public bool IsBack = false;
    public bool IsLeft = false;
    public bool IsRight = false;
    public bool IsTurnLeft = false;
    public bool IsTurnRight = false;
    public SimpleJoystick joystickValue;
    public SimpleJoystick LiftInput_Joystick;
    public Slider LiftUPDown_Silder;
    public bool IsSliderPressed = false;
    public float SilderValue;

    public AudioSource MusicSound;

    #region Keys
    [SerializeField]
    private KeyCode SpeedUp = KeyCode.Space;
    [SerializeField]
    private KeyCode SpeedDown = KeyCode.C;
    [SerializeField]
    private KeyCode Forward = KeyCode.W;
    [SerializeField]
    private KeyCode Back = KeyCode.S;
    [SerializeField]
    private KeyCode Left = KeyCode.A;
    [SerializeField]
    private KeyCode Right = KeyCode.D;
    [SerializeField]
    private KeyCode TurnLeft = KeyCode.Q;
    [SerializeField]
    private KeyCode TurnRight = KeyCode.E;
    [SerializeField]
    private KeyCode MusicOffOn = KeyCode.M;
    #endregion

    private void Awake()
    {
        // Built from the serialized key fields, so it holds the values set in the Inspector;
        // MusicOffOn is left out of the array.
        keyCodes = new KeyCode[]{SpeedUp,SpeedDown, Forward, Back, Left, Right, TurnLeft, TurnRight };
    }

    private void Start()
    {

    }

    public void SpeedUpPressed()
    {
        IsSpeedup = true;
    }
    public void SpeedUpReleaseed()
    {
        IsSpeedup = false;
    }
    public void SpeedDownPressed()
    {
        IsSpeedDown = true;
    }
    public void SpeedDownReleased()
    {
        IsSpeedDown = false;
    }
    public void ForwardButtonPressed()
    {
        LiftInput_Joystick.joystick_up = true;
        IsForward = true;
    }
    public void ForwardButtonReleased()
    {
        // joystick_up stays true while any other planar direction flag is still set, so lifting
        // one button does not cancel the lift input held by another.
        LiftInput_Joystick.joystick_up = IsBack || IsLeft || IsRight;
        IsForward = false;
    }
    public void BackButtonPressed()
    {
        LiftInput_Joystick.joystick_up = true;
        IsBack = true;
    }
    public void BackButtonReleased()
    {
        LiftInput_Joystick.joystick_up = IsForward || IsLeft || IsRight;
        IsBack = false;
    }
    public void LeftButtonPressed()
    {
        LiftInput_Joystick.joystick_up = true;
        IsLeft = true;
    }
    public void LefBtuttonReleased()
    {
        LiftInput_Joystick.joystick_up = IsForward || IsBack || IsRight;
        IsLeft = false;
    }
    public void RightButtonPressed()
    {
        LiftInput_Joystick.joystick_up = true;
        IsRight = true;
    }
    public void RightButtonReleased()
    {
        LiftInput_Joystick.joystick_up = IsForward || IsBack || IsLeft;
        IsRight = false;
    }
    public void TrunedLeftButtonPressed()
    {
        IsTurnLeft = true;
    }
    public void TrunedLeftButtonReleased()
    {
        IsTurnLeft = false;
    }
    public void TrunedRightButtonPressed()
    {
        IsTurnRight = true;
    }
    public void TrunedRightButtonReleased()
    {
        IsTurnRight = false;
    }
    public void IsSliderIp()
    {
        SilderValue = 0;
        IsSliderPressed = false;
    }
    public void IsSliderDown()
    {
        // The slider value is read once, at press time; it does not follow later drags until the
        // slider is pressed again.
        SilderValue = LiftUPDown_Silder.value;
        IsSliderPressed = true;
    }

    void Update()
    {

        // The thresholds differ by axis: back needs below -0.8, forward above 0.6, and left or
        // right beyond ±0.4. A vertical value of -0.7 therefore sets neither back nor forward.
        if (joystickValue.VerticleJoyStick_Movement < -0.8)
            BackButtonPressed();
        else
            BackButtonReleased();

        // Back is handled just before forward, so forward's release reads the IsBack value set a
        // moment earlier in this frame.
        if (joystickValue.VerticleJoyStick_Movement > 0.6)
            ForwardButtonPressed();
        else
            ForwardButtonReleased();

        if (joystickValue.horizontalJoyStick_Movement > 0.4)
            RightButtonPressed();
        else
            RightButtonReleased();

        if (joystickValue.horizontalJoyStick_Movement < -0.4)
            LeftButtonPressed();
        else
            LefBtuttonReleased();
        

    }


    

    bool fireState;
    /// <summary>
    /// State true means firing is held and false means released; firing stops once a release is
    /// seen.
    /// </summary>
    public void ShootingFireball(bool State)
    {
        // Only a press while not firing starts the chain, which spawns one fireball at once.
        if (State && !fireState)
            StartCoroutine(StartFire());
        fireState = State;
    }
    IEnumerator StartFire()
    {
        // The spawn point and prefab are read from GamePlayManager.gsh on every shot, so a moved
        // spawn point takes effect on the next fireball.
        Instantiate(GamePlayManager.gsh.FireBallPrefab, GamePlayManager.gsh.instantiatingObj.position, GamePlayManager.gsh.instantiatingObj.rotation);
        yield return new WaitForSeconds(0.2f);
        // The chain goes on only while fireState is true, which gives one fireball about every 0.2
        // s, or about five per second.
        if (fireState == true)
            StartCoroutine(StartFire());
    }

    private void FixedUpdate()
    {
        List<PressedKeyCode> pressedKeyCodes = new List<PressedKeyCode>();

        // The else-if chain reports only the first set flag in this order, so the array holds zero
        // or one code. With IsForward and IsLeft both true, only ForwardPressed is sent.
        if (IsSpeedup)
            pressedKeyCodes.Add(PressedKeyCode.SpeedUpPressed);
        else if (IsSpeedDown)
            pressedKeyCodes.Add(PressedKeyCode.SpeedDownPressed);
        else if(IsForward)
            pressedKeyCodes.Add(PressedKeyCode.ForwardPressed);
        else if(IsBack)
            pressedKeyCodes.Add(PressedKeyCode.BackPressed);
        else if(IsLeft)
            pressedKeyCodes.Add(PressedKeyCode.LeftPressed);
        else if(IsRight)
            pressedKeyCodes.Add(PressedKeyCode.RightPressed);
        else if(IsTurnLeft)
            pressedKeyCodes.Add(PressedKeyCode.TurnLeftPressed);
        else if(IsTurnRight)
            pressedKeyCodes.Add(PressedKeyCode.TurnRightPressed);

        // An empty array is still sent when no flag is set.
        if (KeyPressed != null)
            KeyPressed(pressedKeyCodes.ToArray());


        if (Input.GetKey(MusicOffOn))
        {
            // Holding the key does nothing more once the volume is 1; otherwise it raises the
            // volume to 1 and restarts playback.
            if (MusicSound.volume == 1)
            {
                return;
            }
            else
            {
                MusicSound.volume = 1;

                MusicSound.Play();
            }
        }
    }

   
}
