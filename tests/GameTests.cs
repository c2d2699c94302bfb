using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job, through the example's scene and the engine's frame loop, then the rules they rest on.
/// </summary>
public class GameTests {
	const float Frame = GameScene.Frame;

	/// <summary>A new scene after the start button, with an enemy each enemyWait seconds.</summary>
	static GameScene Play(float enemyWait = 1000f) {
		// Input, Random and RunnerKicks.ballsAtFeet are static and shared by every scene, hence
		// one test at a time.
		GameScene s = new GameScene(1);
		// The default of 1000 s keeps enemies out of tests that don't want them.
		s.loop.enemyBaseWait = enemyWait;
		s.loop.enemyWaitDiv = 0;
		s.StartButton();
		s.Wait(Frame);
		return s;
	}

	static List<T> All<T>(GameScene s) =>
		s.perishable.Cast<Transform>().Select(t => t.GetComponent<T>()).Where(c => c != null).ToList();

	/// <summary>Points the mouse at a world point.</summary>
	static void Aim(float x, float y) {
		// The inverse of ScreenToWorldPoint with the camera at the origin: Aim(-2, 0.5) gives
		// pixel (496, 396).
		Input.mousePosition = new Vector3((x / 10f * 720 / 1280 + 0.5f) * 1280, (y / 10f + 0.5f) * 720, 0);
	}

	/// <summary>Charges with a button until a ball is at the feet, then lets go; returns the ball.</summary>
	static BallPhysics Kick(GameScene s, KeyCode button) {
		Input.SetKey(button, true);
		// 0.3 s charges the bar fully (see the clamp test). Then it waits up to 600 frames, 10 s,
		// for exactly one ball at the feet.
		s.Wait(0.3f);
		for(int i = 0; i < 600 && RunnerKicks.ballsAtFeet.Count != 1; i++) s.Wait(Frame);
		// Throws if no ball came in time, which fails the test.
		BallPhysics ball = RunnerKicks.ballsAtFeet.First();
		Input.SetKey(button, false);
		s.Wait(Frame);
		return ball;
	}

	/// <summary>Puts an enemy in the ball's way for the next frame.</summary>
	static void Meet(GameScene s, Target enemy, BallPhysics ball) {
		enemy.transform.position = ball.transform.position;
		s.Wait(Frame);
	}

	[Fact]
	public void StartButtonResetsTheGame() {
		GameScene s = new GameScene(1);
		s.Wait(3);
		Assert.True(s.deathScreen.gameObject.activeSelf);
		Assert.NotEmpty(All<Transform>(s));

		s.StartButton();
		s.Wait(Frame);
		Assert.False(s.deathScreen.gameObject.activeSelf);
		Assert.Equal(100, s.runner.health);
		Assert.Equal("0", s.scoreText.text);
		Assert.Empty(All<Transform>(s));
		s.Wait(0.35f);
		Assert.Empty(All<Transform>(s));
		s.Wait(0.1f);
		Assert.Single(All<BallPhysics>(s));
	}

	[Fact]
	public void EnemiesAndBallsComeOnJitteredTimers() {
		GameScene s = Play(3f);
		s.loop.enemyWaitDiv = 0.5f;
		var seen = new HashSet<Target>();
		var times = new List<float>();
		var balls = new HashSet<BallPhysics>();
		// 20 s at 60 frames a second. With 3 s gaps that vary by up to 0.5 s, that is 5 to 8
		// enemies.
		for(int i = 0; i < 20 * 60; i++) {
			s.Wait(Frame);
			foreach(Target t in All<Target>(s).Where(seen.Add)) times.Add(Time.time);
			balls.UnionWith(All<BallPhysics>(s));
		}
		var gaps = times.Zip(times.Skip(1), (a, b) => b - a).ToList();
		Assert.InRange(times.Count, 5, 8);
		Assert.All(gaps, g => Assert.InRange(g, 2.5f - Frame, 3.5f + Frame));
		Assert.True(gaps.Max() - gaps.Min() > 0.1f);
		Assert.InRange(balls.Count, 30, 60);

		s = Play(0.05f);
		s.Wait(7);
		List<Target> enemies = All<Target>(s);
		Assert.True(enemies.Count > 60);
		foreach(System.Type bonus in new[] { typeof(TC_Destroy), typeof(TC_Health), typeof(TC_Points) }) {
			float share = 1f * enemies.Count(e => e.components.Any(c => c.GetType() == bonus)) / enemies.Count;
			Assert.InRange(share, 0.15f, 0.35f);
		}
	}

