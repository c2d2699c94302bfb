/*
 * Spawns a random ball inside a rectangle and aims it at the feet. It picks a leftward speed, then
 * solves for the vertical speed that brings the ball to the feet's height as it reaches their x.
 */
using UnityEngine;
using System.Collections.Generic;

public class ThrowBall : MonoBehaviour {
	public float minX = 0f;
	public float minY;
	
	public float maxX;
	public float maxY;
	
	public float minVX;
	public float maxVX;
	
	public List<GameObject> ballPrefabs;
	
	public Transform feetPos;
	public Transform ballParent;
	
	
	public void Throw() {
		Vector3 spawn = new Vector3(Random.Range(minX, maxX), Random.Range(minY, maxY), 0);
		
		BallPhysics ball = Instantiate(GetRandomPrefab(), spawn, Quaternion.identity).GetComponent<BallPhysics>();

		
		ball.transform.SetParent(ballParent);
		
		ball.vx = -Random.Range(minVX, maxVX);
		float time = (feetPos.position.x - ball.transform.position.x)/ball.vx;
		// From y = vy*t - g*t²/2: with t = 2, a drop of 1 and g = 9.81, vy = -0.5 + 9.81 = 9.31.
		ball.vy = (feetPos.position.y - ball.transform.position.y)/ time + 0.5f * Physics2D.gravity.magnitude*time;
	}
	
	
	private GameObject GetRandomPrefab() {
		int rand = Random.Range(0, ballPrefabs.Count);
		
		foreach(GameObject prefab in ballPrefabs) {
			if(rand-- == 0) {
				return prefab;
			}
		}
		
		return null;
	}
}
