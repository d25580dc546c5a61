// Plays Unity's part for the scripts in src/: builds the objects each scene would hold, sends the
// Unity messages with the player's input, and prints what came out. The tests build their scenes
// through the same Scene class.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scene
{
	public static Texture2D Art (string name)
	{
		return new Texture2D { name = name };
	}

	// Stars0 to Stars3 stand for zero to three stars.
	static Texture[] Arts (string name, int count)
	{
		return Enumerable.Range (0, count).Select (i => (Texture)Art (name + i)).ToArray ();
	}

	// A scene starts with no scene asked for and no input.
	static GameObject Load (string name)
	{
		Application.levelAsked = null;
		Input.touches = new Touch[0];
		Input.axes.Clear ();
		Input.keysDown.Clear ();
		return new GameObject (name);
	}

	public static LevelsMenuScript LevelMap ()
	{
		GameObject menu = Load ("LevelMap");
		menu.AddComponent<AudioSource> ();
		LevelsMenuScript map = menu.AddComponent<LevelsMenuScript> ();
		map.titelTexture = Art ("Title");
		map.StarTexture = Arts ("Stars", 4);
		map.LevelNumberTexture = Arts ("Number", 20);
		map.bgMusic = new AudioClip { name = "Music" };
		map.Start ();
		return map;
	}

	public static LevelSelection LevelSelection ()
	{
		LevelSelection selection = Load ("LevelSelection").AddComponent<LevelSelection> ();
		selection.Awake ();
		selection.Start ();
		return selection;
	}

	// The bus of the level at build index loadedLevel, with a score of
	// (timeDuration - startTime) * 10 + 10.
	public static Level_Changer Bus (int loadedLevel, Vector3 busPos, Vector3 parkPos, float startTime, float timeDuration)
	{
		Application.loadedLevel = loadedLevel;
		GameObject sign = Load ("ParkSign");
		sign.transform.position = parkPos;
		GameObject bus = new GameObject ("Bus");
		bus.transform.position = busPos;
		Rotater driving = bus.AddComponent<Rotater> ();
		driving.startTime = startTime;
		driving.timeDuration = timeDuration;
		Level_Changer changer = bus.AddComponent<Level_Changer> ();
		changer.parkSign = sign.transform;
		changer.dialogCompleted = Art ("Completed");
		changer.StarTexture = Arts ("Stars", 4);
		changer.Start ();
		return changer;
	}

	public static CameraControl Camera (Vector3 targetPos, float distance)
	{
		GameObject target = Load ("Target");
		target.transform.position = targetPos;
		CameraControl camera = new GameObject ("Camera").AddComponent<CameraControl> ();
		camera.target = target.transform;
		camera.distance = distance;
		camera.Awake ();
		camera.Start ();
		return camera;
	}

	// One frame of the camera: a touch at a point in screen coordinates (y up) and the mouse axes.
	public static void Drag (CameraControl camera, TouchPhase phase, float x, float y, float mouseX, float mouseY)
	{
		Input.touches = new[] { new Touch { phase = phase, position = new Vector2 (x, y) } };
		Input.axes["Mouse X"] = mouseX;
		Input.axes["Mouse Y"] = mouseY;
		camera.Update ();
		camera.LateUpdate ();
	}

	// Sends OnGUI with the player's click, if any, and returns what was drawn.
	public static List<GUI.Drawn> OnGUI (Action onGUI, Vector2? click = null)
	{
		GUI.drawn.Clear ();
		GUI.click = click;
		onGUI ();
		GUI.click = null;
		return new List<GUI.Drawn> (GUI.drawn);
	}

	// Draws once to find the items that fit, then clicks the centre of the nth, counted from 0.
	public static List<GUI.Drawn> Click (Action onGUI, Func<GUI.Drawn, bool> item, int nth = 0)
	{
		Rect rect = OnGUI (onGUI).Where (item).ElementAt (nth).rect;
		return OnGUI (onGUI, new Vector2 (rect.x + rect.width / 2, rect.y + rect.height / 2));
	}

	// The level numbers whose buttons were drawn in this style, the buttons being drawn in level order.
	public static int[] Levels (List<GUI.Drawn> drawn, GUIStyle style, GUIStyle otherStyle)
	{
		List<GUI.Drawn> buttons = drawn.Where (d => d.style == style || d.style == otherStyle).ToList ();
		return Enumerable.Range (1, buttons.Count).Where (n => buttons[n - 1].style == style).ToArray ();
	}

	public static string[] Stars (List<GUI.Drawn> drawn)
	{
		return drawn.Where (d => d.texture != null && d.texture.name.StartsWith ("Stars")).Select (d => d.texture.name).ToArray ();
	}
}

