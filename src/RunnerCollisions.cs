/*
 * Keeps the shared set of balls at the runner's feet in step with the balls entering and leaving
 * this trigger.
 */
using UnityEngine;

public class RunnerCollisions : MonoBehaviour {

	public void OnTriggerEnter2D(Collider2D other) {
		if(other.tag.StartsWith("ball")) {
			RunnerKicks.ballsAtFeet.Add(other.gameObject.GetComponent<BallPhysics>());
		}
	}

	public void OnTriggerExit2D(Collider2D other) {
		if(other.tag.StartsWith("ball")) {
			RunnerKicks.ballsAtFeet.Remove(other.gameObject.GetComponent<BallPhysics>());
		}
	}

}
