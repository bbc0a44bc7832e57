// Stand-in for the air-combat kit's flight camera: only used as a field type.
using UnityEngine;

public class FlightView : MonoBehaviour
{
}
