// Stand-in for the hero controller package's camera: holds the vertical angle limits the game
// sets per level.
using UnityEngine;

public class HeroCamera : MonoBehaviour
{
    public float minAngleY;
    public float maxAngleY;
}
