using UnityEngine;

/// <summary>
/// Skip button of the cut scenes: shows the level objective straight away.
/// </summary>
public class CutSceneSkipHandler : MonoBehaviour
{
    public delegate void ShowObjective();

    public static event ShowObjective ShowLevelObjectiveSkipButtonPressed;

    /// <summary>Called by the skip button's OnClick.</summary>
    public void SkipButtonClicked()
    {
        if (ShowLevelObjectiveSkipButtonPressed != null)
        {
            ShowLevelObjectiveSkipButtonPressed();
        }
    }
}
