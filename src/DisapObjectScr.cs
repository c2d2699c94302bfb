/*
 * On start it parents itself under the shared perishable parent, plays the shot sound and fires a
 * bolt toward the runner's body. After that it spins, fades out over transTime and destroys
 * itself.
 */
using UnityEngine;

public class DisapObjectScr : MonoBehaviour {
	public GameObject boltPrefab;

	const float rotationRate = 100.1f;

	private float initAlpha = 1f;
	private float endAlpha = 0f;
	private float transTime = 0.8f;
	private float timer;
	

	private void Update() {
		timer += Time.deltaTime;
		Color c = gameObject.GetComponent<SpriteRenderer>().color;
		// Linear fade: with the defaults, at timer 0.4 alpha is (0 - 1) * 0.4 / 0.8 + 1 = 0.5.
		c.a = (endAlpha - initAlpha) * timer/ transTime + initAlpha;
		gameObject.GetComponent<SpriteRenderer>().color = c;

		transform.localRotation = Quaternion.Euler(new Vector3(0,0, (transform.localRotation.eulerAngles.z + Time.deltaTime * rotationRate)));
		
		if(timer >= transTime) {
			Destroy(gameObject);
		}
	}

	private void Start() {
		transform.SetParent(Statics.perishable_parent);
		transform.localRotation = Quaternion.Euler(new Vector3(0,0,Random.Range(0f,360f)));
		Statics.AUDIO_shot.Play();
		BoltScr b = Instantiate(boltPrefab, transform.position, Quaternion.identity).GetComponent<BoltScr>();
		// The velocity is the raw offset to the body, so the bolt covers that distance in one
		// second, however far it is.
		b.vx = Statics.body.position.x - transform.position.x;
		b.vy = Statics.body.position.y - transform.position.y;
		b.transform.rotation = 
			Quaternion.FromToRotation(
				new Vector3(0f,1f,0f), 
				(Statics.body.position - transform.position) );
		b.transform.SetParent(Statics.perishable_parent);
	}
}
