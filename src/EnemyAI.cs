/*
 * Drives one enemy through a small state machine. ChangeState records the previous state, switches
 * currentState and lets ChangeStateAnimation cross-fade a clip and raise static movement events
 * for any listening mover. Update runs AttackLogic only while a target is set and the state is
 * attack. AttackLogic chases the target until it is within attackDistance and then plays one
 * attack animation. While chasing, ground height comes from a downward raycast, and the last hit
 * height is reused when the ray finds nothing. Death stops animation, raises the death events and
 * destroys the parent object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

/// <summary>
/// This script controls all the enemy AI logic.It uses animation clips to show animation on corresponfding
/// AI state. E.g. to show run, it uses run animations like run1, run2, run3. Depending on number of run animations
/// to show running this scrpt uses random numder and plays run animation. Like run2. For placement of non character enemies,
/// This script uses Raycast to poit at terrain. If the raycast is missed it uses last successful hit to place it on place.
/// </summary>
public class EnemyAI : MonoBehaviour {

	public Animation animation_;

	/// <summary>
	/// Each value selects a branch in ChangeStateAnimation; alert uses the same setup as run.
	/// </summary>
	public enum State{
		idle,
		walk,
		run,
		attack,
		alert,
		hit,
		death
	}

	public State currentState;
	/// <summary>
	/// Length of the downward ground ray cast from pivotForFood while chasing.
	/// </summary>
	float DetectorLength = 25f;

	public string idlePrefix;
	public int noOfIdleAnimations;

	public string walkPrefix;
	public int noOfWalkAnimations;

	public string runPrefix;
	public int noOfRunAnimations;

	public string attackPrefix;
	public int noOfAttackAnimations;

	public string hitPrefix;
	public int noOfHitAnimations;

	public string deathPrefix;
	public int noOfDeathAnimations;

	public float walkSpeed;
	public float runSpeed;
	public float attackSpeed;
	public float attackForce;
	public float attackDistance;
	public bool isSeaAnimalAttack;
	public bool isHuman;

	public Transform pivotForFood;

	public float destroyTime = 5f;

	public GameObject colliders;


	public Transform target;
	State previousState;

	public bool debugLog = false;
	float dist;
	/// <summary>
	/// Set when the enemy reaches attack range, so the attack animation starts only once per
	/// approach; cleared when the target moves out of range again.
	/// </summary>
	bool attackOnce = false;
	Vector3 pos;
	/// <summary>
	/// Last ground height found by the ray. It stays unchanged when a ray hits nothing, so the
	/// enemy keeps its previous height (0 before any hit).
	/// </summary>
	float yPos;
	Coroutine attackCo;

	public bool containMap;
	/// <summary>
	/// Set while flying so the flying attack branch is entered only once; cleared when flying ends.
	/// </summary>
	bool changeToIdle=false;
	bool died =false;
	/// <summary>
	/// Set during flying; once flying ends it makes AttackLogic re-enter attack so the run
	/// animation returns.
	/// </summary>
	bool once=false;

	/// <summary>
	/// Event thrown when different movement function call.
	/// </summary>
	public delegate void StartMove(MonoBehaviour obj);
	public static event StartMove OnStartMove;

	/// <summary>
	/// Event thrown when different movement function call.
	/// </summary>
	public delegate void PauseMove(MonoBehaviour obj);
	public static event PauseMove OnPauseMove;

	/// <summary>
	/// Event thrown when different movement function call.
	/// </summary>
	public delegate void ResumeMove(MonoBehaviour obj);
	public static event ResumeMove OnResumeMove;

	/// <summary>
	/// Event thrown when different movement function call.
	/// </summary>
	public delegate void StopMove(MonoBehaviour obj);
	public static event StopMove OnStopMove;

	/// <summary>
	/// Event thrown when different movement function call.
	/// </summary>
	public delegate void ChangeSpeed(MonoBehaviour obj, float speed);
	public static event ChangeSpeed OnChangeSpeed;

	public delegate void AttackTarget_(float amount);
	public static event AttackTarget_ OnTargetAttacked;

	public delegate void HumanDied();
	public static event HumanDied OnHumanDied;

	public delegate void AnimalDeath(Transform pivot);
	public static event AnimalDeath OnAnimalDeath;

	public static event EnemyDied EnemyKilled;
	int attackCount;
	public delegate void EnemyDied();


	 /// <summary>
	 /// Plays the animation for the state set in the Inspector.
	 /// </summary>
	 void Start() {
		ChangeStateAnimation ();
	}

	void Update () {
         
        if (target)
		{
			if(currentState == State.attack)
			AttackLogic ();

		}
	}

	void PlayPreviousState(){
		ChangeState (previousState);
	}

	/// <summary>
	/// The previous state is stored before the switch so PlayPreviousState can go back; entering
	/// the same state again still replays its animation.
	/// </summary>
	void OnChangeState(State st){
		previousState = currentState;
		currentState = st;
		ChangeStateAnimation ();
	}

	public void ChangeState(State st){
		OnChangeState (st);
	}

	/// <summary>
	/// Public function as intrface to other script or event to set the target for this enemy 
	/// </summary>
	/// <param name="target">Target.</param>
	public void OnSetTarget(Transform target){
		this.target = target;
	}

	void AttackLogic(){
		dist = Vector3.Distance (transform.position, target.position);
		// Out of range means chase. If the enemy had been attacking, any stored attack coroutine
		// is stopped and attack is re-entered, which restores the run animation.
		if(dist>=attackDistance){
			if (attackOnce) {
				if (attackCo != null) {
					StopCoroutine (attackCo);					//Stop attack calls if there is any  
				}
				OnChangeState (State.attack);
				attackOnce = false;
			}

            // Re-entering attack while flying takes the flying branch of ChangeStateAnimation,
            // which cross-fades idle and may clear the target.
            if (GameConstants.isFlying && !changeToIdle)
            {
                changeToIdle = true;
                 OnChangeState(State.attack);
            }

            pos = transform.position;

            if (!GameConstants.isFlying)

            { 
                changeToIdle = false;
                if (once)
                {
                    once = false;
                    OnChangeState(State.attack);
                }

                if (!isSeaAnimalAttack)
                {
                    // Hits are sorted by distance, so hits[0] is the nearest surface below the
                    // pivot.
                    RaycastHit[] hits = Physics.RaycastAll(pivotForFood.position, -transform.up, DetectorLength).OrderBy(h => h.distance).ToArray();
                    Debug.DrawRay(pivotForFood.position, -transform.up * DetectorLength, Color.green);
                    if (hits.Length != 0)
                    {
                        RaycastHit hit = hits[0];
                        if (hit.collider)
                        {
                            yPos = hit.point.y;
                        }
                    }
                    // MoveTowards caps each step at attackSpeed * deltaTime and starts from the
                    // current x/z at ground height. For example, 4 units/s at 60 fps gives about
                    // 0.067 units per frame.
                    transform.position = Vector3.MoveTowards(new Vector3(pos.x, yPos, pos.z), target.position, attackSpeed * Time.deltaTime);
                }
                else
                {
                    // Sea attackers take the target's height instead of the ground height.
                    transform.position = Vector3.MoveTowards(new Vector3(pos.x, target.position.y, pos.z), target.position, attackSpeed * Time.deltaTime);
                }
                transform.LookAt(target);
            }
            else
            {
                once = true;
            }
        }

        else
        {
            // In range, the attack animation plays once and does not replay until the target
            // leaves range.
            if (!attackOnce)
            {
                attackOnce = true;
                changeToIdle = false;
                AttackTarget();

            }
        }
	}

	void ChangeStateAnimation(){
		if(currentState == State.idle){
			OnStartMove (this);
			Idle ();
		}
		else if(currentState == State.walk){
			OnStartMove (this);
			OnPauseMove (this);
			Walk ();
		}
		else if(currentState == State.run){
			OnStartMove (this);
			OnPauseMove (this);
			Run ();
		}
		else if(currentState == State.attack){
			OnPauseMove (this);
			if (GameConstants.isFlying) {
                // Only when child 8 has ActivateAttack: reset it, activate that child one second
                // later, and drop the target so Update stops chasing.
                if (transform.GetChild(8).GetComponent<ActivateAttack>())
                {
                    transform.GetChild(8).GetComponent<ActivateAttack>().once = false;
                    StartCoroutine(TriggerEnemyZone());
                    target = null;
                }
                animation_.CrossFade(idlePrefix, 0.5f);
			} else {
				if(noOfRunAnimations>1){
					// Integer Random.Range excludes its upper bound, so idx runs from 1 to n. With
					// 3 clips this picks run1, run2 or run3.
					int idx = Random.Range (1,noOfRunAnimations+1);
					animation_.CrossFade(runPrefix + idx, 0.5f);
				}
				else
					animation_.CrossFade(runPrefix, 0.5f);
		
			}


		}
		else if(currentState == State.alert){
			OnStartMove (this);
			OnPauseMove (this);
			Run ();
		}
		else if(currentState == State.hit){
			Hitted();
		}
		else if(currentState == State.death){
			Death ();
		}
	}
	void Idle(){
        
        OnPauseMove (this);
		if(noOfIdleAnimations > 1){
			int idx = Random.Range(1,noOfIdleAnimations+1);
			animation_.CrossFade(idlePrefix + idx, 0.5f);
		}
		else
			animation_.CrossFade(idlePrefix, 0.5f);
	}

	void Walk(){
		
		OnChangeSpeed (this, walkSpeed);
		OnResumeMove (this);
		if(noOfWalkAnimations > 1){
			int idx = Random.Range(1,noOfWalkAnimations+1);
			animation_.CrossFade(walkPrefix + idx, 0.5f);
		}
		else
			animation_.CrossFade(walkPrefix, 0.5f);
	}

	void Run(){
		OnChangeSpeed (this, runSpeed);
		OnResumeMove (this);
		if(noOfRunAnimations > 1){
			int idx = Random.Range(1,noOfRunAnimations+1);
			animation_.CrossFade(runPrefix + idx, 0.5f);
		}
		else
			animation_.CrossFade(runPrefix, 0.5f);
	}

	void AttackTarget(){
        
        OnPauseMove(this);

		if(noOfAttackAnimations > 1){
			// After death no attack clip is started, though attackCount still increases.
			if (!died) {
                
                int idx = Random.Range (1,noOfAttackAnimations+1);
				animation_.CrossFade(attackPrefix + idx, 0.5f);
			}

		}
		else {
			if (!died) {
				animation_.CrossFade (attackPrefix, 0.5f);
			}
		}

		attackCount++;

	}
    

    void Hitted(){
		OnPauseMove (this);

		if(noOfHitAnimations > 1){
			int idx = Random.Range(1,noOfHitAnimations+1);
			animation_.CrossFade(hitPrefix + idx, 0.5f);
		}
		else
			animation_.CrossFade(hitPrefix, 0.2f);
	}

	void Death(){
		// Setting died first stops AttackTarget from starting attack clips afterwards.
		died = true;
		OnStopMove (this);
        // Disables the box collider on child 10 when that child carries a Hit component.
        if (transform.GetChild(10).gameObject.GetComponent<Hit>()) {
			transform.GetChild(10).GetComponent<BoxCollider> ().enabled = false;
		}

		// Only land animals, neither sea attackers nor humans, report their death with
		// pivotForFood.
		if (!isSeaAnimalAttack && !isHuman) {
			if (OnAnimalDeath!=null) { 
				OnAnimalDeath.Invoke (pivotForFood);				
			} 
		}

		if (attackCo != null) {
			StopCoroutine (attackCo);
		}

		animation_.Stop ();

        if (EnemyKilled != null)
		{
			EnemyKilled.Invoke();
		}

        // Overrides the Inspector value, so the parent is removed 3 seconds later.
        destroyTime = 3f;
        Destroy (transform.parent.gameObject, destroyTime);
	}

	/// <summary>
	/// Deals attackForce once every two seconds until stopped: it waits 1 s, raises the event, then
	/// waits 1 s more.
	/// </summary>
	IEnumerator AttackCoroutine(){
		while (true) {
			
			yield return new WaitForSeconds (1f);

			if (OnTargetAttacked!=null) {
				OnTargetAttacked.Invoke (attackForce);
			}
			yield return new WaitForSeconds (1f);
		}
	}

	/// <summary>
	/// Raises a single damage event carrying attackForce, without waiting or repeating.
	/// </summary>
	public void ApplyDamage(){
		if (OnTargetAttacked!=null) {
			OnTargetAttacked.Invoke (attackForce);
		}
	}
    

    void DebugLog(string str){
		if (debugLog) {
			Debug.Log (str);
		}
	}

    /// <summary>
    /// Delays activating child 8 by one second after the flying attack branch.
    /// </summary>
    IEnumerator TriggerEnemyZone()
    {
        yield return new WaitForSeconds(1);
        transform.GetChild(8).gameObject.SetActive(true);
    }
}
