/*
 * Each frame covers a quarter (smoothTime) of the horizontal gap to Ball at the fixed height 2.15,
 * so how fast it eases depends on the frame rate.
 */
using UnityEngine;

public class SinRotacion : MonoBehaviour {

	public GameObject Ball;
	float t;
	public float smoothTime = 0.25f;
	Vector3 velocity = Vector3.zero;

	void Update () {

		transform.position = Vector3.Lerp (transform.position, new Vector3 (Ball.transform.position.x, 2.15f, Ball.transform.position.z),smoothTime);

	}

	void OnGUI() {
		GUI.Label(new Rect(10, 40, 400, 100), t.ToString());
	}
	
}
