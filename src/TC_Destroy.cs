/*
 * Special-enemy effect: a wrong hit costs a tenth of max health, and a right hit flashes the
 * destroy panel and clears every perishable object.
 */
using UnityEngine;

public class TC_Destroy : TargetComponent {
	public override void DoBad(Runner r) {
		r.addHealth((int) Mathf.Floor(-0.1f * r.maxHealth));
	}
	public override void DoGood(Runner r) {
		Statics.destroyPanel.ResetTimer();
		foreach(Transform t in Statics.perishable_parent) {
			Destroy(t.gameObject);
		}
	}
}
