using UnityEngine;

public class CreateField : MonoBehaviour {

	public GameObject cubo;

	// Use this for initialization
	void Start () {
		// Builds a 70 by 100 grid with 1.1 spacing, leaving 0.1 gaps between unit cubes.
		for (int i = 0; i < 100; ++i) 
		{
			for (int j = 0; j < 70; ++j)
			{
				GameObject go = Instantiate (cubo);

				go.transform.position = new Vector3 (j * 1.1f,0, i * 1.1f);
				go.transform.localScale = new Vector3 (1,0.3f,1);

			}
		}

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
