using UnityEngine;

public class Rotate : MonoBehaviour {

	public float speed = 1f;

	// Update is called once per frame
	void Update () {

		// Speed is in degrees per second around the world-up axis.
		transform.Rotate(Vector3.up * Time.deltaTime * speed);

	}
}
