/*
 * Turns mouse input into kicks. The foot aims at the cursor, holding left charges a normal kick
 * and holding right charges an up kick, and releasing fires at the charged power. Pressing either
 * button cancels the other's charge, so only one kick charges at a time.
 */
using UnityEngine;

public class RunnerKickControls : MonoBehaviour {
	public static KeyCode kickButton = KeyCode.Mouse0; // left mouse button
	public static KeyCode upKickButton = KeyCode.Mouse1; // right mouse button
	
	public RunnerKicks runnerKicks;
	
	private bool upKickingActive = false;
	public const float powerupRate = 3.5f; // per second

	private float kickPower = 0f;
	private float upKickPower = 0f;
	public UnityEngine.UI.Image powerbar;
	public UnityEngine.UI.Image upPowerbar;

	public Transform feetPos;

	public void Update() {
		Vector3 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		float angle = Mathf.Atan2(mouse.y - feetPos.position.y, mouse.x - feetPos.position.x);
		angle *= 180 / Mathf.PI;
		// Limits the aim to 4 to 70 degrees above horizontal, so a cursor behind or below the feet
		// still gives a forward, upward kick.
		angle = Mathf.Clamp(angle, 4f, 70f);
		feetPos.rotation = Quaternion.Euler(new Vector3(0,0,angle));

		if( Input.GetKeyDown(kickButton) ) {
			upKickingActive = false;
			upKickPower = 0f;
			UpdatePowerbars();
		}

		if( Input.GetKey(kickButton) && !upKickingActive ) {
			// At 3.5 per second, full power of 1 is reached after about 0.29 seconds of holding.
			kickPower = Mathf.Clamp(kickPower + powerupRate * Time.deltaTime, 0f, 1f);
			UpdatePowerbars();
		}

		if( Input.GetKeyUp(kickButton) && !upKickingActive ) {
			runnerKicks.Kick(angle * Mathf.PI / 180, kickPower);
			kickPower = 0f;
			UpdatePowerbars();
		}

		if( Input.GetKeyDown(upKickButton) ) {
			upKickingActive = true;
			kickPower = 0f;
			UpdatePowerbars();
		}

		if( Input.GetKey(upKickButton) && upKickingActive ) {
			upKickPower = Mathf.Clamp(upKickPower + powerupRate * Time.deltaTime, 0f, 1f);
			UpdatePowerbars();
		}

		if( Input.GetKeyUp(upKickButton) && upKickingActive ) {
			runnerKicks.KickUp(upKickPower);
			upKickPower = 0f;
			UpdatePowerbars();
		}
	}

	private void UpdatePowerbars() {
		powerbar.fillAmount = kickPower;
		upPowerbar.fillAmount = upKickPower;
	}
}
