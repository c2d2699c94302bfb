/*
 * Fades the recent-points text from opaque to invisible over one second after each ResetTimer
 * call.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecentPointsTextScr : MonoBehaviour {
	
	public Text text;
	
	private float timer = 0f;

	public void ResetTimer() {
		timer = 0f;
	}

	private void Update() {
		Color c = text.color;
		c.a = 1 - Mathf.Clamp01(timer);
		text.color = c;

		timer += Time.deltaTime;
	}
}
