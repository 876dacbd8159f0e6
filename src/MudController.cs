using UnityEngine;

/// <summary>
/// What a level hands over to the mini-game it loads on top of itself.
/// </summary>
public class MudController {

	public static bool isMiniGameOn;
	public static int levelNo;
	public static int thisSceneNo;
	public static Sprite toolSp;
	public static GameObject ourCamera;
}
