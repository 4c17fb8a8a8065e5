//Обучение
using UnityEngine;

[System.Serializable]
public class TutorialHelp : MonoBehaviour
{
	/// <summary>
	/// Help panels and close button, found by name in Main.
	/// </summary>
	GUITexture close;
	GUITexture h1;
	GUITexture h2;
	GUITexture h3;
	GUITexture h4;
	
	public GameObject Destr;
	GameObject sp;
	GameObject point2;
	GameObject point3;
	GameObject point4;
	/// <summary>
	/// Index of the next waypoint to watch, 2 to 4; it becomes 5 after the last one, which stops
	/// the checks.
	/// </summary>
	int nxt;
	public int step;
	
	int cl;
	
	void Start () {
		Camera.mainCamera.audio.Play();
		// Panels are 4:3, with width 1.333 × height, and a negative x of half that width centres
		// them on their anchor.
		close.pixelInset = new Rect(0, 0, Screen.height/6.4f*4, Screen.height/6.4f);
		h1.pixelInset = new Rect(Screen.height*1.333f/-2, 0, Screen.height*1.333f, Screen.height);
		h2.pixelInset = new Rect(Screen.height*1.333f/-2, 0, Screen.height*1.333f, Screen.height);
		h3.pixelInset = new Rect(Screen.height*1.333f/-2, 0, Screen.height*1.333f, Screen.height);
		h4.pixelInset = new Rect(Screen.height*1.333f/-2, 0, Screen.height*1.333f, Screen.height);
		}
		
	void Update () {
		// Only the panel matching step is shown at alpha 0.5; step 0 hides all four panels.
		if(step == 1){
		float nalfa;
		Color col;
		nalfa = 0.5f;
		col = h1.color;
		col.a = nalfa;
		h1.color = col;
		}
		else{
		int nalfa;
		Color col;
		nalfa = 0;
		col = h1.color;
		col.a = nalfa;
		h1.color = col;
		}
		
		if(step == 2){
		float nalfa;
		Color col;
		nalfa = 0.5f;
		col = h2.color;
		col.a = nalfa;
		h2.color = col;
		}
		else{
		int nalfa;
		Color col;
		nalfa = 0;
		col = h2.color;
		col.a = nalfa;
		h2.color = col;
		}
		
		if(step == 3){
		float nalfa;
		Color col;
		nalfa = 0.5f;
		col = h3.color;
		col.a = nalfa;
		h3.color = col;
		}
		else{
		int nalfa;
		Color col;
		nalfa = 0;
		col = h3.color;
		col.a = nalfa;
		h3.color = col;
		}
		
		if(step == 4){
		float nalfa;
		Color col;
		nalfa = 0.5f;
		col = h4.color;
		col.a = nalfa;
		h4.color = col;
		}
		else{
		int nalfa;
		Color col;
		nalfa = 0;
		col = h4.color;
		col.a = nalfa;
		h4.color = col;
		}
		
		// The close button is visible while any panel is shown.
		if(step == 1 || step == 2 || step == 3 ||step == 4){
		int nalfa = 1;
		Color col = close.color;
		col.a = nalfa;
		close.color = col;
		
		
		// Closing needs a press on close followed by a release: pressing sets cl, and the release
		// branch clears step and unlocks the GameHud on the main camera.
		if(Input.GetMouseButton(0)){
		if(close.HitTest(Input.mousePosition)){
		cl = 1;
		float nalfa2 = 0.35f;
		Color col2 = close.color;
		col2.a = nalfa2;
		close.color = col2;
		}
		}
		else if(cl == 1){
		step = 0;
		Camera.mainCamera.GetComponent<GameHud>().ControlState = 0; //Разблокировка игрового интерфейса
		Camera.mainCamera.GetComponent<GameHud>().ControlLock = 0;
		cl = 0;
		}
		}
		else{
		int nalfa = 0;
		Color col = close.color;
		col.a = nalfa;
		close.color = col;
		}
		//Продвижение по обучению
		if((nxt == 2)&&(Vector3.Distance(transform.position, point2.transform.position)<2)){
			Camera.mainCamera.audio.Play();
			step = 2;
			sp.transform.position = point2.transform.position;
			Camera.mainCamera.GetComponent<GameHud>().ControlState = 5; //Кнопки не действуют
			Camera.mainCamera.GetComponent<GameHud>().ControlLock = 5;
			GetComponent<HeroController>().run = false;
			nxt = 3;
		}
		if((nxt == 3)&&(Vector3.Distance(transform.position, point3.transform.position)<2)){
			Camera.mainCamera.audio.Play();
			step = 3;
			sp.transform.position = point3.transform.position;
			Camera.mainCamera.GetComponent<GameHud>().ControlState = 5;
			Camera.mainCamera.GetComponent<GameHud>().ControlLock = 5;
			GetComponent<HeroController>().run = false;
			nxt = 4;
		}
		if((nxt == 4)&&(Vector3.Distance(transform.position, point4.transform.position)<2)){
			Camera.mainCamera.audio.Play();
			step = 4;
			sp.transform.position = point4.transform.position;
			Camera.mainCamera.GetComponent<GameHud>().ControlState = 5;
			Camera.mainCamera.GetComponent<GameHud>().ControlLock = 5;
			GetComponent<HeroController>().run = false;
			
			// At the last waypoint the Destr object is also moved to y = 1000.
			int nalfa = 1000;
			Vector3 vec = Destr.transform.position;
			vec.y = nalfa;
			Destr.transform.position = vec;
			
			nxt = 5;
		}
		}
		
		/// <summary>
		/// Fills the references by name and starts the tutorial on panel 1, watching point2 next.
		/// </summary>
		void Main () {
		//Получение объектов
		close = GameObject.Find("close").guiTexture;
		h1 = GameObject.Find("h1").guiTexture;
		h2 = GameObject.Find("h2").guiTexture;
		h3 = GameObject.Find("h3").guiTexture;
		h4 = GameObject.Find("h4").guiTexture;
		sp = GameObject.Find("startpoint");
		point2 = GameObject.Find("point2");
		point3 = GameObject.Find("point3");
		point4 = GameObject.Find("point4");
		nxt = 2;
		step = 1;
		
		
		}
	
}
