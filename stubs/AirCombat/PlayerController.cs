// Stand-in for the air-combat kit's player controller: a marker component that tells the
// player's aircraft apart from enemies.
using UnityEngine;

public class PlayerController : MonoBehaviour
{
}
