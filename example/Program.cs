// The start: builds the scene as the editor would, then runs the commands it reads.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Every GameObject the stub builds adds itself to GameObject.all, so each object made here is seen
/// by Find, the show command and the engine's frame loop.
/// </summary>
public static class Program {

	static GameObject Make (string name, float x = 0, float y = 0, float z = 0) =>
		new GameObject (name) { transform = { position = new (x, y, z) } };

	static AudioClip[] Clips (string name, int count) =>
		Enumerable.Range (0, count).Select (i => new AudioClip { name = name + i }).ToArray ();

	static void Build () {
		var ball = Make ("Ball", 38, 1, 30);
		ball.AddComponent<Collider> ();

		var camera = Make ("Camera", 48, 21, 30);
		// Points the camera down at the ball: the look vector is (38, 1, 30) minus (48, 21, 30),
		// which is (-10, -20, 0).
		camera.transform.rotation = Quaternion.LookRotation (ball.transform.position - camera.transform.position);
		camera.AddComponent<Camera> ();
		camera.AddComponent<AudioSource> ();
		camera.AddComponent<ClickDetect> ().clicksound = Clips ("click", 3);
		var follow = camera.AddComponent<CameraFollow> ();
		follow.seguir = ball;
		follow.Titulo = Make ("Titulo").AddComponent<Animator> ().gameObject.AddComponent<RawImage> ();
		follow.Texto = Make ("Texto").AddComponent<Animator> ().gameObject.AddComponent<Text> ();

		var tile = new GameObject ("Tile") { layer = 9 };
		tile.AddComponent<Collider> ();
		// The chained assignment sets activeSelf to false first, then enabled to false. Writing
		// the field directly skips SetActive, so no hidden line is printed for the template.
		tile.AddComponent<Wave> ().enabled = tile.activeSelf = false;
		Make ("Field").AddComponent<CreateField> ().cubo = tile;
		Make ("Light").AddComponent<LuzSigueBolita> ().bolita = ball;
		Make ("Follower").AddComponent<SinRotacion> ().Ball = ball;
		Make ("Bolt").AddComponent<Renderer> ().gameObject.AddComponent<LightningBolt> ();

		var leviathan = Make ("Leviathan", 38, 4, 70);
		leviathan.transform.localScale = new (8, 2, 8);
		leviathan.AddComponent<Collider> ().isTrigger = true;
		leviathan.AddComponent<AudioSource> ();
		var ai = leviathan.AddComponent<AI> ();
		var finder = leviathan.AddComponent<FoodFinder> ();
		// One object serves as the AI's head and as both the finder's body and its head.
		ai.Head = finder.Leviathan = finder.Head = leviathan;
		finder.foundFood = Clips ("found", 4);

		var gm = ai.gm = Make ("GameController").AddComponent<AudioSource> ().gameObject.AddComponent<GameController> ();
		gm.Food = new GameObject [15];
		gm.Outers = new GameObject [15];
		gm.Centers = new RawImage [15];
		for (int i = 0; i < 15; i++) {
			// Food i sits at x = 4 + 5i, so Food0 is at x 4 and Food14 at x 74, all at height 4
			// and depth 100.
			gm.Food [i] = Make ("Food" + i, 4 + 5 * i, 4, 100);
			gm.Food [i].AddComponent<Collider> ();
			gm.Food [i].AddComponent<Rotate> ();
			gm.Outers [i] = Make ("Outer" + i);
			gm.Centers [i] = Make ("Center" + i).AddComponent<RawImage> ();
		}
		gm.eatSounds = Clips ("eat", 15);
		gm.Camera = camera;
		gm.LeviathanHead = leviathan;
		gm.winMessage = Make ("Win");
		gm.dieMessage = Make ("Die");

		// Under the stub's half-scale boxes the abyss spans y -25 to -15, so moving the ball to
		// its centre overlaps it.
		var abyss = Make ("Abyss", 38, -20, 55);
		abyss.transform.localScale = new (300, 10, 300);
		abyss.AddComponent<Collider> ().isTrigger = true;
		abyss.AddComponent<Morir> ().gm = gm;
	}

	static string Show (Vector3 v) => $"({v.X:0.##}, {v.Y:0.##}, {v.Z:0.##})";

	public static void Main () {
		// Build is registered as scene 0. LoadScene clears GameObject.all before calling it, so a
		// later reload rebuilds everything from scratch.
		SceneManager.scenes.Add (Build);
		SceneManager.LoadScene (0);
		for (string line; !Application.quit && (line = Console.ReadLine ()) != null; ) {
			// Only click and esc set a key, and each runs exactly one frame, so clearing it here
			// keeps a press to a single frame; move and show run no frame at all.
			Input.key = null;
			var w = line.Split ();
			float N (int i) => float.Parse (w [i]);
			switch (w [0]) {
			case "click":
				Input.mousePosition = new (N (1), N (2), 0);
				Input.key = KeyCode.Mouse0;
				Engine.Frame ();
				break;
			case "esc":
				Input.key = KeyCode.Escape;
				Engine.Frame ();
				break;
			case "move":
				GameObject.Find (w [1]).transform.position = new (N (2), N (3), N (4));
				break;
			case "wait":
				// Converts seconds to frames at 0.02 s each: wait 2.2 gives 110 frames.
				for (var n = MathF.Round (N (1) / Time.deltaTime); n > 0; n--)
					Engine.Frame ();
				break;
			case "show":
				// Matches active objects by name, or by the type name of an enabled Behaviour on
				// them. Facing is the +Z axis turned by the object's rotation.
				foreach (var go in GameObject.all.Where (g => g.activeSelf && (g.name == w [1] || g.comps.Any (c => c is Behaviour { enabled: true } && c.GetType ().Name == w [1]))))
					Console.WriteLine ($"{go.name} at {Show (go.transform.position)} facing {Show (Vector3.Transform (Vector3.UnitZ, go.transform.rotation))}");
				break;
			}
		}
	}
}
