using UnityEngine;

// Behavior Objects
// Attached to the displacable object
[System.Serializable]
public class OnObject : MonoBehaviour  {
	public bool collid;					// to grab coll. from the object
	public GameObject blue;				// Marker blue
	public GameObject red;					// Marker red
	public int cach;						// 1 - being moved
	public int cachopt;					// Settings
	private float timer;
	private Texture texture;				// Textures
	private Shader shader;					// Shader
	private Color clr;						// Color

	public virtual void Start() {
		// Remember the original material
		texture = renderer.material.mainTexture ;
		shader = renderer.material.shader ;			
	}

	public virtual void Update (){
		// Set Collision in the Control
		(((GameHud)Camera.mainCamera.GetComponent(typeof(GameHud)))).collid = collid;
		
		// Change default Shader to TintColor 
		if( cachopt == 0 ) {

		// This block runs once per pickup: cachopt becomes 1 below and is reset to 0 only on drop,
		// so the material and velocity are not overwritten every frame.
		renderer.material.shader = Shader.Find("Particles/Additive") ;

		renderer.material.mainTexture = texture;
		renderer.material.SetColor("_TintColor",new Color (0.25f,0.25f,0.25f));
			
		// Disabled gravity 
		rigidbody.useGravity = false ;
		// A kinematic body ignores physics, so it is made dynamic here; zeroing both velocities
		// stops any motion carried over from before the pickup.
		if( rigidbody.isKinematic ) rigidbody.isKinematic = false ;
		rigidbody.angularVelocity = new Vector3( 0f , 0f , 0f ) ;
		rigidbody.velocity = new Vector3( 0f , 0f , 0f ) ;

		cachopt = 1;

		}

		// Show marker
		if( cach == 1 ) {
			if( collid ) {
				blue.particleEmitter.emit = false ;
				red.particleEmitter.emit  = true ;
			} else {
				blue.particleEmitter.emit = true ;
				red.particleEmitter.emit  = false ;		
			}

			// At five units per second the timer passes 1 every fifth of a second, so a contact
			// reported by OnTriggerStay keeps the red marker lit only while it is renewed.
			timer = timer + Time.deltaTime * 5;

			if( timer > 1 ) {
				timer = 0 ;
				collid = false ;
			}

		} else {

			// Pull the camera to the zoom level
			Vector3 camPos = Camera.mainCamera.transform.position;
			// The 0.3 offset sits inside the 0.05 band of CameraZoom's own check, so after this
			// snap the camera stays close to the target without further stepping.
			camPos.z = ((CameraZoom)(Camera.mainCamera.GetComponent(typeof(CameraZoom)))).zoom + 0.3f;
			Camera.mainCamera.transform.position = camPos;

			// Set the Initial state when dropped	
			blue.particleEmitter.emit = false ;
			red.particleEmitter.emit = false ;
			collider.isTrigger = false ;
			renderer.material.shader = shader ;
			renderer.material.mainTexture = texture ;
			// clr is never assigned, so the dropped object gets the default color for _TintColor.
			renderer.material.SetColor("_TintColor" , clr) ;
			cachopt = 0 ;

			// Set gravity 
			rigidbody.useGravity = true ;
		
			// Disable this script
			( ( OnObject ) GetComponent ( typeof ( OnObject ) ) ).enabled = false ;
		}
	}

	// Contact a Player
	public virtual void OnTriggerStay (Collider other) {		
		// collid is cleared by the timer in Update, so it stays true only while this message keeps
		// arriving.
		collid = true ;
	}

}
