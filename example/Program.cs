/*
 * Main builds every object inactive through Make, fills in each script's fields, then activates
 * them together so that the first Host.Frame starts every script with its fields already set.
 * Input reaches the scripts only through Host. Tap turns a button's world position into a screen
 * point and sends a touch that begins in one frame and ends in the next. The back key is queued
 * for a single frame. After each step Main prints the shared statics or object state that the game
 * left behind.
 */
using System;
using UnityEngine;

/// <summary>
/// Plays the host's part for the main menu: builds its objects from the game's classes as a scene
/// load would, runs frames, presses the back key, taps the sound and play buttons, and prints what
/// the game did.
/// </summary>
public static class Program
{
	static GameObject Make(string name, float y, Sprite sprite = null)
	{
		var go = new GameObject(name);
		// Kept inactive because Host.Frame starts and updates scripts only on active objects, so
		// none of them runs before Main has filled in its fields.
		go.SetActive(false);
		go.transform.position = new Vector3(0, y, 0);
		go.AddComponent<SpriteRenderer>().sprite = sprite ?? Picture(name);
		go.AddComponent<AudioSource>();
		go.AddComponent<Animator>();
		// Added after the sprite is set, since the stub's BoxCollider2D sizes itself from the
		// sprite's bounds: 100 by 100 pixels at 100 per unit gives a 1 by 1 box centred on the
		// object.
		go.AddComponent<BoxCollider2D>();
		return go;
	}

	static Sprite Picture(string name)
	{
		return Sprite.Create(new Texture2D(100, 100) { name = name }, new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f), 100);
	}

	static void Tap(GameObject button)
	{
		Console.WriteLine("> tap " + button.name);
		// With the camera at the origin, orthographic size 5 and a 720 by 1280 screen, the sound
		// button at y 3 lands at screen point (360, 1024), and Utility.getPositionVector2 maps
		// that back to (0, 3), inside its collider.
		Vector2 screen = Camera.main.WorldToScreenPoint(button.transform.position);
		Host.Touch(screen, TouchPhase.Began);
		Host.Frame();
		Host.Touch(screen, TouchPhase.Ended);
		Host.Frame();
	}

	public static void Main()
	{
		GameObject camera = Make("Main Camera", 0);
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<multiRez>();

		// At y 100 these objects sit far outside the camera's view from -5 to 5, so their
		// colliders never lie under a tap.
		GameObject adMob = Make("AdMob", 100);
		var ads = adMob.AddComponent<GoogleMobileAdsDemoScript>();
		ads._adUnitIdBaner = "example-banner";
		ads._adUnitIdInterstitial = "example-interstitial";

		GameObject analytics = Make("Analytics", 100);
		analytics.AddComponent<GoogleAnalytics>();
		analytics.AddComponent<GAScreenLog>();

		GameObject music = Make("Music", 100);
		music.AddComponent<SoundInit>().SoundClip = AudioClip.Create("menu music", 44100, 1, 44100, false);
		Make("SoundPoll", 100);

		Sprite on = Picture("sound on"), off = Picture("sound off");
		GameObject sound = Make("Sound button", 3, on);
		var soundButton = sound.AddComponent<Soundbtn>();
		soundButton.on = on;
		soundButton.off = off;

		GameObject play = Make("Play button", -2);
		play.AddComponent<NewPlay>().isMainMenu = true;

		GameObject quitDialog = Make("Quit dialog", 0);
		GameObject cancel = Make("Cancel", 1);
		cancel.transform.SetParent(quitDialog.transform);
		cancel.AddComponent<QuitDialogCancel>().parent = quitDialog;
		cancel.SetActive(true);
		GameObject backKey = Make("Back key", 100);
		backKey.AddComponent<EscapeScript>().quitDialog = quitDialog;

		foreach (GameObject go in new[] { camera, adMob, analytics, music, sound, play, backKey }) go.SetActive(true);
		Host.Frame();

		Tap(sound);
		Console.WriteLine("sound on: " + AppController.isSound);
		Tap(sound);
		Console.WriteLine("sound on: " + AppController.isSound);

		Console.WriteLine("> back key");
		Host.KeyUp(KeyCode.Escape);
		Host.Frame();
		Console.WriteLine("quit dialog shown: " + quitDialog.activeSelf);
		Tap(cancel);
		Console.WriteLine("quit dialog closing: " + quitDialog.GetComponent<Animator>().GetBool("on"));

		Tap(play);
		Console.WriteLine("loaded level: " + Application.loadedLevel + ", music kept: " + (bool)music + ", AdMob kept: " + (bool)adMob);
	}
}
