/*
 * Holds the runner's health and adds a point every pointRate seconds. On each health change it
 * updates the orb and the blood vignette, and at zero health it shows the death screen with the
 * final score.
 */
using UnityEngine;

public class Runner : MonoBehaviour {
	public int maxHealth = 100;
	public int health = 0;
	public float pointRate = 0.25f;

	public OrbColorController orbColorController;

	public UnityEngine.UI.Text death_score_text;

	public void _INIT_() {
		health = 100;
		maxHealth = 100;

		addHealth(0);

		timer = 0f;
	}
	
	public void addHealth(int amount) {
		if(amount < 0) {
			Statics.AUDIO_hitRunner.Play();
			Statics.hurtPanel.ResetTimer();
		}
		health = Mathf.Clamp(health + amount, 0, maxHealth);
		orbColorController.UpdateColors();
		// Vignette alpha rises as health falls: at 30 of 100 health it is 0.5, and it stays 0
		// above 80.
		Statics.bloodvignette.color = new Color(1,1,1, Mathf.Clamp01(0.8f - 1f*health/maxHealth));

		if(health <= 0 && !Statics.deathScreen.gameObject.activeSelf) {
			Statics.deathScreen.gameObject.SetActive(true);
			death_score_text.text = "" + PointCounter.GetPoints();
		}
	}

	void Start() {
		addHealth(0);
	}

	float timer = 0f;
	void Update() {
		timer += Time.deltaTime;
		if(timer > pointRate) {
			timer = 0f;
			PointCounter.AddPoints(1, "");
		}
	}
}
