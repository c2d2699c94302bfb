/*
 * Tints the orb's light and sprite by the runner's health fraction, blending from colorDead at
 * zero health to colorAlive at full.
 */
using UnityEngine;

public class OrbColorController : MonoBehaviour {
	public Runner runner;
	public SpriteRenderer orbRenderer;
	public Light orbLight;

	public Color colorDead = Color.red;
	public Color colorAlive = Color.green;
	public float orbAlpha = 0.3f;
	public float maxLightIntensity = 3f;
	public float minLightIntensity = 1f;


	private Color getColor() {
		if(runner == null) {
			Debug.LogError("Error");
			return Color.black;
		} else {
			return Color.Lerp(colorDead, colorAlive, 1f * runner.health / runner.maxHealth);
		}
	}

	public void UpdateColors() {
		Color c = getColor();
		orbLight.color = c;
		// Intensity is lowest at half health: with the defaults, health 50 gives 3 * (0 + 1/3) = 1
		// and health 100 gives 3 * (0.5 + 1/3) = 2.5.
		orbLight.intensity = maxLightIntensity * 
			(Mathf.Abs(1f * runner.health / runner.maxHealth - 0.5f) + minLightIntensity / maxLightIntensity);
		c.a = orbAlpha;
		orbRenderer.color = c;
	}

}
