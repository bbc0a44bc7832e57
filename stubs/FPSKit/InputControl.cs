// Stand-in for the FPS kit's input component: keeps the button state the FPS player reads.
using UnityEngine;

public class InputControl : MonoBehaviour
{
    public bool firePress;
    public bool reloadPress;
    public bool sprintHold;
    public bool forwardHold;
    public int selectedGun;

    public void FirePressed(bool value)
    {
        firePress = value;
    }

    public void TogglePressed() { }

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

    public void GrendadePressed() { }

    public void SwitchGunsPressed(int gunNumber)
    {
        selectedGun = gunNumber;
    }
}
