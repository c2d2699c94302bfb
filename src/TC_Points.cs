/*
 * Special-enemy effect that adds 10 points on a right hit and removes 50 on a wrong one.
 */
using UnityEngine;

public class TC_Points : TargetComponent {
	public override void DoBad(Runner r) {
		PointCounter.AddPoints(-50, "negative bonus for a special enemy");
	}
	public override void DoGood(Runner r) {
		PointCounter.AddPoints(10, "bonus for a special enemy");
	}
}
