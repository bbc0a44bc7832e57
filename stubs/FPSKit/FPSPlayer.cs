// Stand-in for the FPS kit's player: hit points reported to the game as a 0-1 fraction.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public delegate void HealthPoints(float value);
    public static event HealthPoints UpdateHealthPoints;

    public delegate void HpButton();
    public static event HpButton ShowHpButton;

    public float hitPoints = 100f;
    public float maximumHitPoints = 100f;

    public void ApplyDamage(float damage)
    {
        hitPoints -= damage;
        if (hitPoints < 0f)
            hitPoints = 0f;
        if (UpdateHealthPoints != null)
            UpdateHealthPoints(hitPoints / maximumHitPoints);
        if (hitPoints < maximumHitPoints && ShowHpButton != null)
            ShowHpButton();
    }

    public void Heal()
    {
        hitPoints = maximumHitPoints;
        if (UpdateHealthPoints != null)
            UpdateHealthPoints(hitPoints / maximumHitPoints);
    }
}
