/*
 * Names four states an AI can be in, from idle to attacking.
 */
using UnityEngine;

public enum AIState
{
	Idle,
	Patrol,
	Attacking,
	TurnPosition
}