	[Fact]
	public void ThrownBallReachesTheFeetAndFallsAway() {
		GameScene s = Play();
		s.Wait(0.4f);
		BallPhysics ball = All<BallPhysics>(s).Single();
		bool reached = false;
		for(int i = 0; i < 300 && ball.gameObject.activeInHierarchy && All<BallPhysics>(s).Contains(ball); i++) {
			reached |= RunnerKicks.ballsAtFeet.Contains(ball);
			s.Wait(Frame);
		}
		Assert.True(reached);
		Assert.DoesNotContain(ball, All<BallPhysics>(s));
		Assert.True(ball.transform.position.y < -6);
	}

	[Fact]
	public void ReleaseKicksTheBallAtTheAimedAngle() {
		GameScene s = Play();
		Aim(-2, 0.5f);
		BallPhysics ball = Kick(s, KeyCode.Mouse0);
		// The ball has flown one frame since release; adding back 9.81 / 60 ≈ 0.16 gives its
		// launch velocity.
		float vy = ball.vy + Physics2D.gravity.magnitude * Frame;
		Assert.True(ball.canHarmEnemies);
		// From the feet at (-6, -3.5) to (-2, 0.5) is 4 right and 4 up, so 45°.
		Assert.Equal(45f, Mathf.Atan2(vy, ball.vx) * 180 / Mathf.PI, 1);
		Assert.Equal(14f, Mathf.Sqrt(ball.vx * ball.vx + vy * vy), 1);
		Assert.Equal(0f, s.powerbar.fillAmount);

		ball = Kick(s, KeyCode.Mouse1);
		Assert.Equal(0f, ball.vx);
		Assert.Equal(Mathf.Sqrt(2 * 6 * 9.81f), ball.vy + Physics2D.gravity.magnitude * Frame, 1);
		Assert.Equal(0f, s.upPowerbar.fillAmount);
	}

	[Fact]
	public void KickedBallScoresOnItsOwnColourAndCostsOnTheOther() {
		GameScene s = Play(0.05f);
		s.Wait(1);
		AudioSource hit = s.hitEnemy, triggered = s.triggeredEnemy;
		BallPhysics ball = Kick(s, KeyCode.Mouse0);
		Target enemy = All<Target>(s).First(t => t.required_tag == ball.tag);
		int points = PointCounter.GetPoints();
		Meet(s, enemy, ball);
		Assert.Equal("+10  (hit an enemy, GOOD job)", s.recentText.text);
		// The score also grows by four a second, so the frame can add a point.
		Assert.InRange(PointCounter.GetPoints() - points, 10, 11);
		Assert.Equal(1, hit.plays);
		Assert.DoesNotContain(enemy, All<Target>(s));
		Assert.DoesNotContain(ball, All<BallPhysics>(s));

		ball = Kick(s, KeyCode.Mouse0);
		enemy = All<Target>(s).First(t => t.required_tag != ball.tag);
		points = PointCounter.GetPoints();
		Meet(s, enemy, ball);
		Assert.Equal("-30  (triggered an enemy, BAD job)", s.recentText.text);
		Assert.InRange(PointCounter.GetPoints() - points, -30, -29);
		Assert.Equal(1, triggered.plays);
		Assert.DoesNotContain(enemy, All<Target>(s));
	}

