/*
 * Drives a side-scrolling hero. Main looks up the HUD textures and scene objects, sets starting
 * alphas, and reads jump, acceleration and weight values from PlayerPrefs; it must run before
 * Start, which sizes those textures, and before Update, which uses them. Each frame Update counts
 * down the boost timer, checks distance to the finish, eases the camera toward the hero, and
 * either parks the hero at the start point or walks, jumps and turns it. Once the finish is
 * reached, HandleLevelEnd runs every frame to fade in the win screen and handle its two buttons.
 */
using UnityEngine;

[System.Serializable]
public class HeroController : MonoBehaviour {
	
	public bool run;
	public bool jump;
	public bool accel;
	private GUITexture bp,win,nl,mm;
	private GameObject spoint, s2;
	private float camX, camY, objX, objY, t;
	/// <summary>
	/// rotate is 0 when the hero faces +x and 1 when it faces -x; the turn code flips it with
	/// 1-rotate.
	/// </summary>
	private int tgui, rotate;
	public GameObject Shadow;
	private GameObject finish;
	public int end;
	/// <summary>
	/// acc falls by 0.4 per second; above 1 it raises the walk speed cap, and a new boost is
	/// allowed only once it drops below -1.
	/// </summary>
	private float acc;
	private GUITexture b_accel;
	public float JumpHeight, JumpDistance, accl, Weight;
	
	public virtual void Start () {
		// Each button is Screen.width/2.4 wide and a quarter of that high: at 1200 pixels wide,
		// that is 500 by 125.
		nl.pixelInset = new Rect(0,0,Screen.width/2.4f,Screen.width/2.4f/4);
		mm.pixelInset = new Rect(0,0,Screen.width/2.4f,Screen.width/2.4f/4);
		win.pixelInset = new Rect(-Screen.height/1.82f,-(Screen.height*0.7f)/1.6f,Screen.height,Screen.height*0.9f);
		bp.pixelInset = new Rect(0,0,Screen.width,Screen.height);
	}
	
