using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds a test's scene the way the engine loads one (objects built inactive, fields set, then
/// activated), plays the host's part through Host, and keeps what the game printed.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly TextWriter stdout = Console.Out;
	readonly StringWriter printed = new StringWriter();

	protected GameTest()
	{
		Host.Reset();
		AppController.isSound = true;
		AppController.isMusic = true;
		AppController.isDialogue = false;
		AppController.momSelected = 0;
		MudController.isMiniGameOn = false;
		MiniController.isWinItOn = false;
		EscapeScript.isQuitDialogOpen = false;
		enableMomSelectionDialoge.isDialogeActive = false;
		Console.SetOut(printed);
		MainCamera();
	}

	protected static GameObject MainCamera()
	{
		GameObject cam = Thing("Main Camera", 0, 0);
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>();
		return cam;
	}

	public void Dispose() { Console.SetOut(stdout); }

	protected string Log { get { return printed.ToString(); } }

	protected static Sprite Picture(string name, int width = 100, int height = 100)
	{
		var texture = new Texture2D(width, height) { name = name };
		return Sprite.Create(texture, new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f), 100);
	}

	/// <summary>An object with a sprite one unit wide, a sound and an animator, and no collider.</summary>
	protected static GameObject Thing(string name, float x, float y, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		go.SetActive(active);
		if (parent != null) go.transform.SetParent(parent.transform);
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<SpriteRenderer>().sprite = Picture(name);
		go.AddComponent<AudioSource>();
		go.AddComponent<Animator>();
		return go;
	}

	/// <summary>A Thing that can be touched: it has a box collider the size of its sprite.</summary>
	protected static GameObject Button(string name, float x, float y, GameObject parent = null, bool active = true)
	{
		GameObject go = Thing(name, x, y, parent, active);
		go.AddComponent<BoxCollider2D>();
		return go;
	}

	/// <summary>Adds a script as a scene load does: fields are set before it wakes.</summary>
	protected static T Add<T>(GameObject go, Action<T> set = null) where T : MonoBehaviour
	{
		bool wasActive = go.activeSelf;
		go.SetActive(false);
		T script = go.AddComponent<T>();
		set?.Invoke(script);
		go.SetActive(wasActive);
		return script;
	}

	/// <summary>The scene's effects (the click sound, the particles and the cheer) and a fresh checklist.</summary>
	protected static ShowParticles Effects()
	{
		checkDoneStatus.reset(5);
		Thing("SoundPoll", 50, 50);
		GameObject cheer = Thing("Cheer", 50, 60);
		Add<trigerAnim>(cheer, t => t.position = new System.Collections.Generic.List<Vector3> { new Vector3(1, 1, 0), new Vector3(-1, 1, 0) });
		GameObject particles = Thing("Particles", 50, 70);
		ParticleSystem click = particles.AddComponent<ParticleSystem>();
		return Add<ShowParticles>(Thing("Effects", 50, 80), s => { s.clickParticles = click; s.celebration = cheer; });
	}

	/// <summary>The "AdMob" object, with an interstitial ad unit id or none.</summary>
	protected static GameObject AdMob(string interstitialId = "test-interstitial")
	{
		GameObject go = Thing("AdMob", 50, 90);
		Add<GoogleMobileAdsDemoScript>(go, a => { a._adUnitIdBaner = "test-banner"; a._adUnitIdInterstitial = interstitialId; });
		return go;
	}

	protected static int Count(string text, string part)
	{
		int count = 0;
		for (int at = text.IndexOf(part); at >= 0; at = text.IndexOf(part, at + 1)) count++;
		return count;
	}

	protected static GameObject[] Things(string name, int count, GameObject parent = null, bool active = true)
	{
		var things = new GameObject[count];
		for (int i = 0; i < count; i++) things[i] = Thing(name + i, 60 + i, 0, parent, active);
		return things;
	}

	protected static void At(float x, float y, GameObject go)
	{
		Vector3 position = go.transform.position;
		Assert.True(new Vector3(x, y, position.z) == position, go.name + " is at " + position);
	}

	protected static float Alpha(GameObject go) { return go.GetComponent<SpriteRenderer>().color.a; }

	protected static void Frames(int count = 1)
	{
		for (int i = 0; i < count; i++) Host.Frame();
	}

	protected static void Seconds(float seconds) { Frames((int)(seconds * 60) + 2); }

	protected static Vector2 ScreenPoint(Vector3 world) { return Camera.main.WorldToScreenPoint(world); }

	protected static void Touch(Vector3 world, TouchPhase phase) { Touch(ScreenPoint(world), phase); }

	static void Touch(Vector2 screen, TouchPhase phase)
	{
		Host.Touch(screen, phase);
		Host.Frame();
	}

	protected static void Tap(GameObject go) { Tap(go.transform.position); }

	protected static void Tap(Vector3 world)
	{
		Vector2 screen = ScreenPoint(world);
		Touch(screen, TouchPhase.Began);
		Touch(screen, TouchPhase.Ended);
	}

	/// <summary>Grabs at from, moves to to in steps, and lets go there.</summary>
	protected static void Drag(Vector3 from, Vector3 to, int steps = 5, int hold = 0)
	{
		Touch(from, TouchPhase.Began);
		for (int i = 1; i <= steps; i++) Touch(Vector3.Lerp(from, to, (float)i / steps), TouchPhase.Moved);
		for (int i = 0; i < hold; i++) Touch(to, TouchPhase.Moved);
		Touch(to, TouchPhase.Ended);
	}
}
