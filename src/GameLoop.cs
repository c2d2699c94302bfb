/*
 * Spawns enemies and balls on two independent timers. After each spawn that timer restarts, and
 * the next wait is its base wait plus a random offset within plus or minus its divisor.
 */
using UnityEngine;

public class GameLoop : MonoBehaviour {
	public ThrowBall throwBall;
	public ThrowTarget throwTarget;
	
	private float enemyTimer = 0f;
	private float ballTimer = 0f;
	
	public float enemyWaitDiv = 0.5f;
	public float ballWaitDiv = 0.5f;
	
	public float enemyBaseWait = 3f;
	public float ballBaseWait = 0.4f;
	
	private float enemyWait = 2f;
	private float ballWait = 1f;
	
	
	
	/// <summary>
	/// Resets both timers and sets each wait back to its base value, so a new round starts from the
	/// base timing.
	/// </summary>
	public void _INIT_() {
		enemyTimer = 0f;
		ballTimer = 0f;

		enemyWait = enemyBaseWait;
		ballWait = ballBaseWait;
	}
	
	private void Update() {
		enemyTimer += Time.deltaTime;
		ballTimer += Time.deltaTime;
		
		if(enemyTimer > enemyWait) {
			throwTarget.Throw();
			enemyTimer = 0f;
			// With the defaults, the next enemy wait falls between 2.5 and 3.5 seconds.
			enemyWait = enemyBaseWait + Random.Range(-enemyWaitDiv, enemyWaitDiv);
		}
		if(ballTimer > ballWait) {
			throwBall.Throw();
			ballTimer = 0f;
			ballWait = ballBaseWait + Random.Range(-ballWaitDiv, ballWaitDiv);
		}
	}

}
