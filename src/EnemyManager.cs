/*
 * Relays static events between enemy-side components and the code that acts on them. While
 * enabled, it subscribes to events from EnemyAI, ActivateAttack, ActivateAlert, Hit and
 * EnemyHealth, and removes each subscription when disabled. Movement events drive the sender's
 * splineMove component. Attack and alert triggers set EnemyAI targets and states. A Hit calls
 * EnemyHealth.ReduceHealth, whose event comes back here to choose between the death and hit
 * states. Animal-death and target-attacked events are raised again through this class's own static
 * events.
 */
using UnityEngine;
using SWS;

public class EnemyManager : MonoBehaviour {
    public delegate void AnimalDeath(Transform pivotForFood);
    public static event AnimalDeath OnAnimalDeath_;
    public delegate void TargetAttacked(float amount);
    public static event TargetAttacked OnTargetAttacked_;
    public delegate void SharkDied();
    public static event SharkDied SharkKilled;

    /// <summary>
    /// The events are static, so they hold a reference to this instance until OnDisable removes the
    /// matching handler; each += here has a -= there.
    /// </summary>
    private void OnEnable()
    {
        //Set Move, Stop, Different Speed And State
        EnemyAI.OnStartMove += OnStartMove;
        EnemyAI.OnPauseMove += OnPauseMove;
        EnemyAI.OnResumeMove += OnResumeMove;
        EnemyAI.OnStopMove += OnStopMove;
        EnemyAI.OnChangeSpeed += OnChangeSpeed;

        //Listen AnimalDeath Event
        EnemyAI.OnAnimalDeath += OnAnimalDeath;

        //Listem Attack Target
        EnemyAI.OnTargetAttacked += OnTargetAttacked;
        ActivateAttack.OnAttackTarget += OnAttackTarget;

        //Listen Alert Target
        ActivateAlert.OnAlertTarget += OnAlertTarget;

        //Listen Hitted Event
        Hit.OnHitted += OnHitted;

        //Listen Health Events
        EnemyHealth.OnEnemyHit += OnEnemyHit;

    }

    private void OnDisable()
    {
        //Set Move, Stop, Different Speed And State
        EnemyAI.OnStartMove -= OnStartMove;
        EnemyAI.OnPauseMove -= OnPauseMove;
        EnemyAI.OnResumeMove -= OnResumeMove;
        EnemyAI.OnStopMove -= OnStopMove;
        EnemyAI.OnChangeSpeed -= OnChangeSpeed;

        //Listen AnimalDeath Event
        EnemyAI.OnAnimalDeath -= OnAnimalDeath;

        //Listem Attack Target
        EnemyAI.OnTargetAttacked -= OnTargetAttacked;
        ActivateAttack.OnAttackTarget -= OnAttackTarget;

        //Listen Alert Target
        ActivateAlert.OnAlertTarget -= OnAlertTarget;

        //Listen Hitted Event
        Hit.OnHitted -= OnHitted;

        //Listen Health Events
        EnemyHealth.OnEnemyHit -= OnEnemyHit;
    }

    /// <summary>
    /// Each movement handler expects the sender to carry a splineMove component, otherwise
    /// GetComponent yields null and the call throws.
    /// </summary>
    void OnStartMove(MonoBehaviour obj)
    {
        obj.GetComponent<splineMove>().StartMove();
    }

    void OnPauseMove(MonoBehaviour obj)
    {
        obj.GetComponent<splineMove>().Pause(0f);
    }

    void OnResumeMove(MonoBehaviour obj)
    {
        obj.GetComponent<splineMove>().Resume();
    }

    void OnStopMove(MonoBehaviour obj)
    {
        obj.GetComponent<splineMove>().Stop();
    }

    void OnChangeSpeed(MonoBehaviour obj,float speed)
    {
        obj.GetComponent<splineMove>().ChangeSpeed(speed);
    }

    /// <summary>
    /// Raises the EnemyAI event again on this class's event; nothing happens when no one listens.
    /// </summary>
    void OnAnimalDeath(Transform pivotForFood)
    {
        if(OnAnimalDeath_!=null)
        {
            OnAnimalDeath_(pivotForFood);
        }
    }

    void OnAttackTarget(Transform obj,Transform target)
    {
        obj.GetComponent<EnemyAI>().OnSetTarget(target);
        obj.GetComponent<EnemyAI>().ChangeState(EnemyAI.State.attack);
    }

    void OnAlertTarget(Transform obj)
    {
        obj.GetComponent<EnemyAI>().ChangeState(EnemyAI.State.alert);
    }

    void OnHitted(Transform obj)
    {
        obj.GetComponent<EnemyHealth>().ReduceHealth();
    }

    void OnEnemyHit(EnemyAI obj,float val)
    {

        // Zero or below counts as death. EnemyHealth.ReduceHealth always sends 0, so every hit
        // arriving from it takes this branch.
        if (val <= 0.0f)
        {
            SoundManager.instance.PlayHumanDeathSound();
            obj.ChangeState(EnemyAI.State.death);
            // SharkKilled is raised only for enemies flagged isSeaAnimalAttack, after the death
            // state is set.
            if (obj.isSeaAnimalAttack)
            {
                if (SharkKilled != null)
                {
                    SharkKilled();
                }
            }
            
        }
        else
        {
            // A positive value leaves the enemy alive and switches it to the hit state.
            obj.GetComponent<EnemyAI>().ChangeState(EnemyAI.State.hit);
        }
    }


    void OnTargetAttacked(float amount)
    {
        if(OnTargetAttacked_!=null)
        {
            OnTargetAttacked_(amount);
        }

    }
}
