/*
 * Handles a rocket button click by running two coroutines in parallel. One disables the button
 * through SetRocketButton for 10 seconds. The other plays the fire sound and, after
 * GpUiManager.timeToSpawnRocket seconds, spawns a rocket or a plastic bomb at rocketSpawn_Point
 * according to GpUiManager.fireCheckBool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LauncherMechanics_Handler : MonoBehaviour
{

    public delegate void               SetRocketFireButton(bool check);
    public static event SetRocketFireButton SetRocketButton;

    public void rocketLauncher_Clicked()
    {
        StartCoroutine(activeRocketButton());
        StartCoroutine(delayedRocketFire());
     }

     IEnumerator activeRocketButton()
 {
        if (SetRocketButton != null)
            SetRocketButton(false);
        yield return new WaitForSeconds(10f);
        if (SetRocketButton != null)
            SetRocketButton(true);
     }

     public GameObject rocketSpawn_Point;
     public GameObject rocket;
   public GameObject plasticBomb;

     IEnumerator delayedRocketFire()
     {

         SoundManager.instance.SetRocketFiredSound(true);
         yield return new WaitForSeconds(GpUiManager.timeToSpawnRocket);

        if (GpUiManager.fireCheckBool)
        {
            GameObject rocket_ = Instantiate(rocket, rocketSpawn_Point.transform.position, rocket.transform.rotation);
            Destroy(rocket_, 3f);
        }
        else
        {
            // Bombs spawn with the same fixed (270, 0, 0) rotation the projectile script forces.
            // Either object destroys itself after 3 seconds unless destroyed earlier.
            GameObject plastic_ = Instantiate(plasticBomb, rocketSpawn_Point.transform.position, Quaternion.Euler(new Vector3(270,0,0)));
            Destroy(plastic_, 3f);

        }

    }
    /// <summary>
    /// Variant that always spawns a rocket and sets no lifetime.
    /// </summary>
    IEnumerator delayedRocketFire2()
    {

        SoundManager.instance.SetRocketFiredSound(true);
        yield return new WaitForSeconds(GpUiManager.timeToSpawnRocket);
        GameObject rocket_ = Instantiate(rocket, rocketSpawn_Point.transform.position, rocket.transform.rotation);
    }
}
