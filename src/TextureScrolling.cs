/*
 * Moves its object along x at xSpeed. Once it reaches xDespawn, it shifts the object by xSpawn -
 * xDespawn and keeps any overshoot.
 */
using UnityEngine;

public class TextureScrolling : MonoBehaviour {

	public float xDespawn;
	public float xSpawn;
	public float xSpeed;

	private Vector3 speed;

	public void Update() {
		if(speed.x != xSpeed)
			speed = new Vector3(xSpeed, 0, 0);
		transform.position = transform.position + speed * Time.deltaTime;

		if(transform.position.x <= xDespawn)
			transform.position += new Vector3(xSpawn - xDespawn , 0, 0);
	}

}
