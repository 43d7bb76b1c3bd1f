using UnityEngine;

public class AI : MonoBehaviour {

	public bool isMoving;
	public Transform newTarget;
	public float speed = 5f;
	public GameController gm;
	public GameObject Head;

	void Update () {

		if (isMoving) {

			transform.position = Vector3.MoveTowards (transform.position, newTarget.position, speed * Time.deltaTime);

			// Eats the food on reaching it; the untagged head may find the next one.
			if (transform.position == newTarget.position) {
				isMoving = false;
				newTarget.gameObject.SetActive (false);
				Head.tag = "Untagged";
				gm.ActivateNext ();
			}
		}
	}
}
