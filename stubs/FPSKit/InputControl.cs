// Stand-in for the FPS kit's input component: keeps the button state the FPS player reads.
using UnityEngine;

public class InputControl : MonoBehaviour
{
    public bool firePress;
    public bool reloadPress;
    public bool sprintHold;
    public bool forwardHold;
    /// <summary>
    /// Set by a toggle press; the reader clears it. toggleCount counts the presses.
    /// </summary>
    public bool togglePress;
    public int toggleCount;
    /// <summary>
    /// Set by a grenade press; the reader clears it.
    /// </summary>
    public bool grenadePress;
    public int selectedGun;

    public void FirePressed(bool value)
    {
        firePress = value;
    }

    public void TogglePressed()
    {
        togglePress = true;
        toggleCount++;
    }

    public void ReloadPressed(bool value)
    {
        reloadPress = value;
    }

    public void SprintButtonPressed(bool value)
    {
        sprintHold = value;
    }

    public void ForwardButtonPressed(bool value)
    {
        forwardHold = value;
    }

    public void GrendadePressed()
    {
        grenadePress = true;
    }

    public void SwitchGunsPressed(int gunNumber)
    {
        selectedGun = gunNumber;
    }
}
