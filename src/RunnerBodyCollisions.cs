/*
 * A bolt touching the body costs the runner 20 health and is destroyed.
 */
using UnityEngine;

public class RunnerBodyCollisions : MonoBehaviour {
	public void OnTriggerEnter2D(Collider2D other) {
		if(other.tag.Equals("bolt")) {
			Statics.runner.addHealth(-20);
			Destroy(other.gameObject);
		}
	}
}
