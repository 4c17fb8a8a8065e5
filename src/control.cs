using UnityEngine;

// Behavior input device and Object
// Attached to the mainCamera !
[System.Serializable]
public class control : MonoBehaviour {

	public int cach;							// -1 - Cancelled	0 - Free 	1 - Move the object		9 - Drop
	public GameObject cachobj;					// Object being moved
	public int tgui;							// 1 - Touch 2 - Mouse

	private GameObject objcontrol;				// Its x position reports the state: 0 - moving, 1 - idle, 2 - player busy
	private GameObject heros;					// Player with values
	private int lastX , lastY;					// Fix the last mouse position clicked
	
	private float rotateObj;					// Attributes for rotating the object	
	private int rotateObjTrig;
	private float camX , camY;				// Position of the coordinates for the camera and the object
	private float objX , objY;
	
	// Ray to pick an object
	private Vector3 cord_curs;					// Saved cursor position
	private int pushRay ;						// -1 - position saved, 1 - send the ray, 0 - idle
	public bool run;
		
	// Coordinateda the left, right, top and bottom boundaries of the environment	
	private GameObject l,r,d,u;

	private float tdt;							// Time per frame (Varies with the speed of games)
	private float zoom;							// Zoom camera, with a view affects the angle
	
	public virtual void Update ()		
	{ 
		tdt = Time.deltaTime;					// Time update per frame
		// The zoom range -25..-8 maps here to -10..7, and anything above 0 becomes 0, so zoom runs
		// from -10 to 0; further out gives a larger value for the boundary offsets below.
		zoom = ((CameraZoom)(Camera.mainCamera.GetComponent(typeof(CameraZoom)))).zoom+15;
		if( zoom > 0 ) zoom = 0;
		
		run = ((HeroController)(heros.GetComponent(typeof(HeroController)))).run;		// Wait complete the text in the player

		// While the hero reports run, no input is read and objcontrol's x is set to 2; the
		// boundary clamps still apply.
		if( !run ) {
		tgui = ((GameHud)(GetComponent(typeof(GameHud))) ).ControlState ;			// Receive 1 - Touch, 2 - Mouse from the GUI

		// Send the ray at the saved cursor position
		if( pushRay == 1 && cach > -1 ) {
			var ray = new Ray();
			ray = Camera.main.ScreenPointToRay( cord_curs );			// Clicked	
			RaycastHit hit;
			// Send RAY
			Physics.Raycast ( ray , out hit , Mathf.Infinity , 1<<0 );	// Layer 0
			// Detected an object with the specified Tag !!! (Tag - Moveble)
			if ( hit.collider != null && ((Component) hit.collider).gameObject.tag == "moveble" ) { // - Tag (Moveble)
				cachobj = ( ((Component) hit.collider).gameObject );			// Save it in cachobj
				cach = 1;																// Keep Move anyway
				( ( OnObject ) ((Component)hit.collider).gameObject.GetComponent ( typeof ( OnObject ) ) ).enabled = true;		// include scrip
				( ( OnObject ) ((Component)hit.collider).gameObject.GetComponent ( typeof ( OnObject ) ) ).cach = 1;			// Prepared
				// A trigger collider lets the dragged object pass through others, while
				// OnTriggerStay still reports contact to set collid.
				hit.collider.isTrigger = true;
			} 
			// RAY - off
			pushRay = 0 ;
		}
		
		// Save the cursor position while nothing is moved
		if( (tgui==2) && (cach==0) ) {
			// Keep the first position until the ray is sent
			if( pushRay == 0 ) cord_curs =  Input.mousePosition ;
			// Setting -1 after the first capture stops cord_curs from being overwritten, so it
			// stays at the press point.
			pushRay = -1 ;
		} else if( pushRay == -1 ) { 
			pushRay = 1 ; 
			// Distance the cursor moved since it was saved
			print ( Vector3.Distance ( cord_curs , Input.mousePosition ) ) ;
		}
		
		// Object movement
		if( cach == 1 ) {
		
			// Report the state through the position of objcontrol
			Vector3 controlPos = objcontrol.transform.position;
			controlPos.x = 0;
			objcontrol.transform.position = controlPos;

			// Drag the object with the mouse
			if( tgui==2 ) {

			// lastX and lastY are 0 on the first frame of a drag, so the first frame only records
			// the position instead of jumping by the full cursor coordinates.
			if( lastX > 0 && lastY > 0 ) {
				if( lastX <= Input.mousePosition.x ) { 
					// Both branches reduce to adding the cursor delta times 0.05; for example,
					// moving 20 pixels right shifts the object 1 unit right.
					Vector3 pos = cachobj.transform.position; pos.x = cachobj.transform.position.x - ( lastX - Input.mousePosition.x ) * 0.05f ; cachobj.transform.position = pos;
				} else {
					Vector3 pos = cachobj.transform.position; pos.x = cachobj.transform.position.x - ( Input.mousePosition.x - lastX ) * -0.05f ; cachobj.transform.position = pos;
				} 

				if( lastY <= Input.mousePosition.y ) { 
					Vector3 pos = cachobj.transform.position; pos.y = cachobj.transform.position.y - ( lastY - Input.mousePosition.y ) * 0.05f ; cachobj.transform.position = pos;
				} else {
					Vector3 pos = cachobj.transform.position; pos.y = cachobj.transform.position.y - ( Input.mousePosition.y - lastY ) * -0.05f ; cachobj.transform.position = pos;
				} 
			}
			lastX = (int)Input.mousePosition.x ;  lastY = (int)Input.mousePosition.y ; 

			} else {
			lastX = 0 ;  lastY = 0 ; 
			}


			//			
			//  Rotating Object
			//
			
			if( rotateObj > 0.1f ) rotateObjTrig = 1;
			// The spin rate swings between about -0.1 and 0.1 at 0.1 per second, so the object
			// rocks back and forth instead of turning in one direction.
			if( rotateObj < -0.1f ) rotateObjTrig = 0;
			
			if( rotateObjTrig == 0 ) rotateObj = rotateObj + tdt*0.1f;
			else rotateObj = rotateObj - tdt*0.1f;
	 
			{ Vector3 angles = cachobj.transform.localEulerAngles; angles.z = cachobj.transform.localEulerAngles.z + rotateObj; cachobj.transform.localEulerAngles = angles; }
					
			// Camera Follow After the Object!!!
			camX = Camera.mainCamera.transform.position.x;
			camY = Camera.mainCamera.transform.position.y;
			
			objX = cachobj.transform.position.x;	
			objY = cachobj.transform.position.y;	

			// No highlights, but it works !!!
		 	if( camY >= objY ) { Vector3 pos = Camera.mainCamera.transform.position; pos.y = Camera.mainCamera.transform.position.y + ( objY-camY ) * tdt * 1.5f ; Camera.mainCamera.transform.position = pos; }
			else { Vector3 pos = Camera.mainCamera.transform.position; pos.y = Camera.mainCamera.transform.position.y - ( camY-objY ) * tdt * 1.5f ; Camera.mainCamera.transform.position = pos; }
			
		 	if( camX >= objX ) { Vector3 pos = Camera.mainCamera.transform.position; pos.x = Camera.mainCamera.transform.position.x + ( objX-camX ) * tdt * 1.5f ; Camera.mainCamera.transform.position = pos; }
			else { Vector3 pos = Camera.mainCamera.transform.position; pos.x = Camera.mainCamera.transform.position.x - ( camX-objX ) * tdt * 1.5f ; Camera.mainCamera.transform.position = pos; }
			

		} else {
			Vector3 controlPos = objcontrol.transform.position;
			controlPos.x = 1;
			objcontrol.transform.position = controlPos;
		}
				
		// Check - Cancel the movement
		if( (tgui==2) && (cach < 1) ) {
			// Moving more than 10 pixels from the press point marks the click as a drag, so cach
			// becomes -1 and the pending ray is cleared, and the gesture pans the camera instead
			// of picking.
			if( Vector3.Distance ( cord_curs , Input.mousePosition ) > 10 ) {
				cach = -1 ; pushRay = 0 ;
			}

			// Moving the camera by dragging the mouse
			if( tgui == 2 ) {
			
			if( lastX > 0 && lastY > 0 ) {
				if( lastX <= Input.mousePosition.x ) { 
					// The sign is the reverse of the object drag: moving the cursor 20 pixels
					// right moves the camera 1 unit left.
					Vector3 pos = Camera.mainCamera.transform.position; pos.x = Camera.mainCamera.transform.position.x - ( lastX - Input.mousePosition.x ) * -0.05f ; Camera.mainCamera.transform.position = pos;
				} else {
					Vector3 pos = Camera.mainCamera.transform.position; pos.x = Camera.mainCamera.transform.position.x - ( Input.mousePosition.x - lastX ) * 0.05f ; Camera.mainCamera.transform.position = pos;
				} 

				if( lastY <= Input.mousePosition.y ) { 
					Vector3 pos = Camera.mainCamera.transform.position; pos.y = Camera.mainCamera.transform.position.y - ( lastY - Input.mousePosition.y ) * -0.05f ; Camera.mainCamera.transform.position = pos;
				} else {
					Vector3 pos = Camera.mainCamera.transform.position; pos.y = Camera.mainCamera.transform.position.y - ( Input.mousePosition.y - lastY ) * 0.05f ; Camera.mainCamera.transform.position = pos;
				} 
			}

			lastX = (int)Input.mousePosition.x ;  lastY = (int)Input.mousePosition.y ; 
			}
		} else if( cach < 1 ) {
			// Any other input mode, or a cancelled gesture once the mouse condition no longer
			// holds, resets to free and clears the drag origin.
			cach = 0 ;
			lastX = 0 ;  lastY = 0 ;
		}

		// Drop the object
		if( cach == 9 ) {
			if( cachobj != null ) ( ( OnObject ) cachobj.GetComponent ( typeof ( OnObject ) ) ).cach = 0 ;
			// cach is 9 only when set from outside this class; dropping sets OnObject.cach to 0,
			// and its next Update restores the object and disables itself.
			cach = 0 ;
		}

		} else {
			Vector3 controlPos = objcontrol.transform.position;
			controlPos.x = 2;
			objcontrol.transform.position = controlPos;
		}
		
		// Restrictions screen boundaries of the environment (left, right, top, bottom) for camera
		if( Camera.mainCamera.transform.position.x < l.transform.position.x + zoom*-1 ) { Vector3 pos = Camera.mainCamera.transform.position; pos.x = l.transform.position.x + zoom*-1 ; Camera.mainCamera.transform.position = pos; }
		if( Camera.mainCamera.transform.position.x > r.transform.position.x + zoom*0.5f ) { Vector3 pos = Camera.mainCamera.transform.position; pos.x = r.transform.position.x + zoom*0.5f ; Camera.mainCamera.transform.position = pos; }
		
		if( Camera.mainCamera.transform.position.y < d.transform.position.y + zoom*-0.5f ) { Vector3 pos = Camera.mainCamera.transform.position; pos.y = d.transform.position.y + zoom*-0.5f ; Camera.mainCamera.transform.position = pos; }
		if( Camera.mainCamera.transform.position.y > u.transform.position.y + zoom*0.5f ) { Vector3 pos = Camera.mainCamera.transform.position; pos.y = u.transform.position.y + zoom*0.5f ; Camera.mainCamera.transform.position = pos; }

	}

	public virtual void Main ()
	{	
		objcontrol = GameObject.Find ( "objcontrol" );
		heros = GameObject.Find ( "hero" );

		l = GameObject.Find ( "l" ); // To the left of the environment
		r = GameObject.Find ( "r" ); // To the right of the environment
		d = GameObject.Find ( "d" ); // Bottom of the environment
		u = GameObject.Find ( "u" ); // Top ofthe environment
	}

}
