/*
 * Spawns thePrefab2 at (0, 160, 0) using this object's rotation.
 */
using UnityEngine;

[System.Serializable]
public class robbanasfunkcio : MonoBehaviour {
	public GameObject thePrefab2;

	public void bumm1() {
		Instantiate (thePrefab2,new Vector3( 0, 160, 0),transform.rotation);
	}
}
