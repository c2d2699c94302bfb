/*
 * Keeps the score in static state and writes it to the score text. A non-empty message also shows
 * the signed amount and restarts that text's fade.
 */
using UnityEngine.UI;

public class PointCounter {
	public static int pointIncrementForHittingTarget = 10;
	public static int pointDecrementForHittingWrongTarget = -30;
	
	private static int points = 0;
	
	public static UnityEngine.UI.Text scoreText;
	public static UnityEngine.UI.Text recent_points_text;
	public static RecentPointsTextScr recent_points_text_scr;
	
	public static int GetPoints() {
		return points;
	}
	
	public static void AddPoints(int amount, string msg) {
		points += amount;
		if(scoreText != null)
			scoreText.text = "" + points;

		if(msg.Length > 0) {
			recent_points_text.text = (amount < 0 ? "" : "+") + amount + "  (" +msg+ ")";
			recent_points_text_scr.ResetTimer();
		}
	}
	
	public static void _INIT_() {
		points = 0;
		// Adding zero with an empty message only refreshes the score text to show 0.
		AddPoints(0, "");
	}
	
}
