/*
 * Adds each frame's elapsed seconds to the shared AppController.AdTimer total.
 */
using UnityEngine;

public class TimerChart : MonoBehaviour
{
 	void Start ()
    {
	}

    void Update()
    {
        AppController.AdTimer += Time.deltaTime;
    }
}
