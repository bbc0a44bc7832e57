/*
 * Moves this object 2 units along x and back, forever, using iTween with expo easing.
 */
using UnityEngine;

public class MoveSample : MonoBehaviour
{
    void Start() {
        iTween.MoveBy(gameObject, iTween.Hash("x", 2, "easeType", "easeInOutExpo", "loopType", "pingPong", "delay", .1));
    }
}
