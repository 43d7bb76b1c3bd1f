/*
 * Bobs the object about its starting position, reversing every quarter second as the amplitude
 * decays, and disables itself once force drops below 0.1.
 */
using UnityEngine;

public class Wave : MonoBehaviour {

	private Vector3 InitialPos;
	float minimum = -2f;
	float maximum = 2f;
	public float force;

	float posY;
	float t;
	float tsin;

	// Use this for initialization
	void Start () {
		InitialPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (force < 0.1) {
			tsin = 0.0f;
			force = 0.0f;
			// The rest of this frame still runs with force 0, which puts the object back at
			// InitialPos.
			enabled = false;
		}
		 posY = Mathf.Lerp (minimum * force, maximum * force, t);
		transform.position = InitialPos + new Vector3(0,posY,0);
		force = Mathf.Lerp (force, 0f, tsin);

		t += 4f * Time.deltaTime;
		tsin += 0.05f * Time.deltaTime;

		if (t >= 1.0f) {

			float temp = maximum;
			maximum = minimum;
			minimum = temp;
			t = 0.0f;

		}

	}
}
