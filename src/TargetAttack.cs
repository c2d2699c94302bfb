/*
 * Makes an enemy grow opaque, from alpha 0.3 to 1 over 8 seconds. It then spawns the disappearance
 * prefab at its position and destroys itself.
 */
using UnityEngine;

public class TargetAttack : MonoBehaviour {
	private float initAlpha = 0.3f;
	private float endAlpha = 1f;
	private float transTime = 8f;
	private float timer;

	public GameObject disappereancePrefab;




	public void Update() {
		timer += Time.deltaTime;
		Color c = gameObject.GetComponent<SpriteRenderer>().color;
		c.a = (endAlpha - initAlpha) * timer / transTime + initAlpha;
		gameObject.GetComponent<SpriteRenderer>().color = c;

		if(timer >= transTime) {
			Instantiate(disappereancePrefab, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
	}
}