public static class Program
{
	static void Print (string what, object value)
	{
		Console.WriteLine ("  " + what + ": " + value);
	}

	static void PrintMap (LevelsMenuScript map)
	{
		List<GUI.Drawn> drawn = Scene.OnGUI (map.OnGUI);
		Print ("open levels", string.Join (" ", Scene.Levels (drawn, map.levelTexture, map.levelLockedTexture)));
		Print ("locked levels", string.Join (" ", Scene.Levels (drawn, map.levelLockedTexture, map.levelTexture)));
		Print ("stars of the open levels", string.Join (" ", Scene.Stars (drawn)));
	}

	public static void Main ()
	{
		Screen.width = 1920;
		Screen.height = 1080;
		PlayerPrefs.DeleteAll ();

		Console.WriteLine ("== Level map, fresh start");
		LevelsMenuScript map = Scene.LevelMap ();
		PrintMap (map);
		Console.WriteLine ("-- click on level 1");
		Scene.Click (map.OnGUI, d => d.style == map.levelTexture);
		Print ("CURRENT_LEVEL", PlayerPrefs.GetInt ("CURRENT_LEVEL"));
		Print ("scene asked for", Application.levelAsked);

		Console.WriteLine ("== Level 1 (build index 1): the bus, score (2.5 - 0) * 10 + 10 = 35");
		Level_Changer bus = Scene.Bus (1, new Vector3 (0, 0, 0), new Vector3 (20, 0, 10), 0, 2.5f);
		bus.Update ();
		Scene.OnGUI (bus.OnGUI);
		Print ("done away from the park sign", Level_Changer.collisionD);
		bus.transform.position = new Vector3 (20.3f, 1, 9.8f);
		bus.Update ();
		List<GUI.Drawn> drawn = Scene.OnGUI (bus.OnGUI);
		Print ("done on the park sign", Level_Changer.collisionD);
		Print ("LEVEL", PlayerPrefs.GetInt ("LEVEL"));
		Print ("SCORE_LEVEL1", PlayerPrefs.GetInt ("SCORE_LEVEL1"));
		Print ("star texture drawn", string.Join (" ", Scene.Stars (drawn)));
		Console.WriteLine ("-- click on Next");
		Scene.Click (bus.OnGUI, d => d.style == bus.btnNext);
		Print ("scene asked for (build index)", Application.levelAsked);
		Print ("CURRENT_LEVEL", PlayerPrefs.GetInt ("CURRENT_LEVEL"));

		Console.WriteLine ("== Level map again");
		PrintMap (Scene.LevelMap ());

		Console.WriteLine ("== Level selection: click on an open level");
		LevelSelection selection = Scene.LevelSelection ();
		Scene.Click (selection.OnGUI, d => d.style == selection.appearbtn);
		Print ("label shown", Scene.OnGUI (selection.OnGUI).FirstOrDefault (d => d.style == selection.BGUI)?.text);
		Print ("CURRENT_LEVEL", PlayerPrefs.GetInt ("CURRENT_LEVEL"));
		Print ("scene asked for", Application.levelAsked);
		Console.WriteLine ("-- click on a locked level");
		selection = Scene.LevelSelection ();
		Scene.Click (selection.OnGUI, d => d.style == selection.appear1btn);
		Print ("scene asked for", Application.levelAsked ?? "nothing");

		Console.WriteLine ("== Camera: a drag in the screen's centre area orbits the target at (0, 0, 0), distance 10");
		CameraControl camera = Scene.Camera (new Vector3 (0, 0, 0), 10);
		for (int frame = 1; frame <= 3; frame++) {
			Scene.Drag (camera, TouchPhase.Moved, Screen.width / 2, Screen.height / 2, 2, -5);
			Print ("frame " + frame + " position", camera.transform.position + ", rotation " + camera.transform.rotation);
		}
	}
}
