/*
 * While the left button is held, a ray from the mouse restarts the Wave on any layer-9 object it
 * hits. Each new press also steps to the next click sound.
 */
using UnityEngine;

public class ClickDetect : MonoBehaviour {

	private AudioSource asrc;
	public AudioClip[] clicksound;
	private int curSnd;


	// Use this for initialization
	void Start () {

		asrc = GetComponent<AudioSource>();

	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKey (KeyCode.Mouse0)) {

			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit ;
			// This bit mask selects layer 9 alone, so colliders on other layers never stop the
			// ray.
			LayerMask layerMask = 1 << 9;

			if (Physics.Raycast(ray, out hit, 100f,layerMask)){

				Wave waveScript = hit.collider.gameObject.GetComponent<Wave> ();

				if (waveScript) {

					waveScript.force = 1.0f;
					waveScript.enabled = true;
				}
				

			}
		}

		if (Input.GetKeyDown (KeyCode.Mouse0)) {

			// curSnd starts at 0, so presses play indices 1, 2, 0, 1 and so on; clicksound needs
			// at least three clips.
			if (curSnd == 2) {

				curSnd = 0;
			}else{
				curSnd++;
			}
			asrc.PlayOneShot (clicksound [curSnd]);
			
		}

	}
}
