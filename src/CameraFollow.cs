/*
 * Holds the camera still until the first left click, which starts the game and sets the
 * GameStarted flag on the title's and text's Animators. From then on the camera eases toward a
 * point offset from seguir and turns to face it. Escape quits at any time.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraFollow : MonoBehaviour {

	public GameObject seguir;
	int distY = 20;
	int distX = 10;
	int distZ;
	Vector3 velocity = Vector3.zero;
	private bool GameStarted;
	public RawImage Titulo;
	public Text Texto;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown(KeyCode.Escape))

			Application.Quit();

		if (GameStarted) {

			transform.position = Vector3.SmoothDamp(transform.position,seguir.transform.position + new Vector3(distX,distY,distZ), ref velocity, 0.3f);

			Quaternion targetRot = Quaternion.LookRotation(	seguir.transform.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRot, 1f * Time.deltaTime);

		} else {
			if (Input.GetKeyDown (KeyCode.Mouse0)) {
				GameStarted = true;
				Titulo.GetComponent<Animator> ().SetBool ("GameStarted", true);
				Texto.GetComponent<Animator> ().SetBool ("GameStarted", true);

			}
		}
	}
}
