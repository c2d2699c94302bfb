/*
 * Spawns a random enemy inside a rectangle under targetParent. Each effect prefab is then attached
 * on its own with a 25 percent chance.
 */
using UnityEngine;
using System.Collections.Generic;

public class ThrowTarget : MonoBehaviour {
	public float minX = 0f;
	public float minY;
	
	public float maxX;
	public float maxY;
	
	public List<GameObject> targetPrefabs;
	public List<GameObject> targetComponentPrefabs;
	
	public Transform targetParent;
	
	
	public void Throw() {
		Vector3 spawn = new Vector3(Random.Range(minX, maxX), Random.Range(minY, maxY), 0);
		
		Target target = Instantiate(GetRandomPrefab(), spawn, Quaternion.identity).GetComponent<Target>();
		
		AttachRandomComponents(target);
		
		target.transform.SetParent(targetParent);
	}

	
	private GameObject GetRandomPrefab() {
		// Counts rand down while walking the list to pick the prefab at that index; an empty list
		// gives null.
		int rand = Random.Range(0, targetPrefabs.Count);
		
		foreach(GameObject prefab in targetPrefabs) {
			if(rand-- == 0) {
				return prefab;
			}
		}
		
		return null;
	}
	
	
	private GameObject AttachRandomComponents(Target t) {
		foreach(GameObject prefab in targetComponentPrefabs) {
			if(Random.value < 0.25f) {
				TargetComponent c = Instantiate(prefab, t.transform).GetComponent<TargetComponent>();
				// The effect is parented to the enemy, centered on it, and added to the list that
				// Target runs on a hit.
				c.transform.localPosition = Vector3.zero;
				t.components.Add(c);
			}
		}
		return null;
	}
	
}
