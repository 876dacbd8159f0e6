/*
 * Statics keep their values when a scene loads, so scripts share state here without holding
 * references to one another. Each get method projects two points through Camera.main and subtracts
 * them, so the camera's position cancels out and only its scale counts.
 */
using UnityEngine;

/// <summary>
/// The app's shared state, kept in statics across scenes, and the painting scripts' conversions
/// between texture pixels (at 100 pixels per unit) and screen pixels through Camera.main.
/// </summary>
public class AppController {

	public static bool isSound = true;
	public static bool isMusic = true;
	public static bool isDialogue;
	public static bool isReadyToPaint;
	public static bool isRemover;
	public static int momSelected;
	public static int hatNumber;
	public static int textureSelected;
	public static int colorNumber;
	public static int paintColorSelected;
	public static int SafiItemCount;
	public static int objectCount;
	public static bool MainMenuAd;
	public static bool chartBoostMainMenu;
	public static float AdTimer;

	const float pixelsPerUnit = 100f;

	/// <summary>
	/// With the stub camera (orthographic size 5 on a 720-pixel-wide screen), one unit spans 128
	/// screen pixels, so getMWidth(100) gives 128 and getRWidth(128) gives 100.
	/// </summary>
	public static float getMWidth(int texturePixels){
		return Camera.main.WorldToScreenPoint(new Vector3(texturePixels / pixelsPerUnit, 0, 0)).x - Camera.main.WorldToScreenPoint(Vector3.zero).x;
	}

	public static float getMHeight(int texturePixels){
		return Camera.main.WorldToScreenPoint(new Vector3(0, texturePixels / pixelsPerUnit, 0)).y - Camera.main.WorldToScreenPoint(Vector3.zero).y;
	}

	public static float getRWidth(float screenPixels){
		return (Camera.main.ScreenToWorldPoint(new Vector3(screenPixels, 0, 0)).x - Camera.main.ScreenToWorldPoint(Vector3.zero).x) * pixelsPerUnit;
	}

	public static float getRHeight(float screenPixels){
		return (Camera.main.ScreenToWorldPoint(new Vector3(0, screenPixels, 0)).y - Camera.main.ScreenToWorldPoint(Vector3.zero).y) * pixelsPerUnit;
	}
}
