/*
 * Points the Leviathan's AI at an object staying in this trigger once more than two seconds have
 * built up. Head's "Player" tag acts as a latch against retargeting.
 */
using UnityEngine;

public class FoodFinder : MonoBehaviour {

	public GameObject Leviathan;
	public GameObject Head;
	private AI LeviathanAI;
	public AudioClip[] foundFood;
	private AudioSource asrc;
	private float tiempo;

	// Use this for initialization
	void Start () {

		asrc = GetComponent<AudioSource>();
		LeviathanAI = Leviathan.GetComponent<AI>();

	}

	void OnTriggerStay(Collider other){

		if (tiempo > 2f)
		{
			if (Head.tag != "Player")
			{
				LeviathanAI.isMoving = true;
				LeviathanAI.newTarget = other.transform;
				tiempo = 0f;
				// The integer Random.Range excludes 4, so foundFood needs four clips.
				asrc.PlayOneShot (foundFood[Random.Range(0, 4)]);
				Head.tag = "Player";
			}
		} else {
			tiempo += Time.deltaTime;
		}

	}

}
