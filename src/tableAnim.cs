/*
 * Flies a spawned copy from its start point to the scene object named "AnimTable123" over about 21
 * frames while scaling it from 0.3 to 1, then copies its sprite and first child's sprite onto that
 * object, calls checkDoneStatus.Done(4), plays particles and destroys itself.
 */
using UnityEngine;

public class tableAnim : MonoBehaviour {

    float animTime;
    GameObject endPosition_Obj;
    [HideInInspector]
    public Vector3 startPosition;
    Vector3 endPosition;
    bool reachDestination;
    void Awake()
    {
        transform.localScale = new Vector3(0.3f, 0.3f, 1f);
        // GameObject.Find returns only active objects, so the target must be active at Awake.
        endPosition_Obj = GameObject.Find("AnimTable123");
        startPosition = transform.position;
        endPosition = endPosition_Obj.transform.position;
    }

    void OnEnable()
    {
        reachDestination = false;
        animTime = 0f;
    }
	
	void Update () {
        if (!reachDestination)
        {
            // A fixed step per frame, not per second, so the flight takes longer at lower frame
            // rates.
            animTime += 0.05f;
            if(animTime > 1)
            {
                reachDestination = true;

                endPosition_Obj.GetComponent<SpriteRenderer>().sprite = GetComponent<SpriteRenderer>().sprite;
                endPosition_Obj.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
                if (AppController.isSound)
                {
                }
                Debug.Log("DressChanged ");
                checkDoneStatus.Done(4);
                ShowParticles.ClickCall(endPosition_Obj.transform.position);
                ShowParticles.Celebration();
                // Destroy takes effect at the end of the frame, so the lines below still run once
                // with animTime above 1; Lerp clamps it, placing the copy exactly on the target at
                // full scale.
                Destroy(gameObject);
            }
            transform.position = new Vector3(Mathf.Lerp(startPosition.x,endPosition.x,animTime),
                                                Mathf.Lerp(startPosition.y,endPosition.y,animTime),
                                                transform.position.z);

            transform.localScale = new Vector3(Mathf.Lerp(0.3f, 1f, animTime),
                                              Mathf.Lerp(0.3f, 1f, animTime),
                                              transform.localScale.z);
        }
	}

}
