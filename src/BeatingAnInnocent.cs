/*
 * Declares a static, parameterless ShowLevelObjective event that handlers subscribe to on the
 * class.
 */
using UnityEngine;

public class BeatingAnInnocent : MonoBehaviour
{
    public delegate void ShowObjective();

    public static event ShowObjective ShowLevelObjective;
}
