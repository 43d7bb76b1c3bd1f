using UnityEngine;

public class LuzSigueBolita : MonoBehaviour {

	public GameObject bolita;

	// Update is called once per frame
	void Update () {
		// Follows the ball on the horizontal plane while holding the light at a fixed height.
		transform.position = new Vector3 (bolita.transform.position.x,3.83f,bolita.transform.position.z);
	}
}