	// Update is called once per frame
	public virtual void Update () {
	bool fu = true;
	// With accl = 1, a boost sets acc to 2.3, boosts for (2.3-1)/0.4 = 3.25 s, then needs another
	// 5 s to drop below -1 before the next one.
	acc -= 0.4f*Time.deltaTime;
		if (accel == fu && acc < -1) {
			s2.audio.Play();
			accel = false;
			acc = 2.3f*accl;
		}
		// The boost button stays dimmed while acc is at or above -1.
		if (acc > -1){
			Color b_colo_r = b_accel.color;
			b_colo_r.a = 0.1f;
			b_accel.color = b_colo_r;
		}
		tgui = ((GameHud)Camera.mainCamera.GetComponent(typeof(GameHud))).ControlState;
		float dist = Vector3.Distance(transform.position,finish.transform.position);
		// end is set here and nothing shown clears it, so the end sequence repeats every frame
		// from now on.
		if (dist < 2) end = 1;
		if (end == 1) HandleLevelEnd();
		if (run) {
			if (this.rigidbody.isKinematic)
				this.rigidbody.isKinematic = false;
			camX = Camera.mainCamera.transform.position.x;
			camY = Camera.mainCamera.transform.position.y;
			objX = transform.position.x;
			objY = transform.position.y+1;
			if (camY < objY) {
				Vector3 _cam_pos = Camera.mainCamera.transform.position;
				// Moving 3*deltaTime of the gap eases the camera toward a point one unit above the
				// hero: a 2-unit gap at deltaTime 0.02 closes by 0.12.
				_cam_pos.y = Camera.mainCamera.transform.position.y+(objY-camY)*Time.deltaTime*3;
				Camera.mainCamera.transform.position = _cam_pos;
			}else{
				Vector3 _cam_pos = Camera.mainCamera.transform.position;
				_cam_pos.y = Camera.mainCamera.transform.position.y-(camY-objY)*Time.deltaTime*3;
				Camera.mainCamera.transform.position = _cam_pos;
			}
			if (camX < objX) {
				Vector3 _cam_pos = Camera.mainCamera.transform.position;
				_cam_pos.x = Camera.mainCamera.transform.position.x+(objX-camX)*Time.deltaTime*3;
				Camera.mainCamera.transform.position = _cam_pos;
			}else{
				Vector3 _cam_pos = Camera.mainCamera.transform.position;
				_cam_pos.x = Camera.mainCamera.transform.position.x-(camX-objX)*Time.deltaTime*3;
				Camera.mainCamera.transform.position = _cam_pos;
			}
		}else{
			animation.Play("idle",PlayMode.StopAll);
			// While not running, the hero is held at the start point with a kinematic body so
			// physics can't move it.
			transform.position = spoint.transform.position;
			if (!this.rigidbody.isKinematic)
				this.rigidbody.isKinematic = true;
		}
		if (jump == true && t < 0.7f) {
				// t is 0 only on the jump's first frame, so the impulses fire once; after 0.7 s
				// the run branch clears jump and resets t.
				if (t == 0) {
				animation.Play("jump",PlayMode.StopAll);
					if (rotate < 1)
					this.rigidbody.AddForce(Vector3.right*8*JumpDistance, ForceMode.Impulse);
					else
					this.rigidbody.AddForce(Vector3.right*-7*JumpDistance, ForceMode.Impulse);
					this.rigidbody.AddForce(Vector3.up*15.5f*JumpHeight, ForceMode.Impulse);
				}
				t+=Time.deltaTime;
		}else if (run == true) {
			jump = false;
			t = 0;
			if (acc > 1) {
				// Walking force is applied only when vertical speed is within (-1, 1), and upward
				// drift is zeroed first so the hero doesn't climb.
				if (this.rigidbody.velocity.y < 1 && this.rigidbody.velocity.y > -1){
					if (this.rigidbody.velocity.y > 0) {
					Vector3 _vel = this.rigidbody.velocity;
					_vel.y = 0;
					this.rigidbody.velocity = _vel;
					}
					if (this.rigidbody.velocity.y < 0.2f){
						animation.Play("walk",PlayMode.StopAll);
					if (rotate > 0) {
						Vector3 _vel = this.rigidbody.velocity;
						_vel.x -= 55*Time.deltaTime;
						this.rigidbody.velocity = _vel;
					} else {
						Vector3 _vel = this.rigidbody.velocity;
						_vel.x += 55*Time.deltaTime;
						this.rigidbody.velocity = _vel;
					}
					// Under boost the cap is 2*acc, shrinking from 4.6 at acc = 2.3 to 2 at acc =
					// 1, after which the fixed 1.5 cap applies.
					if (this.rigidbody.velocity.x > 2*acc) {
						Vector3 _vel = this.rigidbody.velocity;
						_vel.x = 2*acc;
						this.rigidbody.velocity = _vel;
					}
					if (this.rigidbody.velocity.x < -2*acc) {
						Vector3 _vel = this.rigidbody.velocity;
						_vel.x = -2*acc;
						this.rigidbody.velocity = _vel;
					}
					}
				}
			}else{
				if (this.rigidbody.velocity.y < 1 && this.rigidbody.velocity.y > -1)
				{
					if (this.rigidbody.velocity.y > 0) {
					Vector3 _vel = this.rigidbody.velocity;
					_vel.y = 0;
					this.rigidbody.velocity = _vel;
					}
				if (this.rigidbody.velocity.y < 0.09f)
				{	
					animation.Play("walk",PlayMode.StopAll);
				if (rotate > 0) {
				Vector3 _vel = this.rigidbody.velocity;
				_vel.x -= 55*Time.deltaTime;
				this.rigidbody.velocity = _vel;
				} else {
				Vector3 _vel = this.rigidbody.velocity;
				_vel.x += 55*Time.deltaTime;
				this.rigidbody.velocity = _vel;
				}
				if (this.rigidbody.velocity.x > 1.5f) {
				Vector3 _vel = this.rigidbody.velocity;
				_vel.x = 1.5f;
				this.rigidbody.velocity = _vel;
				}
				if (this.rigidbody.velocity.x < -1.5f) {
				Vector3 _vel = this.rigidbody.velocity;
				_vel.x = -1.5f;
				this.rigidbody.velocity = _vel;
				}
				}
				}
			}
		}
		if (tgui == 2 && Input.GetMouseButtonDown(0) && run == true) {
			rotate = 1-rotate;
			// The shadow is unparented during the 180-degree turn so it doesn't rotate with the
			// hero, then reattached.
			Shadow.transform.parent = null;
			tgui = 0;
			Vector3 _angles = this.transform.localEulerAngles;
			_angles.y += 180;
			this.transform.localEulerAngles = _angles;
			Shadow.transform.parent = this.transform;
		}
	}
	
