/*
 * Spins the object about its own local up axis at 250 degrees per second, independent of frame
 * rate.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour {

	void Update () {
		transform.Rotate (Vector3.up, 250 * Time.deltaTime);
	}
}
