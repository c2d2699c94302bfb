/*
 * Moves a ball each frame from its own velocity under gravity; kicks replace the velocity and arm
 * the ball so it can hit enemies.
 */
using UnityEngine;

public class BallPhysics : MonoBehaviour {
	public float vx;
	public float vy;

	public bool canHarmEnemies = false;


	public void KickUp(float maxHeight) {
		vx = 0;
		// From v² = 2gh, this upward speed makes the ball peak exactly maxHeight above where it
		// was kicked.
		vy = Mathf.Sqrt(2 * maxHeight * Physics2D.gravity.magnitude);
		canHarmEnemies = true;
	}

	public void Kick(float angle, float power) {
		vx = power * Mathf.Cos(angle);
		vy = power * Mathf.Sin(angle);
		canHarmEnemies = true;
	}


	private void Update() {
		vy -= Physics2D.gravity.magnitude * Time.deltaTime;

		transform.position += new Vector3(vx, vy, 0) * Time.deltaTime;
	}

}
