/*
 * Declares three static events: a level-objective signal, a signal for leaving the picking
 * position, and one that passes the pick-up position's Transform.
 */
using UnityEngine;

public class TriosLevelHandler : MonoBehaviour
{
    public delegate void ShowObjective();

    public static event ShowObjective ShowLevelObjective;

    public delegate void ExitPickingPosition();

    public static event ExitPickingPosition OnExitPickingPosition;

    public delegate void PickUpPosition(Transform pickingPosition);

    public static event PickUpPosition SetPickUpPosition;
}
