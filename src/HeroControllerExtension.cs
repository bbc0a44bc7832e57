/*
 * Holds the hero's health and turns gameplay and animation moments into static events. OnEnable
 * doubles health when the doubleHealth upgrade is owned and copies it to
 * GameConstants.hitPointsLeft. ApplyDamage and AddHealth clamp health, copy it there again and
 * raise NormalizedHealthLeft with healthLeft / totalHealth. The other public methods raise
 * HasPickedUpPerson, SwitchPersons or OnLandingEffect, or toggle objects.
 */
using UnityEngine;

public class HeroControllerExtension : MonoBehaviour
{

    public float healthLeft;
    public float totalHealth;
    public GameObject rocketLauncher;
    public GameObject[] flyParticles;

    // Right leg Collider script to avoid collison with Poiner finger
    public CapsuleCollider rightLegCollider;
    public MeshCollider[] environmentColliders;
    public BoxCollider[] environmentBoxColliders;

    public delegate void NormalizedHealth(float value);

    public static event NormalizedHealth NormalizedHealthLeft;

    public delegate void PickedUpPerson();

    public static event PickedUpPerson HasPickedUpPerson;

    public delegate void SwitchPerson();
   

    public static event SwitchPerson SwitchPersons;

    public delegate void LandingEffect();

    public static event LandingEffect OnLandingEffect;

    void OnEnable()
    {
        if (PlayerPrefs.GetInt(MyPlayerPrefs.doubleHealth, 0) == 1) {
            healthLeft *= 2;
            totalHealth *= 2;
        }
        GameConstants.hitPointsLeft = healthLeft;
    }
    /// <summary>
    /// The leg collider never touches the body capsule, and it stays enabled only on levels 2, 5
    /// and 9, as LegColliderManager decides.
    /// </summary>
    void Start()
    {
        // Don't collide with pointer finger
        Physics.IgnoreCollision(rightLegCollider, GetComponent<CapsuleCollider>());
        // Activate this only during levels 2, 5 and 9 because it creates problem 
        // in picking up criminal and non restricted movement
        if (!LegColliderManager())
            rightLegCollider.enabled = false;
    }
    public void ApplyDamage(float damage)
    {
        // No damage once the level has failed or been completed.
        if (!GameConstants.levelFailed && !GameConstants.levelComplete)
        {
            // The hit reaction plays only in third person; in first-person mode only the health
            // value changes.
            if (!GameConstants.isFps)
                GetComponent<HeroCtrl>().GotHit();
            healthLeft -= damage;
            // Example: totalHealth 100, healthLeft 30, damage 50 gives -20, clamped to 0, so 0 is
            // broadcast.
            if (healthLeft < 0)
            {
                healthLeft = 0;
            }
            float value = normalizeHealth();
            if (NormalizedHealthLeft != null)
            {
                NormalizedHealthLeft(value);
            }
            GameConstants.hitPointsLeft = healthLeft;
        }

    }
    /// <summary>
    /// totalHealth must be non-zero; the result is a 0 to 1 fraction.
    /// </summary>
    float normalizeHealth()
    {
        return healthLeft / totalHealth;
    }

    public void pickupAnimHandler()
    {
        GetComponent<HeroCtrl>().SetPickUpAnimValue(false);
    }
    public void ShowWeaponary()
    {
        rocketLauncher.SetActive(true);
    }
    public void HasPickedUp()
    {
        if (HasPickedUpPerson != null)
            HasPickedUpPerson();
    }
    public void SwitchPersonInHand()
    {
        if (SwitchPersons != null)
            SwitchPersons();
    }
    public void SetFlyParticles(bool check)
    {
        for (int i = 0; i < flyParticles.Length; i++)
            flyParticles[i].SetActive(check);
    }
    /// <summary>
    /// Clamped to totalHealth. Like ApplyDamage, this updates GameConstants.hitPointsLeft.
    /// </summary>
    public void AddHealth(float amount)
    {
        // Unlike ApplyDamage, this is not blocked after the level ends. Example: total 100, health
        // 80, amount 50 gives 100 and broadcasts 1.
        if (healthLeft + amount > totalHealth)
        {
            healthLeft = totalHealth;
        }
        else
            healthLeft += amount;
        GameConstants.hitPointsLeft = healthLeft;
        float value = normalizeHealth();
        if (NormalizedHealthLeft != null)
        {
            NormalizedHealthLeft(value);
        }
    }
    public void HandleLandingEffect()
    {
        if (OnLandingEffect != null)
            OnLandingEffect();
    }
    bool LegColliderManager()
    {
        int levelNumber = GameConstants.currentLevel;
        if (levelNumber == 2 || levelNumber == 5 || levelNumber == 9)
            return true;
        return false;
    }
}
