using System.Globalization;
using System.Linq;
using UnityEngine;
using static System.Console;

/// <summary>
/// The host's part: runs the scene, reads one command a line and prints what the screen would show.
/// </summary>
public static class Program {
	const string Commands = "commands: start | credits | aim X Y | press left|right | release left|right | wait SECONDS | quit";

	public static void Main() {
		// So "0.5" parses and numbers print with a dot, whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// A new seed each run, unlike the tests' fixed one.
		GameScene s = new GameScene(System.Environment.TickCount);
		AudioSource[] sounds = { s.shot, s.hitEnemy, s.triggeredEnemy, s.hitRunner, s.death };
		// Plays already reported, per source; Status prints only the new ones, as in "shot x1".
		int[] heard = new int[sounds.Length];
		WriteLine(Commands);
		Status(s, sounds, heard);
		string line;
		// Prompt is always true; it only writes "> " before each read. End of input ends the loop.
		while(Prompt() && (line = ReadLine()) != null) {
			string[] w = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
			string cmd = w.Length > 0 ? w[0] : "";
			if(cmd == "quit") {
				break;
			} else if(cmd == "start") {
				s.StartButton();
			} else if(cmd == "credits") {
				s.CreditsButton();
			} else if(cmd == "aim" && w.Length == 3 && float.TryParse(w[1], out float x) && float.TryParse(w[2], out float y)) {
				// Screen pixels from the bottom left, as ScreenToWorldPoint reads them.
				Input.mousePosition = new Vector3(x, y, 0);
			} else if((cmd == "press" || cmd == "release") && w.Length == 2 && (w[1] == "left" || w[1] == "right")) {
				Input.SetKey(w[1] == "left" ? KeyCode.Mouse0 : KeyCode.Mouse1, cmd == "press");
			} else if(cmd == "wait" && w.Length == 2 && float.TryParse(w[1], out float seconds)) {
				s.Wait(seconds);
			} else {
				WriteLine(Commands);
				// Unknown or malformed input runs no frame and prints no status.
				continue;
			}
			// The host keeps running frames: any command is seen by the next one.
			if(cmd != "wait") s.Wait(GameScene.Frame);
			Status(s, sounds, heard);
		}
	}

	static bool Prompt() {
		Write("> ");
		return true;
	}

	static void Status(GameScene s, AudioSource[] sounds, int[] heard) {
		string played = "";
		for(int i = 0; i < sounds.Length; i++) {
			if(sounds[i].plays > heard[i]) played += " " + sounds[i].gameObject.name + " x" + (sounds[i].plays - heard[i]);
			heard[i] = sounds[i].plays;
		}
		WriteLine($"t {Time.time:0.00} | score {s.scoreText.text} | health {s.runner.health}"
			+ $" | death screen {(s.deathScreen.gameObject.activeSelf ? "on, score " + s.deathScoreText.text : "off")}"
			+ $" | \"{s.recentText.text}\" alpha {s.recentText.color.a:0.00}"
			+ $" | orb ({s.orb.color.r:0.00}, {s.orb.color.g:0.00}, {s.orb.color.b:0.00}) light {s.orbLight.intensity:0.00}"
			+ $" | vignette {s.vignette.color.a:0.00} | hurt {s.hurtPanel.color.a:0.00} | destroy {s.destroyPanel.color.a:0.00}"
			+ $" | power {s.powerbar.fillAmount:0.00} up {s.upPowerbar.fillAmount:0.00} | balls at feet {RunnerKicks.ballsAtFeet.Count}"
			+ $" | credits {(s.credits.activeSelf ? "on" : "off")} | sounds{(played == "" ? " -" : played)}");
		foreach(Transform t in s.perishable) {
			GameObject g = t.gameObject;
			// Tagged objects show by tag (ball_orange), the others by name.
			string line = $"  {(g.tag == "Untagged" ? g.name : g.tag)} at ({t.position.x:0.00}, {t.position.y:0.00})";
			BallPhysics ball = g.GetComponent<BallPhysics>();
			if(ball != null) line += $" v ({ball.vx:0.00}, {ball.vy:0.00}){(ball.canHarmEnemies ? " kicked" : "")}";
			BoltScr bolt = g.GetComponent<BoltScr>();
			if(bolt != null) line += $" v ({bolt.vx:0.00}, {bolt.vy:0.00})";
			Target target = g.GetComponent<Target>();
			if(target != null) {
				line += $" alpha {g.GetComponent<SpriteRenderer>().color.a:0.00}";
				if(target.components.Count > 0) line += " bonus " + string.Join(", ", target.components.Select(c => c.GetType().Name));
			}
			WriteLine(line);
		}
	}
}
