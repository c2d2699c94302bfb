/*
 * Moves a bolt in a straight line at the constant velocity its spawner sets.
 */
using UnityEngine;

public class BoltScr : MonoBehaviour {
	public float vx;
	public float vy;

	
	private void Update() {
		transform.position += new Vector3(vx, vy, 0) * Time.deltaTime;
	}

}
