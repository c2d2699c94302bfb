/*
 * Copies scene references set in the inspector into static fields during Awake, so other scripts
 * can reach them through Statics. The score texts and the recent-points fader go straight into
 * PointCounter. Code that reads these statics depends on this Awake having already run.
 */
using UnityEngine;

public class Statics : MonoBehaviour {
	public Runner _runner;
	public static Runner runner;

	public UnityEngine.UI.Text _scoreText;
	public UnityEngine.UI.Text _recent_points_text;

	public Transform _feet;
	public static Transform feet;

	public Transform _body;
	public static Transform body;

	public UnityEngine.UI.Image _bloodvignette;
	public static UnityEngine.UI.Image bloodvignette;

	public UnityEngine.UI.Image _deathScreen;
	public static UnityEngine.UI.Image deathScreen;
	
	public HurtPanelScr _hurtPanel;
	public HurtPanelScr _destroyPanel;

	public static HurtPanelScr destroyPanel;
	public static HurtPanelScr hurtPanel;

	public Transform _perishable_parent;
	public static Transform perishable_parent;

	public RecentPointsTextScr _recent_points_text_scr;

	public AudioSource _AUDIO_shot;
	public static AudioSource AUDIO_shot;

	public AudioSource _AUDIO_hitEnemy;
	public static AudioSource AUDIO_hitEnemy;

	public AudioSource _AUDIO_triggeredEnemy;
	public static AudioSource AUDIO_triggeredEnemy;

	public AudioSource _AUDIO_hitRunner;
	public static AudioSource AUDIO_hitRunner;


	/// <summary>
	/// Each pair is an inspector field plus its static copy; a new shared reference needs both
	/// fields and an assignment here.
	/// </summary>
	private void Awake() {
		runner = _runner;
		PointCounter.scoreText = _scoreText;
		hurtPanel = _hurtPanel;
		destroyPanel = _destroyPanel;
		PointCounter.recent_points_text = _recent_points_text;
		PointCounter.recent_points_text_scr = _recent_points_text_scr;
		feet = _feet;
		body = _body;
		bloodvignette = _bloodvignette;
		deathScreen = _deathScreen;
		perishable_parent = _perishable_parent;
		AUDIO_shot = _AUDIO_shot;
		AUDIO_hitEnemy = _AUDIO_hitEnemy;
		AUDIO_triggeredEnemy = _AUDIO_triggeredEnemy;
		AUDIO_hitRunner = _AUDIO_hitRunner;
	}

}
