/*
 * Base for effects attached to an enemy; Target calls DoGood or DoBad on each one when the enemy
 * is hit.
 */
using UnityEngine;

public abstract class TargetComponent : MonoBehaviour {
	public abstract void DoBad(Runner r);
	public abstract void DoGood(Runner r);
}
