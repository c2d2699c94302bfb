/*
 * Resolves an armed ball hitting an enemy. A ball with the required tag scores, plays the hit
 * sound and runs each attached effect's good action. Any other ball tag costs points and runs the
 * bad actions. Either way, the ball and the enemy are destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class Target : MonoBehaviour {
	public List<TargetComponent> components;
	public string required_tag = "ball_orange";
	

	public void OnTriggerEnter2D(Collider2D other) {
		var ball = other.gameObject.GetComponent<BallPhysics>();
		if(ball == null || !ball.canHarmEnemies) {
			return;
		}
		
		if(other.tag.Equals(required_tag)) {
			Destroy(other.gameObject);
			Statics.AUDIO_hitEnemy.Play();
			PointCounter.AddPoints(PointCounter.pointIncrementForHittingTarget, "hit an enemy, GOOD job");
			foreach(TargetComponent t in components) {
				t.DoGood(Statics.runner);
			}
			Destroy(gameObject);
		} else if (other.tag.StartsWith("ball")) {
			Destroy(other.gameObject);
			Statics.AUDIO_triggeredEnemy.Play();
			PointCounter.AddPoints(PointCounter.pointDecrementForHittingWrongTarget, "triggered an enemy, BAD job");
			foreach(TargetComponent t in components) {
				t.DoBad(Statics.runner);
			}
			Destroy(gameObject);
		}
	}
}
