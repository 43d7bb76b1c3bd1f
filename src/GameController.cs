/*
 * Runs a fifteen-step feeding sequence in which only Food[0] starts active. Each ActivateNext call
 * plays a sound, lights the current step's Outer and reveals the next food, until step 14 calls
 * Win. Win and Morir exclude each other, point the camera at the Leviathan's head and show a
 * message. After either one, a left click reloads the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour {

	public GameObject[] Food;
	public GameObject[] Outers;
	public RawImage[] Centers;
	private int Actual;
	public AudioClip[] eatSounds;
	private AudioSource asrc;
	public GameObject Camera;
	public GameObject LeviathanHead;
	public GameObject winMessage;
	public GameObject dieMessage;
	private bool muerto;
	private bool ganado;
	Color Transparente = new Color (1f, 1f, 1f, 0.3f);

	// Use this for initialization
	void Start () {
		
		dieMessage.SetActive (false);
		winMessage.SetActive (false);
		asrc = GetComponent<AudioSource> ();
		Outers [0].SetActive (false);

		for (int i = 1; i < 15; i++) {

			Food [i].SetActive (false);
			Outers [i].SetActive (false);
			// Steps that have not come up yet show white at 30% alpha until ActivateNext makes
			// them opaque.
			Centers [i].color = Transparente;

		}
			
	}

	public void ActivateNext(){
		asrc.PlayOneShot (eatSounds [Actual]);
		Outers [Actual].SetActive (true);
		// Actual never goes past 14, so every array needs fifteen entries.
		if (Actual == 14) {
			Win ();
		} else {
			
			Actual++;
			Food [Actual].SetActive (true);
			Centers [Actual].color = Color.white;
		}
	}

	void Win(){

		if (!ganado && !muerto) {
			Camera.GetComponent<CameraFollow> ().seguir = LeviathanHead;
			ganado = true;
			winMessage.SetActive (true);

		}
	}

	// Update is called once per frame
	void Update () {

		if (muerto) {
			if (Input.GetKeyDown (KeyCode.Mouse0)) {

				SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);

			}
		} else if (ganado) {

			if (Input.GetKeyDown (KeyCode.Mouse0)) {


				SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);

			}

		}
			
	}

	public void Morir(){

		if (!muerto && !ganado) {
			Camera.GetComponent<CameraFollow> ().seguir = LeviathanHead;
			dieMessage.SetActive (true);
			muerto = true;
		}
	}
}
