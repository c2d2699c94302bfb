/*
 * Shows or hides the credits object by flipping its active state.
 */
using UnityEngine;

public class ShowCredits : MonoBehaviour {
	public GameObject credits;

	public void ToggleCredits() {
		credits.SetActive(!credits.activeSelf);
	}

}
