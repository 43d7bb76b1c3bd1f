/*
 * Reports any collider that enters this trigger to the GameController as a death.
 */
using UnityEngine;


public class Morir : MonoBehaviour {

	public GameController gm;

	void OnTriggerEnter(Collider other){
		gm.Morir ();
	}
}
