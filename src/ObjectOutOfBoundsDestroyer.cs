/*
 * Destroys its object once it falls below lowestPossibleY.
 */
using UnityEngine;

public class ObjectOutOfBoundsDestroyer : MonoBehaviour {
	public float lowestPossibleY = -6f;
	
	private void Update() {
		if(transform.position.y < lowestPossibleY) {
			Destroy(gameObject);
		}
	}

}
