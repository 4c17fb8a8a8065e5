/*
 * Drives the in-game touch HUD: each GUI pass it reads the held mouse/touch, hit-tests a set of
 * GUITexture buttons, highlights the one pressed, and turns the press into effects on other
 * components. Those effects are rotating the object picked by control, moving the main camera
 * along z, and setting run, jump and accel flags on the hero's HeroController. ControlState,
 * ControlSubState and ControlLock are shared with other scripts; TutorialHelp writes ControlLock
 * to freeze the buttons. A pause flag opens an overlay that fades in and offers return, restart,
 * main-menu and quit buttons. Main fills every reference by scene-object name, and Start and OnGUI
 * dereference those references, so Main must have run first.
 */
using UnityEngine;

[System.Serializable]
public class GameHud : MonoBehaviour
{
	/// <summary>
	/// Button textures, found by name in Main; no other shown code assigns them, so they stay null
	/// until Main runs.
	/// </summary>
	GUITexture b_ok;
	GUITexture b_jump;
	GUITexture b_accel;
	GUITexture b_rr;
	GUITexture b_rl;
	GUITexture bpx;
	GUITexture b_zoom1;
	GUITexture b_zoom2;
	GUITexture b_start;
	GUITexture b_stop;
	GUITexture b_opt;
	GameObject opt_menu;
	GUITexture exits;
	GUITexture retur;
	GUITexture main_menus;
	GUITexture restart;
	/// <summary>
	/// Set to 1 by the pause button and back to 0 by the return button; while it is 1 the overlay
	/// block at the end of OnGUI runs on every call.
	/// </summary>
	int pause;
	GameObject s1;
	GameObject s4;
	public GameObject heros;
	
	public bool collid;
	/// <summary>
	/// ControlState is 2 while a touch hits no button and 1 once a button handled it;
	/// ControlSubState 0 lets buttons react, 1 or 5 blocks them until the touch is released.
	/// </summary>
	public int ControlState;
	public int ControlSubState;
	/// <summary>
	/// Any nonzero value sends OnGUI to the idle branch, so no button reacts, however the screen is
	/// touched.
	/// </summary>
	public int ControlLock;
	
	
	void Start () {
		//Скейлинг кнопок
			b_rr.pixelInset = new Rect(-Screen.height/6.4f, Screen.height/4.923f, Screen.height/6.4f, Screen.height/6.4f);
			b_rl.pixelInset = new Rect(-Screen.height/4.923f-Screen.height/6.4f, 0, Screen.height/6.4f, Screen.height/6.4f);
			b_ok.pixelInset = new Rect(-Screen.height/4.923f, 0, Screen.height/4.923f, Screen.height/4.923f);
			b_jump.pixelInset = new Rect(-Screen.height/4.923f, 0, Screen.height/4.923f, Screen.height/4.923f);
			b_accel.pixelInset = new Rect(-(Screen.height/5)*2, 0, Screen.height/6, Screen.height/6);
			b_zoom1.pixelInset = new Rect(0, 0, Screen.height/6.4f, Screen.height/6.4f);
			b_zoom2.pixelInset = new Rect(0, 0, Screen.height/6.4f, Screen.height/6.4f);
			b_start.pixelInset = new Rect(0, 0, Screen.height/6, Screen.height/6);
			b_stop.pixelInset = new Rect(0, 0, Screen.height/6, Screen.height/6);
			b_opt.pixelInset = new Rect(Screen.height/-6, 0, Screen.height/6, Screen.height/6);
			bpx.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
			// Pause-menu buttons scale with width at a 4:1 aspect; a 1280-pixel-wide screen gives
			// about 533 by 133 px.
			restart.pixelInset = new Rect(0, 0, Screen.width/2.4f, Screen.width/2.4f/4);
			retur.pixelInset = new Rect(0, 0, Screen.width/2.4f, Screen.width/2.4f/4);
			main_menus.pixelInset = new Rect(0, 0, Screen.width/2.4f, Screen.width/2.4f/4);
			exits.pixelInset = new Rect(0, 0, Screen.width/2.4f, Screen.width/2.4f/4);
	}
	