	[Fact]
	public void BonusesDoGoodOnARightHitAndBadOnAWrongOne() {
		GameScene s = Play(0.05f);
		s.Wait(3);
		bool only<T>(Target t) => t.components.Count == 1 && t.components[0] is T;

		s.runner.health = 50;
		BallPhysics ball = Kick(s, KeyCode.Mouse0);
		Meet(s, All<Target>(s).First(t => t.required_tag == ball.tag && only<TC_Health>(t)), ball);
		// 50 + 15; each of the next two hits takes 10.
		Assert.Equal(65, s.runner.health);
		ball = Kick(s, KeyCode.Mouse0);
		Meet(s, All<Target>(s).First(t => t.required_tag != ball.tag && only<TC_Health>(t)), ball);
		Assert.Equal(55, s.runner.health);
		ball = Kick(s, KeyCode.Mouse0);
		Meet(s, All<Target>(s).First(t => t.required_tag != ball.tag && only<TC_Destroy>(t)), ball);
		Assert.Equal(45, s.runner.health);

		ball = Kick(s, KeyCode.Mouse0);
		Meet(s, All<Target>(s).First(t => t.required_tag == ball.tag && only<TC_Points>(t)), ball);
		Assert.Equal("+10  (bonus for a special enemy)", s.recentText.text);
		ball = Kick(s, KeyCode.Mouse0);
		int points = PointCounter.GetPoints();
		Meet(s, All<Target>(s).First(t => t.required_tag != ball.tag && only<TC_Points>(t)), ball);
		Assert.Equal("-50  (negative bonus for a special enemy)", s.recentText.text);
		// The -50 bonus and the -30 for the wrong colour together.
		Assert.InRange(PointCounter.GetPoints() - points, -80, -79);

		ball = Kick(s, KeyCode.Mouse0);
		Meet(s, All<Target>(s).First(t => t.required_tag == ball.tag && only<TC_Destroy>(t)), ball);
		// A right hit on a destroy bonus clears every perishable object.
		Assert.Empty(All<Transform>(s));
		s.Wait(Frame);
		Assert.Equal(0.2f, s.destroyPanel.color.a, 1);
	}

	[Fact]
	public void EnemyLeftAloneBecomesTheEffectWhoseBoltHurtsTheBody() {
		GameScene s = Play(3f);
		// Just past the 3 s wait, so exactly one enemy is out.
		s.Wait(3.1f);
		Target enemy = All<Target>(s).Single();
		s.Wait(8);
		Assert.DoesNotContain(enemy, All<Target>(s));
		Assert.Single(All<DisapObjectScr>(s));
		Assert.Equal(1, s.shot.plays);
		s.Wait(0.7f);
		Assert.Equal(100, s.runner.health);
		// The bolt reaches the body within 30 more frames and takes 20 health.
		for(int i = 0; i < 30 && s.runner.health == 100; i++) s.Wait(Frame);
		Assert.Equal(80, s.runner.health);
		Assert.Equal(1, s.hitRunner.plays);
		s.Wait(Frame);
		Assert.Empty(All<BoltScr>(s));
		Assert.Equal(0.2f, s.hurtPanel.color.a, 1);
	}

	[Fact]
	public void HealthDrivesTheOrbAndDeathShowsTheScore() {
		GameScene s = Play();
		s.runner.addHealth(-50);
		s.Wait(Frame);
		Assert.Equal(new[] { 0.5f, 0.5f, 0f, 0.3f }, new[] { s.orb.color.r, s.orb.color.g, s.orb.color.b, s.orb.color.a });
		Assert.Equal(1f, s.orbLight.intensity, 3);
		Assert.Equal(0.3f, s.vignette.color.a, 3);
		Assert.Equal(0.2f, s.hurtPanel.color.a, 1);
		Assert.Equal(1, s.hitRunner.plays);

		s.Wait(1);
		s.runner.addHealth(-50);
		Assert.True(s.deathScreen.gameObject.activeSelf);
		Assert.Equal("" + PointCounter.GetPoints(), s.deathScoreText.text);
		Assert.Equal(1, s.death.plays);
	}

