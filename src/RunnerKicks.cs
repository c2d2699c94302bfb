using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Applies a kick to every ball now at the feet, scaling the 0 to 1 power from the controls by a
/// maximum.
/// </summary>
public class RunnerKicks : MonoBehaviour {
	public static HashSet<BallPhysics> ballsAtFeet = new HashSet<BallPhysics>();
	
	public float kickMaxPower = 2f;
	public float upKickMaxPower = 6f;
	
	public void Kick(float angle, float power) {
		foreach(BallPhysics bp in ballsAtFeet) {
			bp.Kick(angle, power * kickMaxPower);
		}
	}
	
	public void KickUp(float power) {
		foreach(BallPhysics bp in ballsAtFeet) {
			// Up-kick power becomes the peak height, so a full charge lifts a ball 6 units.
			bp.KickUp(power * upKickMaxPower);
		}
	}

	void Start() {
	}

	void Update() {
	}
}
