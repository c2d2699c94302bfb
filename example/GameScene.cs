using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code the scene that the Unity editor would hold, with its inspector values, and runs its
/// frames; the example and the tests share it.
/// </summary>
public class GameScene {
	public const float Frame = 1f / 60;

	public Runner runner;
	public RunnerKickControls controls;
	public Transform feet, body, perishable;
	public SpriteRenderer orb;
	public Light orbLight;
	public Text scoreText, recentText, deathScoreText;
	public Image vignette, hurtPanel, destroyPanel, deathScreen, powerbar, upPowerbar;
	public AudioSource shot, hitEnemy, triggeredEnemy, hitRunner, death;
	public GameObject credits;
	public ShowCredits showCredits;
	public GameStarter starter;
	public GameLoop loop;
	public ThrowBall throwBall;
	public ThrowTarget throwTarget;
	public List<Transform> tiles = new List<Transform>();

	public GameScene(int seed) {
		// Comes first: every GameObject adds itself to the engine's scene as it is constructed.
		Engine.NewScene();
		// The same seed gives the same spawns; the tests pass 1, the example the tick count.
		Random.InitState(seed);

		// At x = y = 0, with orthographicSize 5 on a 1280 by 720 screen, the view spans x ±8.89
		// and y ±5; the tests' Aim assumes this.
		new GameObject("camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		shot = Sound("shot");
		hitEnemy = Sound("hitEnemy");
		triggeredEnemy = Sound("triggeredEnemy");
		hitRunner = Sound("hitRunner");
		death = Sound("death");

		scoreText = new GameObject("score").AddComponent<Text>();
		GameObject recent = new GameObject("recent points");
		recentText = recent.AddComponent<Text>();
		RecentPointsTextScr recentScr = recent.AddComponent<RecentPointsTextScr>();
		recentScr.text = recentText;
		vignette = new GameObject("blood vignette").AddComponent<Image>();
		hurtPanel = Panel("hurt panel");
		destroyPanel = Panel("destroy panel");
		deathScreen = new GameObject("death screen").AddComponent<Image>();
		deathScreen.gameObject.AddComponent<DeathScreenSound>().asrc = death;
		deathScoreText = Child("death score", 0, 0, deathScreen.transform).AddComponent<Text>();
		powerbar = Bar("powerbar");
		upPowerbar = Bar("upPowerbar");
		credits = new GameObject("credits");
		// Starts hidden, so the first credits click shows them.
		credits.SetActive(false);
		showCredits = new GameObject("credits button").AddComponent<ShowCredits>();
		showCredits.credits = credits;
		// Balls and enemies are spawned under this one parent, which the start button is given to
		// clear.
		GameObject perishableObject = new GameObject("perishable");
		perishable = perishableObject.transform;
		starter = new GameObject("start button").AddComponent<GameStarter>();
		starter.perishable_parent = perishableObject;

		GameObject r = new GameObject("runner");
		runner = r.AddComponent<Runner>();
		RunnerKicks kicks = r.AddComponent<RunnerKicks>();
		// Kicks reach speed 14. An up kick reaches sqrt(2 × 6 × 9.81) ≈ 10.85, enough to rise 6
		// units; the tests check both.
		kicks.kickMaxPower = 14;
		kicks.upKickMaxPower = 6;
		controls = r.AddComponent<RunnerKickControls>();
		// Positions are world points: the runner object sits at the origin, and Child keeps world
		// positions when parenting.
		feet = Child("feet", -6, -3.5f, r.transform).transform;
		Circle(feet.gameObject, 0.7f);
		feet.gameObject.AddComponent<RunnerCollisions>();
		body = Child("body", -6, -2.5f, r.transform).transform;
		Circle(body.gameObject, 0.6f);
		body.gameObject.AddComponent<RunnerBodyCollisions>();
		controls.runnerKicks = kicks;
		controls.feetPos = feet;
		controls.powerbar = powerbar;
		controls.upPowerbar = upPowerbar;
		GameObject o = Child("orb", -6, -1.5f, r.transform);
		orb = o.AddComponent<SpriteRenderer>();
		orbLight = o.AddComponent<Light>();
		OrbColorController orbController = o.AddComponent<OrbColorController>();
		orbController.runner = runner;
		orbController.orbRenderer = orb;
		orbController.orbLight = orbLight;
		runner.orbColorController = orbController;
		runner.death_score_text = deathScoreText;

		GameObject bolt = Prefab("bolt", "bolt");
		Circle(bolt, 0.15f);
		bolt.AddComponent<BoltScr>();
		bolt.AddComponent<ObjectOutOfBoundsDestroyer>();
		GameObject disappearance = Prefab("disappearance");
		disappearance.AddComponent<SpriteRenderer>();
		disappearance.AddComponent<DisapObjectScr>().boltPrefab = bolt;

		GameObject spawner = new GameObject("spawner");
		throwBall = spawner.AddComponent<ThrowBall>();
		throwBall.minX = 3;
		throwBall.maxX = 8;
		throwBall.minY = -1;
		throwBall.maxY = 3;
		throwBall.minVX = 6;
		throwBall.maxVX = 9;
		throwBall.feetPos = feet;
		throwBall.ballParent = perishable;
		// These tags are the strings the enemies below take as required_tag, so the two lists must
		// stay in step.
		throwBall.ballPrefabs = new List<GameObject> { Ball("ball_orange"), Ball("ball_blue") };
		throwTarget = spawner.AddComponent<ThrowTarget>();
		throwTarget.minX = -2;
		throwTarget.maxX = 7;
		throwTarget.minY = -1;
		throwTarget.maxY = 4;
		throwTarget.targetParent = perishable;
		throwTarget.targetPrefabs = new List<GameObject> { Enemy("enemy_orange", "ball_orange", disappearance), Enemy("enemy_blue", "ball_blue", disappearance) };
		throwTarget.targetComponentPrefabs = new List<GameObject> { Bonus<TC_Destroy>(), Bonus<TC_Health>(), Bonus<TC_Points>() };
		loop = spawner.AddComponent<GameLoop>();
		loop.throwBall = throwBall;
		loop.throwTarget = throwTarget;

		// Two tiles, each one view wide (10 × 1280 / 720 = 17.78), side by side. One that passes
		// -17.78 comes back at 17.78.
		foreach(float x in new[] { 0f, 17.78f }) {
			TextureScrolling tile = Child("background", x, 0, null).AddComponent<TextureScrolling>();
			tile.xSpeed = -1;
			tile.xDespawn = -17.78f;
			tile.xSpawn = 17.78f;
			tiles.Add(tile.transform);
		}

		Statics statics = new GameObject("statics").AddComponent<Statics>();
		statics._runner = runner;
		statics._scoreText = scoreText;
		statics._recent_points_text = recentText;
		statics._recent_points_text_scr = recentScr;
		statics._feet = feet;
		statics._body = body;
		statics._bloodvignette = vignette;
		statics._deathScreen = deathScreen;
		statics._hurtPanel = hurtPanel.GetComponent<HurtPanelScr>();
		statics._destroyPanel = destroyPanel.GetComponent<HurtPanelScr>();
		statics._perishable_parent = perishable;
		statics._AUDIO_shot = shot;
		statics._AUDIO_hitEnemy = hitEnemy;
		statics._AUDIO_triggeredEnemy = triggeredEnemy;
		statics._AUDIO_hitRunner = hitRunner;

		// Leaves the scene one frame in before any button or wait is applied.
		Wait(Frame);
	}

	/// <summary>The start button's click list.</summary>
	public void StartButton() {
		starter.StartGame();
		loop._INIT_();
	}

	/// <summary>The credits button's click list.</summary>
	public void CreditsButton() {
		showCredits.ToggleCredits();
	}

	/// <summary>
	/// Rounds to whole frames: 0.35 s is 21 frames, and less than half a frame or a negative time
	/// runs none.
	/// </summary>
	public void Wait(float seconds) {
		for(int i = (int) System.Math.Round(seconds / Frame); i > 0; i--) {
			Engine.Step(Frame);
		}
	}

	static AudioSource Sound(string name) => new GameObject(name).AddComponent<AudioSource>();

	static Image Panel(string name) {
		Image i = new GameObject(name).AddComponent<Image>();
		// Red at alpha 0, so it stays hidden until something raises the alpha.
		i.color = new Color(1, 0, 0, 0);
		i.gameObject.AddComponent<HurtPanelScr>();
		return i;
	}

	static Image Bar(string name) {
		Image i = new GameObject(name).AddComponent<Image>();
		// Starts empty; an Image is full by default.
		i.fillAmount = 0;
		return i;
	}

	/// <summary>
	/// Sets the world position before parenting. SetParent keeps that position, so x and y are
	/// world coordinates. A null parent leaves the object at the root.
	/// </summary>
	static GameObject Child(string name, float x, float y, Transform parent) {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		g.transform.SetParent(parent);
		return g;
	}

	static void Circle(GameObject g, float radius) {
		g.AddComponent<CircleCollider2D>().radius = radius;
	}

	static GameObject Prefab(string name, string tag = "Untagged") {
		GameObject g = new GameObject(name);
		g.tag = tag;
		Engine.MakePrefab(g);
		return g;
	}

	static GameObject Ball(string tag) {
		GameObject g = Prefab(tag, tag);
		g.AddComponent<SpriteRenderer>();
		Circle(g, 0.25f);
		g.AddComponent<BallPhysics>();
		g.AddComponent<ObjectOutOfBoundsDestroyer>();
		return g;
	}

	static GameObject Enemy(string name, string requiredTag, GameObject disappearance) {
		GameObject g = Prefab(name);
		g.AddComponent<SpriteRenderer>();
		Circle(g, 0.5f);
		Target t = g.AddComponent<Target>();
		t.required_tag = requiredTag;
		// Never null: the host and the tests read components.Count on every enemy.
		t.components = new List<TargetComponent>();
		g.AddComponent<TargetAttack>().disappereancePrefab = disappearance;
		return g;
	}

	static GameObject Bonus<T>() where T : TargetComponent, new() {
		GameObject g = Prefab(typeof(T).Name);
		g.AddComponent<T>();
		return g;
	}
}
