using UnityEngine;

public class LightningBolt : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Accessing .material gives this renderer its own material instance, so each bolt gets an
        // independent seed.
        Material material = GetComponent<Renderer>().material;
        material.SetFloat("_StartSeed", Random.value * 1000);
        GetComponent<Renderer>().material = material;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