	public virtual void HandleLevelEnd() {
	
		// bp alpha is 0 only on the first end frame (Main sets it), so the HUD, zoom and control
		// components are disabled once.
		if (bp.color.a == 0) {
			((GameHud)Camera.mainCamera.GetComponent(typeof(GameHud))).enabled = false;
			((CameraZoom)Camera.mainCamera.GetComponent(typeof(CameraZoom))).enabled = false;
			((control)Camera.mainCamera.GetComponent(typeof(control))).enabled = false;
		}
		Color _colo_r = bp.color;
		_colo_r.a += 0.5f*Time.deltaTime;
		bp.color = _colo_r;
		// bp fades at 0.5 per second, so win starts fading after about 0.86 s and the buttons
		// appear about 0.9 s later.
		if (bp.color.a > 0.43f) {
			Color _colo_r2 = win.color;
			_colo_r2.a += 0.5f*Time.deltaTime;
			win.color = _colo_r2;
		}
		if (win.color.a > 0.45f) {
		Color _colo_r3 = nl.color;
		Color _colo_r33 = mm.color;
		_colo_r3.a = 1;
		nl.color = _colo_r3;
		_colo_r33.a = 1;
		mm.color = _colo_r33;
			if (Input.GetMouseButton(0)) {
				if(nl.HitTest(Input.mousePosition)) {
				Color _colo_r4 = nl.color;
				_colo_r4.a = 0.4f;
				nl.color = _colo_r4;
				Application.LoadLevel(Application.loadedLevel+1);
				}
				if(mm.HitTest(Input.mousePosition)) {
				Color _colo_r5 = mm.color;
				_colo_r5.a = 0.4f;
				mm.color = _colo_r5;
				Application.LoadLevel("levels");
				}
			}
		} // win
		// Saved progress only ever rises to the next level index; replaying an earlier level never
		// lowers it.
		if (PlayerPrefs.GetInt("level") < Application.loadedLevel+1)
			PlayerPrefs.SetInt("level", Application.loadedLevel+1);
	}
	public virtual void Main () {
		bp = GameObject.Find("bp").guiTexture;
		Color _colo_r = bp.color;
		_colo_r.a = 0;
		bp.color = _colo_r;
		win = GameObject.Find("win").guiTexture;
		Color _colo_r2 = win.color;
		_colo_r2.a = 0;
		win.color = _colo_r2;
		nl = GameObject.Find("next_level").guiTexture;
		mm = GameObject.Find("main_menu").guiTexture;
		spoint = GameObject.Find("startpoint");
		s2 = GameObject.Find("s2");
		finish = GameObject.Find("finish");
		// Starting at -1 lets the first Update drop acc below -1, so a boost is available
		// immediately.
		acc = -1;
		b_accel = GameObject.Find("b_accel").guiTexture;
		// PlayerPrefs.GetFloat returns 0 for a missing key, which would give a jump with no height
		// or distance.
		JumpHeight = PlayerPrefs.GetFloat("jump_h");
		JumpDistance = PlayerPrefs.GetFloat("jump_d");
		accl = PlayerPrefs.GetFloat("accel");
		Weight = PlayerPrefs.GetFloat("weight");
	}
}