	void OnGUI () {
		// Mouse button 0 stands for a touch here; the press is sampled on every OnGUI call rather
		// than on click events.
		if(Input.GetMouseButton(0) && ControlLock == 0){ //Управление касанием
			
		
		if(collid == true){
			float nalfa;
			nalfa = 0.1f;
			Color col;
			col = b_ok.color;
			col.a = nalfa;
			b_ok.color = col;
		}
		else{
			float nalfa;
			Color col;
			nalfa = 0.35f;
			col = b_ok.color;
			col.a = nalfa;
			b_ok.color = col;
		}
		
		// Buttons only react when the sub-state is 0. Rotate and zoom reset it to 0 so holding
		// keeps acting; start, stop, pause, jump and accel set it to 1, so they fire once and wait
		// until release resets it in the idle branch.
		if(ControlSubState == 0){
		ControlState = 2;
		ControlSubState = 1;
		// Touching the rotate-mode button does nothing while collid is true; otherwise it sets
		// cach on control to 9.
		if(b_ok.HitTest(Input.mousePosition) && collid != true){//Включение режима поворота
		float nalfa;
		Color col;
		nalfa = 0.45f;
		col = b_ok.color;
		col.a = nalfa;
		b_ok.color = col;
		
		GetComponent<control>().cach=9;
		
		ControlState = 1;
		
		
		}
		
		if(b_rr.HitTest(Input.mousePosition)){//Кнопка вращения по часовой стрелке
		float nalfa;
		Color col;
		nalfa = 0.45f;
		col = b_rr.color;
		col.a = nalfa;
		b_rr.color = col;

			// Rotation is 40 degrees per second, scaled by frame time, and turns only an object
			// that control has picked.
			if(GetComponent<control>().cachobj != null){
			float zed = GetComponent<control>().cachobj.transform.localEulerAngles.z;
			// OnGUI runs several times per frame (layout and repaint events), so the change is
			// applied only on Repaint to make it once per frame; at 60 fps that is about 0.67
			// degrees.
			if(Event.current.type == EventType.Repaint) zed = zed -Time.deltaTime*40;
			Vector3 vec = GetComponent<control>().cachobj.transform.localEulerAngles;
			vec.z = zed;
			GetComponent<control>().cachobj.transform.localEulerAngles = vec;
			}
		
		ControlState = 1;
		ControlSubState = 0;
		}
		
		if(b_rl.HitTest(Input.mousePosition)){//Кнопка вращения против часовой стрелки
		float nalfa;
		Color col;
		nalfa = 0.45f;
		col = b_rl.color;
		col.a = nalfa;
		b_rl.color = col;

			if(GetComponent<control>().cachobj != null){
			float zed = GetComponent<control>().cachobj.transform.localEulerAngles.z;
			// Same as the clockwise button with the sign flipped.
			if(Event.current.type == EventType.Repaint) zed = zed + Time.deltaTime*40;
			Vector3 vec = GetComponent<control>().cachobj.transform.localEulerAngles;
			vec.z = zed;
			GetComponent<control>().cachobj.transform.localEulerAngles = vec;
			}
		
		ControlState = 1;
		ControlSubState = 0;
		}
		
		if(b_zoom1.HitTest(Input.mousePosition)){//Отдалить камеру
		float nalfa;
		Color col;
		nalfa = 0.45f;
		col = b_zoom1.color;
		col.a = nalfa;
		b_zoom1.color = col;
		
	// The zoom value and the camera's z position are kept equal, moving 3 units per second while
	// held; at 60 fps that is 0.05 per frame.
	float zed = Camera.mainCamera.GetComponent<CameraZoom>().zoom;
	if(Event.current.type == EventType.Repaint) zed = zed - Time.deltaTime*3;
	Camera.mainCamera.GetComponent<CameraZoom>().zoom = zed;
	Vector3 vec = Camera.mainCamera.transform.position;
			vec.z = zed;
	Camera.mainCamera.transform.position = vec;
		
		ControlState = 1;
		ControlSubState = 0;
		}
		
		if(b_zoom2.HitTest(Input.mousePosition)){//Приблизить камеру
		float nalfa;
		Color col;
		nalfa = 0.45f;
		col = b_zoom2.color;
		col.a = nalfa;
		b_zoom2.color = col;
		
	float zed = Camera.mainCamera.GetComponent<CameraZoom>().zoom;
	if(Event.current.type == EventType.Repaint) zed = zed+Time.deltaTime*3;
	Camera.mainCamera.GetComponent<CameraZoom>().zoom = zed;
	Vector3 vec = Camera.mainCamera.transform.position;
			vec.z = zed;
	Camera.mainCamera.transform.position = vec;
		
		ControlState = 1;
		ControlSubState = 0;
		}
		
		// Sets run and plays the s1 sound; because the sub-state becomes 1, holding the button
		// plays it once, not every call.
		if(b_start.HitTest(Input.mousePosition)){//Включить режим движения
		float nalfa;
		Color col;
		nalfa = 0.45f;
		col = b_start.color;
		col.a = nalfa;
		b_start.color = col;
		
		s1.audio.Play();
		heros.GetComponent<HeroController>().run = true;
		
		ControlState = 1;
		ControlSubState = 1;
		}
		
		if(b_stop.HitTest(Input.mousePosition)){//Включить режим покоя
		float nalfa;
		Color col;
		nalfa = 0.45f;
		col = b_stop.color;
		col.a = nalfa;
		b_stop.color = col;
		
		heros.GetComponent<HeroController>().run = false;
		
		ControlState = 1;
		ControlSubState = 1;
		}
		// Zeroes the backdrop alpha so the overlay fades in from fully transparent.
		if(b_opt.HitTest(Input.mousePosition)){//Пауза
		
			float nalfa;
			Color col;
			nalfa = 0.45f;
			col = b_opt.color;
			col.a = nalfa;
			b_opt.color = col;
			
			int nalfa2 = 0;
			Color col2 = bpx.color;
			col2.a = nalfa2;
			bpx.color = col2;
			
			pause = 1;
			
			ControlState = 1;
		ControlSubState = 1;
		}
		if(b_jump.HitTest(Input.mousePosition)){//Прыжок
		float nalfa;
		Color col;
		nalfa = 0.45f;
		col = b_jump.color;
		col.a = nalfa;
		b_jump.color = col;
		// Jump is allowed only while vertical speed is between -1 and 1, so it can't start again
		// while rising or falling fast.
		if(heros.rigidbody.velocity.y < 1 && heros.rigidbody.velocity.y > -1){
			s4.audio.Play();
			heros.GetComponent<HeroController>().jump = true;
		}
		
		ControlState = 1;
		ControlSubState = 1;
		}
		if(b_accel.HitTest(Input.mousePosition)){//Ускорение
		float nalfa;
		Color col;
		nalfa = 0.45f;
		col = b_accel.color;
		col.a = nalfa;
		b_accel.color = col;
		// A wider band than jump: acceleration is allowed while vertical speed is between -3 and
		// 3.
		if(heros.rigidbody.velocity.y < 3 && heros.rigidbody.velocity.y > -3)
		heros.GetComponent<HeroController>().accel = true;
		
		ControlState = 1;
		ControlSubState = 1;
		}
		}
		
		
		
		}
		else{
			// With no touch, or with ControlLock set, both states return to 0, which re-arms the
			// one-shot buttons, and every button fades back to its resting alpha.
			ControlState = 0;
			ControlSubState = 0;
			//Сделать кнопки прозрачными
			
			float nalfa;
			Color col;
			if(collid == true){
			nalfa = 0.1f;
			col = b_ok.color;
			col.a = nalfa;
			b_ok.color = col;
			}
			else{
			nalfa = 0.35f;
			col = b_ok.color;
			col.a = nalfa;
			b_ok.color = col;
			}
			nalfa = 0.3f;
			col = b_rr.color;
			col.a = nalfa;
			b_rr.color = col;
			
			nalfa = 0.3f;
			col = b_rl.color;
			col.a = nalfa;
			b_rl.color = col;
			
			nalfa = 0.3f;
			col = b_zoom1.color;
			col.a = nalfa;
			b_zoom1.color = col;
			
			nalfa = 0.3f;
			col = b_zoom2.color;
			col.a = nalfa;
			b_zoom2.color = col;
			
			nalfa = 0.35f;
			col = b_jump.color;
			col.a = nalfa;
			b_jump.color = col;
			
			nalfa = 0.35f;
			col = b_accel.color;
			col.a = nalfa;
			b_accel.color = col;
			
			nalfa = 0.3f;
			col = b_start.color;
			col.a = nalfa;
			b_start.color = col;
			
			nalfa = 0.3f;
			col = b_stop.color;
			col.a = nalfa;
			b_stop.color = col;
			
			nalfa = 0.3f;
			col = b_opt.color;
			col.a = nalfa;
			b_opt.color = col;
		}
		
		
		
		// Sub-state 5 keeps the HUD buttons inert for as long as the pause lasts; the idle branch
		// resets it to 0 earlier in the same call, so it is set again here on every call.
		if(pause == 1){//Пауза
		
		//Вывод дополнительных кнопок
		ControlSubState = 5;
		int nalfa = 0;
		Vector3 vec = opt_menu.transform.position;
		vec.x = nalfa;
		opt_menu.transform.position = vec;
		
		//Наплыв прозрачности
		float opakov = bpx.color.a;
		// Backdrop alpha rises by 0.5 per second; starting from 0 it passes 0.42 after about 0.84
		// s.
		if(Event.current.type == EventType.Repaint) opakov = opakov + 0.5f * Time.deltaTime;
		Color col2 = bpx.color;
		col2.a = opakov;
		bpx.color = col2;
		
		// Once past 0.42 the alpha is pinned at 0.43 and the four menu buttons become fully
		// opaque; before that they stay invisible.
		if(bpx.color.a > 0.42f){
		float nalfa2 = 0.43f;
		Color col = bpx.color;
		col.a = nalfa2;
		bpx.color = col;
		
		nalfa2 = 1;
		col = restart.color;
		col.a = nalfa2;
		restart.color = col;
		
		nalfa2 = 1;
		col = retur.color;
		col.a = nalfa2;
		retur.color = col;
		
		nalfa2 = 1;
		col = main_menus.color;
		col.a = nalfa2;
		main_menus.color = col;
		
		nalfa2 = 1;
		col = exits.color;
		col.a = nalfa2;
		exits.color = col;
		}
		else{
			int nalfa2 = 0;
			Color col = restart.color;
			col.a = nalfa2;
			restart.color = col;
		
			nalfa2 = 0;
			col = retur.color;
			col.a = nalfa2;
			retur.color = col;
		
			nalfa2 = 0;
			col = main_menus.color;
			col.a = nalfa2;
			main_menus.color = col;
		
			nalfa2 = 0;
			col = exits.color;
			col.a = nalfa2;
			exits.color = col;
		}
		
		//Клики по кнопкам паузы
		if(Input.GetMouseButton(0)){
			// Moving opt_menu back to x = 1 undoes the x = 0 set at the start of this block, and
			// clearing pause stops that block from running.
			if(retur.HitTest(Input.mousePosition)){//Вернуться в игру
			GetComponent<AudioSource>().Play();
			nalfa = 1;
			vec = opt_menu.transform.position;
			vec.x = nalfa;
			opt_menu.transform.position = vec;
			float nalfa2 = 0.33f;
			Color col = retur.color;
			col.a = nalfa2;
			retur.color = col;
			
			pause = 0;
			}
			if(exits.HitTest(Input.mousePosition)){//Выход
			GetComponent<AudioSource>().Play();
			
			float nalfa2 = 0.33f;
			Color col = exits.color;
			col.a = nalfa2;
			exits.color = col;
			
			Application.Quit();
			}
			// Loads the scene named "levels"; the loaded-level index is used below to reload the
			// current scene.
			if(main_menus.HitTest(Input.mousePosition)){//Вернуться в меню
			GetComponent<AudioSource>().Play();
			Application.LoadLevel("levels");
			float nalfa2 = 0.33f;
			Color col = main_menus.color;
			col.a = nalfa2;
			main_menus.color = col;
			}
			if(restart.HitTest(Input.mousePosition)){//Переиграть
			GetComponent<AudioSource>().Play();
			Application.LoadLevel(Application.loadedLevel);
			float nalfa2 = 0.33f;
			Color col = restart.color;
			col.a = nalfa2;
			restart.color = col;
			}
		}
		
			
		}
		
	}
	
	
	/// <summary>
	/// Looks up each object by exact scene name; a missing name leaves the field null. "return" is
	/// the scene name of the retur button.
	/// </summary>
	void Main () {
		//Получение объектов меню
		b_ok = GameObject.Find("b_ok").guiTexture;
		b_jump = GameObject.Find("b_jump").guiTexture;
		b_accel = GameObject.Find("b_accel").guiTexture;
		b_rr = GameObject.Find("b_rr").guiTexture;
		b_rl = GameObject.Find("b_rl").guiTexture;
		bpx = GameObject.Find("bpx").guiTexture;
		b_zoom1 = GameObject.Find("b_zoom1").guiTexture;
		b_zoom2 = GameObject.Find("b_zoom2").guiTexture;
		b_start = GameObject.Find("b_start").guiTexture;
		b_stop = GameObject.Find("b_stop").guiTexture;
		b_opt = GameObject.Find("b_opt").guiTexture;
		opt_menu = GameObject.Find("opt_menu");
		exits = GameObject.Find("exits").guiTexture;
		retur = GameObject.Find("return").guiTexture;
		main_menus = GameObject.Find("main_menus").guiTexture;
		restart = GameObject.Find("restart").guiTexture;
		s1 = GameObject.Find("s1");
		s4 = GameObject.Find("s4");
		heros = GameObject.Find("hero");
		}
}
