/*
 * DestroyMissile hides the given missile's mesh, plays the blast sound, and destroys the missile
 * one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RocketDamage_AreaHandler : MonoBehaviour
{
    public bool isEnemy;
    IEnumerator DestroyMissile(GameObject missile)
    {
        missile.GetComponent<MeshRenderer>().enabled = false;
        SoundManager.instance.PlayBlastSound();
        yield return new WaitForSeconds(1);
        Destroy(missile);
    }
}
