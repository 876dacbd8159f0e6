using UnityEngine;

public class LevelFaild : MonoBehaviour {

	public int sceneNo;

	public Color switchColor;

	private int levelNo;

	private int normalDuckiPower;
	// Use this for initialization
	void Awake () {

		// Copied in Awake so the level number survives until the reload at animation end.
		levelNo = MiniController.levelNo;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void atAnimEnd(){

		MiniController.levelNo = levelNo;

		Application.LoadLevel (sceneNo);
	}
}
