/*
 * Restarts a round by hiding the death screen, resetting runner and score, and destroying all
 * perishable children.
 */
using UnityEngine;

public class GameStarter : MonoBehaviour {
	public GameObject perishable_parent;

	public void StartGame() {
		Statics.deathScreen.gameObject.SetActive(false);

		Statics.runner._INIT_();

		PointCounter._INIT_();

		foreach(Transform t in perishable_parent.transform) {
			Destroy(t.gameObject);
		}
	}

}
