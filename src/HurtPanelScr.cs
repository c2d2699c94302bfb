/*
 * Flashes a UI image: ResetTimer starts a fade of alpha from 0.2 toward 0. The starting timer of
 * 0.5 is already past the 0.4 cutoff, so nothing changes until then.
 */
using UnityEngine;

public class HurtPanelScr : MonoBehaviour {
	private float initAlpha = 0.2f;
	private float endAlpha = 0.0f;
	private float transTime = 0.2f;
	private float timer = 0.5f;

	public void ResetTimer() {
		timer = 0f;
	}

	public void Update() {
		if(timer > 2f*transTime) {
			return;
		}

		timer += Time.deltaTime;
		UnityEngine.UI.Image i = gameObject.GetComponent<UnityEngine.UI.Image>();
		Color c = i.color;
		c.a = (endAlpha - initAlpha) * timer/ transTime + initAlpha;
		i.color = c;
	}
}
