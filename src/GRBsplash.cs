using UnityEngine;

[System.Serializable]
public class GRBsplash : MonoBehaviour {

	public GUITexture SplashTexture;
	public float timer;
	
	public virtual void Start ()
	{
		// Set full screen. GUITexture
		SplashTexture.pixelInset = new Rect( 0, 0, Screen.width, Screen.height ) ;
	}

	public virtual void Update ()
	{
		// Time until the splash fades
		if( timer <= 0 ) {
			// Slowly fade out
			Color color = SplashTexture.color;
			// Alpha drops by 0.5 per second, so a fully opaque splash takes two seconds to fade
			// after the four-second hold.
			color.a = SplashTexture.color.a - Time.deltaTime * 0.5f ;
			SplashTexture.color = color;
			// Fully faded: go to the menu
			if( SplashTexture.color.a < 0 ) Application.LoadLevel("menu") ;
		} else {
			// The countdown runs only while positive; once at or below zero the fade branch takes
			// over for good.
			timer = timer - Time.deltaTime;	
		}	
	}

	/// <summary>
	/// Start reads SplashTexture, so this lookup has to run before Start or the inset is set on an
	/// unassigned texture.
	/// </summary>
	public virtual void Main() {
		// Choose start splash
		SplashTexture = GameObject.Find("splashSOLLAREX").guiTexture ;
		// duration of the first splash in seconds
		timer = 4;
	}

}
