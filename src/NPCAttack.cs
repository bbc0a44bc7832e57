/*
 * Declares a static ConsumePlayerHealth event whose handlers receive the damage as a float.
 */
using UnityEngine;

public class NPCAttack : MonoBehaviour
{
    public delegate void PlayerHealth(float damage);

    public static event PlayerHealth ConsumePlayerHealth;
}
