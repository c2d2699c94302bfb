/*
 * Wrong hit: minus 10 percent of max health; right hit: plus 15 percent, both floored.
 */
using UnityEngine;

public class TC_Health : TargetComponent {
	public override void DoBad(Runner r) {
		r.addHealth((int) Mathf.Floor(-0.1f * r.maxHealth));
	}
	public override void DoGood(Runner r) {
		r.addHealth((int) Mathf.Floor(0.15f * r.maxHealth));
	}
}
