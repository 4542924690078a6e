// The host's part, in place of the Unity player: creates the objects that the menu and game scenes
// would hold, adds the project's scripts, plays the taps, key press, physics contacts and editor call
// that would start them, steps frames and prints what changed.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using N = System.Numerics;

/// <summary>
/// Builds the menu scene and then the game scene by hand, drives them with Engine.Step frames, and
/// plays by direct calls and SendMessage the taps, key press, trigger contacts and editor call. It
/// prints state between steps.
/// </summary>
static class Program
{
	static GameObject Place(string name, float x, float z, Transform parent = null)
	{
		GameObject placed = new GameObject(name);
		placed.transform.position = new Vector3(x, 0, z);
		placed.transform.parent = parent;
		return placed;
	}

	static void Main()
	{
		// Seeding fixes the random sequence, so the scripts' rolls and the printed run come out
		// the same every time.
		UnityEngine.Random.InitState(7);
		Console.WriteLine("== Main menu, stages 1 to 3 passed");
		// The menu is expected to hide the lock overlays of stages up to this value when it
		// starts. MenuTests checks this with three passed stages.
		PlayerPrefs.SetInt("levelPassed", 3);
		GameObject ads = new GameObject("AdsManager");
		AdsManager manager = ads.AddComponent<AdsManager>();
		MainMenuController menu = new GameObject("MainMenu").AddComponent<MainMenuController>();
		menu.AdsManager = ads;
		// Each public Button field and each field ending in "Panel" gets a fresh object. A
		// button's name is its field name minus the first three characters and any trailing 'L'.
		// For example, "btn10L" gives "10L" and then "10", so btn3 and btn3L are both named "3".
		// loadLevel relies on that name.
		foreach (var field in typeof(MainMenuController).GetFields().Where(f => f.FieldType == typeof(Button) || f.Name.EndsWith("Panel")))
			field.SetValue(menu, field.FieldType == typeof(Button) ? new GameObject(field.Name.Substring(3).TrimEnd('L')).AddComponent<Button>() : new GameObject(field.Name));
		Action panels = () => Console.WriteLine($"panels shown: main {menu.mainPanel.activeSelf}, stage {menu.stagePanel.activeSelf}, loading {menu.loadingPanel.activeSelf}");
		// The first step lets the new components run their start-up work, after which the lock
		// overlays are set.
		Engine.Step(0.5f);
		Console.WriteLine("lock overlays shown: " + string.Join(" ", new[] { menu.btn1L, menu.btn3L, menu.btn4L, menu.btn9L }
			.Where(b => b.gameObject.activeSelf).Select(b => "btn" + b.gameObject.name + "L")));
		Console.WriteLine("-- Play tapped, then 5 seconds pass");
		menu.PlayTapped();
		panels();
		// Ten half-second steps make the five seconds the loading panel is expected to stay up.
		for (int frame = 0; frame < 10; frame++)
			Engine.Step(0.5f);
		panels();
		Console.WriteLine("-- stage 3 tapped, then a button named 9");
		menu.loadLevel(menu.btn3.gameObject);
		// A button named "9" is expected to store nothing and load no scene, so the stored level
		// stays 3.
		menu.loadLevel(menu.btn9.gameObject);
		Console.WriteLine($"level stored: {PlayerPrefs.GetInt("level", 0)}");
		Console.WriteLine("-- rate us, Facebook and Twitter tapped; Tapjoy connects, then fails");
		menu.rateus();
		menu.likefacebook();
		menu.liketwitter();
		manager.HandleConnectSuccess();
		manager.HandleConnectFailure();
		Console.WriteLine("-- the ad schedule starts and runs for 215 seconds");
		manager.showAd();
		// One-second steps for 215 seconds cover the shows expected at 50, 120 and 210 seconds.
		for (int frame = 0; frame < 215; frame++)
			Engine.Step(1);

		Console.WriteLine($"== Game scene, level {PlayerPrefs.GetInt("level", 0)}");
		Transform path = new GameObject("path").transform;
		// Four waypoints on the corners of a square around the origin make the human's path.
		foreach (var (x, z) in new[] { (-10, -10), (10, -10), (10, 10), (-10, 10) })
			Place("waypoint", x, z, path);
		GameObject human = Place("human", 0, 0);
		Animator animator = human.AddComponent<Animator>();
		human.AddComponent<AudioSource>();
		human.AddComponent<Collider>();
		// Animator, AudioSource and Collider are added first, as in HumanTests. The collider is
		// what OverlapSphere finds below.
		AIHumanScript ai = human.AddComponent<AIHumanScript>();
		ai.path = path;
		// Only an object named exactly "Crocodile" threatens the human and makes the water trigger
		// react.
		GameObject crocodile = Place("Crocodile", 30, 30);
		Collider crocodileCollider = crocodile.AddComponent<Collider>();
		CrocodileScript crocodileScript = crocodile.AddComponent<CrocodileScript>();
		GameObject water = Place("water trigger", 24, 24);
		water.AddComponent<WaterScript>();
		LookAtTargetController camera = Place("Camera", 0, -20).AddComponent<LookAtTargetController>();
		camera.Target = human.transform;
		GameObject[] waters = Enumerable.Range(0, 3).Select(i => Place("water " + i, 0, 0)).ToArray();
		foreach (GameObject mesh in waters)
		{
			mesh.AddComponent<MeshFilter>().mesh = new Mesh { vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0) } };
			mesh.AddComponent<Renderer>();
			mesh.AddComponent<Waves>();
			mesh.AddComponent<WaterMovement>();
			// Only the first of the three waters starts shown; the key press below switches to the
			// next.
			mesh.SetActive(mesh == waters[0]);
		}
		new GameObject("ChangeWater").AddComponent<ChangeWater>().waters = waters;
		bool inWater = false;
		// The loop ends once no collider of the human is found at its position. Die is expected to
		// remove the human five seconds after it is called.
		for (int frame = 1; Physics.OverlapSphere(human.transform.position, 0).Any(c => c.gameObject == human); frame++)
		{
			// The crocodile closes at most 4 units a frame.
			crocodile.transform.position = Vector3.MoveTowards(crocodile.transform.position, human.transform.position, 4);
			bool nowInWater = N.Vector3.Distance(crocodile.transform.position, water.transform.position) < 8;
			if (nowInWater || inWater)
				water.SendMessage(!nowInWater ? "OnTriggerExit" : inWater ? "OnTriggerStay" : "OnTriggerEnter", crocodileCollider);
			inWater = nowInWater;
			// Die is expected to set the animator speed to 0, so this guard calls it only once.
			if (animator.speed > 0 && N.Vector3.Distance(crocodile.transform.position, human.transform.position) < 1)
			{
				Console.WriteLine("-- the crocodile reaches the human: Die");
				ai.Die();
			}
			if (frame == 3)
				Console.WriteLine("-- a key is pressed");
			// Passing true on frame 3 presses the key that switches the shown water.
			Engine.Step(0.5f, frame == 3);
			GameObject shown = waters.First(w => w.activeSelf);
			Console.WriteLine($"t={Time.time:0.0} human {human.transform.position} moving {animator.GetBool("isMoving")} threatened {animator.GetBool("isThretened")} " +
				$"up {human.transform.rotation * new Vector3(0, 1, 0)} | crocodile {crocodile.transform.position} swimming {crocodileScript.isSwining} | " +
				$"camera faces {camera.transform.rotation * new Vector3(0, 0, 1)} | {shown.name} offset {shown.GetComponent<Renderer>().material.mainTextureOffset} " +
				$"y {shown.GetComponent<MeshFilter>().mesh.vertices[1].y:0.00}");
		}
		Console.WriteLine("the human is removed\n-- the path is selected in the editor");
		GameObject points = new GameObject("PathScript");
		points.AddComponent<PathScript>();
		foreach (int z in new[] { 0, 5, 10 })
			Place("point", 0, z, points.transform);
		// The editor call is expected to draw a sphere on each of the three points and a line
		// joining each point to the one before.
		points.SendMessage("OnDrawGizmosSelected", null);
	}
}
