/*
 * Eases the camera each physics step toward a position that puts target at viewport (0.2,
 * cameraHeight), following only the axes whose flags are set.
 */
using UnityEngine;

public class SmoothFollow2D : MonoBehaviour {

	
	public Transform target;
	private Vector3 velocity = Vector3.zero;
	public float smoothTime = 0.1f;
	public float cameraHeight = 2.5f;
	
	public bool isCameraFollowX = true;
	
	public bool isCameraFollowY = true;
	
	void FixedUpdate () {
		if (target)
		{
			Vector3 point = GetComponent<Camera>().WorldToViewportPoint(target.position);
			// Shifting the camera by delta puts target at that viewport point; 0.2 is a fifth of
			// the width from the left.
			Vector3 delta = target.position - GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0.2f, cameraHeight, point.z));
			// Stays put if neither flag is set, so LastJump's freeze lets SmoothDamp settle.
			Vector3 destination = transform.position;
			
			if(isCameraFollowX && !isCameraFollowY){
				destination = new Vector3 ((transform.position.x + delta.x), transform.position.y, -10);
			}
			else if(isCameraFollowY && !isCameraFollowX){
				destination = new Vector3 (transform.position.x, (transform.position.y + delta.y), -10);
			}
			else if(isCameraFollowY && isCameraFollowX){
				destination = transform.position + delta;
			} 
			
			transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, smoothTime);
		}
		
	}
	
}
