// Stand-in for the FPS kit's weapon: fires from the InputControl state and reports the bullets
// left as "left/perClip".
using UnityEngine;

public class WeaponBehavior : MonoBehaviour
{
    public delegate void BulletsCount(string count);
    public static event BulletsCount UpdateBulletsCount;

    public int bulletsLeft = 30;
    public int bulletsPerClip = 30;
    /// <summary>
    /// Seconds between shots.
    /// </summary>
    public float fireRate = 0.1f;

    float cooldown;
    InputControl input;

    void Update()
    {
        if (input == null)
        {
            input = GetComponent<InputControl>();
            if (input == null && transform.parent != null)
                input = transform.parent.GetComponent<InputControl>();
            if (input == null)
                return;
        }
        if (cooldown > 0f)
            cooldown -= Time.deltaTime;

        if (input.reloadPress && bulletsLeft < bulletsPerClip)
        {
            bulletsLeft = bulletsPerClip;
            ReportBullets();
        }
        if (input.firePress && bulletsLeft > 0 && cooldown <= 0f)
        {
            bulletsLeft--;
            cooldown = fireRate;
            ReportBullets();
        }
    }

    void ReportBullets()
    {
        if (UpdateBulletsCount != null)
            UpdateBulletsCount(bulletsLeft + "/" + bulletsPerClip);
    }
}