	[Fact]
	public void ScoreGrowsFourASecondAndTheMessageFades() {
		GameScene s = Play();
		s.Wait(2);
		// 2 s at four a second is 8, or 7 depending on where the frames fall.
		Assert.InRange(PointCounter.GetPoints(), 7, 8);
		Assert.Equal("" + PointCounter.GetPoints(), s.scoreText.text);

		PointCounter.AddPoints(5, "test");
		s.Wait(Frame);
		Assert.Equal("+5  (test)", s.recentText.text);
		Assert.Equal(1f, s.recentText.color.a);
		s.Wait(0.5f);
		// The message fades over about 1 s: half gone at 0.5 s, fully gone by 1.1 s.
		Assert.Equal(0.5f, s.recentText.color.a, 1);
		s.Wait(0.6f);
		Assert.Equal(0f, s.recentText.color.a);
	}

	[Fact]
	public void CreditsButtonTogglesTheCredits() {
		GameScene s = new GameScene(1);
		s.CreditsButton();
		Assert.True(s.credits.activeSelf);
		s.CreditsButton();
		Assert.False(s.credits.activeSelf);
	}

	[Fact]
	public void BackgroundScrollsAndWraps() {
		GameScene s = new GameScene(1);
		s.Wait(18);
		// Tile 0 has moved 18 s to the left and wrapped at -17.78 back to 17.78, so it sits near
		// 17.55. Tile 1 went from 17.78 to about -0.24.
		Assert.InRange(s.tiles[0].position.x, 17.5f, 17.6f);
		Assert.InRange(s.tiles[1].position.x, -0.3f, -0.2f);
	}

	[Fact]
	public void AimIsClampedAndEachButtonCancelsTheOthersCharge() {
		GameScene s = Play();
		Aim(-2, -6);
		s.Wait(Frame);
		// Aiming below the feet clamps to 4°; aiming up and behind clamps to 70°.
		Assert.Equal(4f, s.feet.rotation.eulerAngles.z, 3);
		Aim(-7, 2);
		s.Wait(Frame);
		Assert.Equal(70f, s.feet.rotation.eulerAngles.z, 3);

		Input.SetKey(KeyCode.Mouse0, true);
		s.Wait(0.25f);
		Assert.InRange(s.powerbar.fillAmount, 0.8f, 0.99f);
		s.Wait(0.05f);
		Assert.Equal(1f, s.powerbar.fillAmount);
		// Pressing the right button drops the left charge; pressing the left button again after
		// its release drops the up charge.
		Input.SetKey(KeyCode.Mouse1, true);
		s.Wait(0.1f);
		Assert.Equal(0f, s.powerbar.fillAmount);
		Assert.True(s.upPowerbar.fillAmount > 0);
		Input.SetKey(KeyCode.Mouse0, false);
		s.Wait(Frame);
		Assert.True(s.upPowerbar.fillAmount > 0);
		Input.SetKey(KeyCode.Mouse0, true);
		s.Wait(Frame);
		Assert.Equal(0f, s.upPowerbar.fillAmount);
	}

	[Fact]
	public void BallNeverKickedPassesThroughAnEnemy() {
		GameScene s = Play(0.05f);
		s.Wait(1);
		BallPhysics ball = All<BallPhysics>(s).First();
		Target enemy = All<Target>(s).First(t => t.required_tag == ball.tag);
		Meet(s, enemy, ball);
		Assert.Contains(enemy, All<Target>(s));
		Assert.Contains(ball, All<BallPhysics>(s));
		Assert.Equal(0, s.hitEnemy.plays);
	}

	[Fact]
	public void HealthStaysInRangeAndDeathIsRecordedOnce() {
		GameScene s = Play();
		s.runner.addHealth(30);
		Assert.Equal(100, s.runner.health);
		s.runner.addHealth(-250);
		Assert.Equal(0, s.runner.health);
		Assert.Equal(1, s.death.plays);
		string score = s.deathScoreText.text;
		s.Wait(1);
		s.runner.addHealth(-20);
		Assert.Equal(score, s.deathScoreText.text);
		Assert.Equal(1, s.death.plays);
	}
}
