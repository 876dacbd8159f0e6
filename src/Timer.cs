using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts down the current level's time limit in FixedUpdate and shows it as whole seconds. It sets
/// MiniController's failure flag when time runs out, and shows the fail or complete dialog from the
/// shared level flags.
/// </summary>
public class Timer : MonoBehaviour {
	
	public static float timer;
	public float[] timeLimit;
	public GameObject timerObj;
	private float downFactor;
	private int second;

	public GameObject levelFaildDialog;
	public GameObject levelCompleteDialog;

	void OnEnable(){
		// levelNo is 1-based, so level 1 uses timeLimit[0]. Both OnEnable and Start reset the
		// timer.
		timer = timeLimit [MiniController.levelNo - 1];
		// Convert.ToInt32 rounds to the nearest integer rather than truncating, so 9.6 displays as
		// 10.
		second = System.Convert.ToInt32(timer);
		timerObj.GetComponent<Text> ().text = "" + second;
	}

	void Start(){

		timer = timeLimit [MiniController.levelNo - 1];
		second = System.Convert.ToInt32(timer);
		timerObj.GetComponent<Text> ().text = "" + second;
	}

	void FixedUpdate(){

		if (!MiniController.isLevelFaild) {
			// The timer runs only while the score is below 10. At 10 or more, it waits for the
			// level-complete flag.
			if(MiniController.scoreValue < 10){
				if (timer > 0) {
					
					downFactor = Time.fixedDeltaTime;
					
					
					timer -=  downFactor;
					
					second = System.Convert.ToInt32(timer);
					
					timerObj.GetComponent<Text>().text = "" + second;
					
					// Below 10 seconds, the timer's animator switches to its "on" state.
					if(timer < 10){
						
						timerObj.GetComponent<Animator>().SetBool("on" , true);
						
					}

				} else {

					// The fail dialog appears on the next FixedUpdate, through the outer else
					// branch.
					MiniController.isLevelFaild = true;
				}
			}else{
				if(MiniController.isLevelComplete){

					levelCompleteDialog.SetActive(true);
					timerObj.GetComponent<Animator>().SetBool("on" , false);
				}
			}
			
		}else{

			levelFaildDialog.SetActive(true);
			timerObj.GetComponent<Animator>().SetBool("on" , false);
			
			
		}
		
	}
}
