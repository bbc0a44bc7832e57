/*
 * Inspector-filled settings for one level, read by LevelHandler from the matching child object.
 */
using UnityEngine;

public class LevelModel : MonoBehaviour {
    public bool isShootingLevel;
    public bool isRescueLevel;
    public string objectiveText;
    public Transform startPosition;
    public Transform pickingPosition;
    public int criminalCount;
    public bool isDualLevel;
}
