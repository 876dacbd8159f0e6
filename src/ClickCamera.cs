/*
 * Tapping this object hides the on-screen buttons, captures the screen to a numbered PNG in a
 * fixed DCIM folder, and restores the UI two seconds later. After restoring, it asks a Java
 * gallery helper to index the file. The numbering counter persists across sessions in PlayerPrefs
 * under "ScreenShot". Awake uses Android Java classes, so this runs only on Android.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class ClickCamera : MonoBehaviour {

	public GameObject homeBtn;
	public GameObject retryBtn;
	public GameObject bg;
	
	Vector3 touchPosition3;
	Vector2 touchPosition2;

	bool detected;

	SpriteRenderer selfRenderer;

	int screenShotNumber;

	string screenShotName = "PrincessShoeBotique";
	string ssName;

	AndroidJavaObject playerActivityContext;
	AndroidJavaObject gallery;
	
	void Awake () {
		selfRenderer = GetComponent<SpriteRenderer>();

		AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		playerActivityContext = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
		gallery = new AndroidJavaObject ("com.garvavex.galleryupdate.GalleryUpdate");

		// On first run, the default counter value of 0 is stored.
		if (!PlayerPrefs.HasKey ("ScreenShot")) {
			PlayerPrefs.SetInt("ScreenShot", screenShotNumber);
			PlayerPrefs.Save();
		} else {
			screenShotNumber = PlayerPrefs.GetInt("ScreenShot");
		}

		CreateFolder ();
	}
	
	void Update () {
		if (Input.touchCount == 1) {
			if (Input.GetTouch(0).phase == TouchPhase.Began ) {
				touchPosition3 = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
				touchPosition2 = new Vector2(touchPosition3.x, touchPosition3.y);
				
				// OverlapPoint returns a single collider, so this object must be the one found.
				// detected blocks further captures until the coroutine restores the UI.
				if ( GetComponent<Collider2D> () == Physics2D.OverlapPoint (touchPosition2) && !detected) {
					detected = true;
					// The buttons are hidden first so the capture excludes them.
					Buttons (false);
					ssName = screenShotName + screenShotNumber + ".png";
					// The capture is written at the end of the frame, not during this call. The
					// gallery refresh rebuilds the same location by prefixing persistentDataPath.
					Application.CaptureScreenshot ("/../../../../DCIM/PrincessShoeBotique/" + ssName);
					GalleryUpdate ();
					// The counter advances immediately, so the next capture gets a new name.
					screenShotNumber++;
					PlayerPrefs.SetInt("ScreenShot", screenShotNumber);
					PlayerPrefs.Save();
				}
			}
		}
	}

	void GalleryUpdate () {
		StartCoroutine (GalleryUpdateRoutine ());
	}

	IEnumerator GalleryUpdateRoutine () {
		// The two-second wait lets the capture be written before the buttons return and the
		// gallery is told about the file.
		yield return new WaitForSeconds (2f);

		if (AppController.isMusic) {
			GetComponent<AudioSource> ().Play ();
		}
		Buttons (true);
		detected = false;
		gallery.CallStatic ("GalleryRefresh", playerActivityContext, Application.persistentDataPath + "/../../../../DCIM/PrincessShoeBotique/" + ssName);
	}

	void CreateFolder () {
		if (Directory.Exists (Application.persistentDataPath + "/../../../../DCIM/PrincessShoeBotique")) {
			return;
		}
		
		Directory.CreateDirectory (Application.persistentDataPath + "/../../../../DCIM/PrincessShoeBotique");
	}

	void Buttons (bool show) {
		selfRenderer.enabled = show;
		bg.GetComponent<SpriteRenderer> ().enabled = show;
		homeBtn.SetActive (show);
		retryBtn.SetActive (show);
	}
}
