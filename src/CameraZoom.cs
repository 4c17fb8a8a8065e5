using UnityEngine;

// Simple zoom in/out as camera moves along z axis.
// Attached to the camera.
[System.Serializable]
public class CameraZoom : MonoBehaviour {

	private Camera cam;				// The main camera
	public float zoom;				// Target z position of the camera

	public virtual void Update ()
	{
		// Move toward the zoom level from below
		if( zoom-0.05f > cam.transform.position.z ) { Vector3 pos = cam.transform.position; pos.z = cam.transform.position.z + Time.deltaTime; cam.transform.position = pos; }
		// Move toward the zoom level from above
		if( zoom+0.05f < cam.transform.position.z ) { Vector3 pos = cam.transform.position; pos.z = cam.transform.position.z - Time.deltaTime; cam.transform.position = pos; }
		// Distance from object to camera
		if( cam.transform.position.z > -8 ) { Vector3 pos = cam.transform.position; pos.z = -8; cam.transform.position = pos; }
		if( cam.transform.position.z < -25 ) { Vector3 pos = cam.transform.position; pos.z = -25; cam.transform.position = pos; }
		// Zoom-level object + distance from object to camera
		if( zoom > -8 ) zoom = -8 ;
		// The camera clamp runs before this one, so a target outside -25..-8 is first followed for
		// one frame and then pulled back into range.
		if( zoom < -25 ) zoom = -25 ;					
	}


	public virtual void Main() {
		// Main is sent when the scene loads, so cam and zoom are set before Update reads cam every
		// frame.
		cam = Camera.mainCamera;		
		zoom = -15;
	}	

}
