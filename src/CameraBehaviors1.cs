/*
 * Drives a top-down camera from mouse and touch input: one-finger drag pans, two-finger pinch
 * raises or lowers it, a tap in the bottom-left minimap jumps it, a press aims a "target" marker
 * along a ray, and the `c` selector flies it to preset poses. Start fills the pose tables
 * `r1`/`r2`. OnGUI then runs every step: aiming and minimap, then free movement through
 * UpdateInput and UpdatePosition, then the preset animation in CameraMovement, which reads timing
 * from the shared `UI` object. The `close`, `map` and `shoot` flags let one mode at a time move
 * the camera.
 */
using UnityEngine;
using System.Linq;

public class CameraBehaviors1 : MonoBehaviour {
	public float BoundTop;
	public float BoundBottom;
	public float BoundLeft;
	public float BoundRight;
	public float BoundYTop;
	public float BoundYBottom;

	public float maxSpeed = 2f;
	public float breakSpeed = .1f;

	private bool InvertX;
	private bool InvertZ;
	
	/// <summary>
	/// Target speeds set by input; the `speed` fields below ease toward them each call.
	/// </summary>
	private float dest_speedX;
	private float dest_speedZ;
	private float dest_speedY;
	
	private float speedX;
	private float speedZ;
	private float speedY;
	
	private bool drag;
	private bool zoom;
	private Vector3 initialTouchPosition;
	private Vector3 initialCameraPosition;
	private Vector3 initialTouch0Position;
	private Vector3 initialTouch1Position;
	private Vector3 initialMidPointScreen;
	private float initialOrthographicSize;

	/// <summary>
	/// Preset positions (`r1`) and Euler angles (`r2`), paired by index; index 0 is the home pose.
	/// </summary>
	public Vector3[] r1;
	public Vector3[] r2;
	public cam c;
	public enum cam { no, center, price, proiz1, mark, nir, invest, storage, pers, indus, c1, c2, c3, c4, c5, c6, c7 }
	public Vector3 prev_pos;
	public Vector3 prev_euler;
	
	Rect rect;
	string msg;
	/// <summary>
	/// True while a preset view holds the camera, which blocks free movement and the lower height
	/// bound.
	/// </summary>
	public bool close;
	public bool map;
	public bool shoot;
	Ray ray;
	int i;
	UI ui;
	float tm;
	bool ui_loaded;

	void Start () {
		mtest.TakeCamBeh (this);
		r1 = new Vector3[30];
		r2 = new Vector3[30];
		// The home pose is fixed here; the scene's "camz" objects fill slots from 1 on, sorted by
		// name, so their names decide which preset index each one gets.
		r1[0] = new Vector3(258,29,236);
		r2[0] = new Vector3(40,180,0);
		int h = 1;		
		foreach (GameObject g in GameObject.FindGameObjectsWithTag("camz").OrderBy(go=>go.name).ToArray()) {
			r1[h] = g.transform.position;
			r2[h] = g.transform.eulerAngles;
			h++;
		}
		transform.position = r1[0];
		transform.eulerAngles = r2[0];
	}
	
	void OnGUI() {
		if (!ui_loaded && mtest.ui!=null && ui==null) {
			ui = mtest.ui;
			ui_loaded = true;
		}
		// Any active object tagged "wnd" or "wnd_multi" counts as an open window and stops the
		// marker from advancing.
		bool busy=false;
		foreach (GameObject g in GameObject.FindGameObjectsWithTag("wnd")) {
			if (g.activeSelf) busy = true;
		}
		foreach (GameObject g in GameObject.FindGameObjectsWithTag("wnd_multi")) {
			if (g.activeSelf) busy = true;

		}
		if (ui_loaded) {
				if (Input.GetMouseButton(0)) {
					if (!ui.isDead) {
						if (ui.fase == UI.faze.single || ui.fase == UI.faze.multi) {
							// Aiming starts only above height 12, with `ui.disp` at 0 and more
							// than 0.2 s since `ui.cht`, the time of the last touch start or drag.
							if (transform.position.y>12 && ui.disp ==0 && ui.cht + 0.2F < Time.time) {
								shoot = true;
								i = 1;
								ray = Camera.main.ScreenPointToRay (Input.mousePosition);
								GameObject.Find ("target").transform.position = transform.position;
							}
						}
					}
				}
				// OnGUI runs several times per frame, so the marker advances per call, not per
				// frame. It jumps along the ray down to height 15, then moves one unit per call
				// until it reaches y 0 or a window opens. A ray that does not point down ends the aim.
				if (shoot) {
				if (GameObject.Find ("target").transform.position.y > 0 && ray.direction.y < 0 && busy == false) {
					while (GameObject.Find ("target").transform.position.y > 15) {
						GameObject.Find ("target").transform.position = ray.GetPoint (i);
						i++;
					}
					GameObject.Find ("target").transform.position = ray.GetPoint (i);
					i += 1;
				}
				else {
					shoot = false;
				
				}
				}
				// The minimap is the bottom-left fifth of the screen in each direction.
				rect = new Rect (0, 0, Screen.width * 0.2f, Screen.height * 0.2f);		
				if (Input.touchCount > 0) {
					if (Input.touches [0].phase == TouchPhase.Began) {
						ui.cht = Time.time;
					}
					if (Input.touches [0].position.x < rect.width) {
						if (Input.touches [0].position.y < rect.height) {
							map = true;
							float x, y, z;
							// Maps the touch to 0..1 inside the minimap. On a 1000-pixel-wide
							// screen the rect is 200 wide, so x 50 gives 0.25 and the camera goes
							// a quarter of the way from BoundLeft to BoundRight, at the home
							// height.
							float knopkaX = Input.touches [0].position.x / (rect.x + rect.width), knopkaY = Input.touches [0].position.y / (rect.y + rect.height);
							x = BoundLeft + knopkaX * (BoundRight - BoundLeft);
							z = BoundTop - knopkaY * (BoundTop - BoundBottom);
							y = r1 [0].y;
							transform.position = new Vector3 (x, y, z);
						}
					}
					if (Input.touchCount == 1 && Input.touches [0].phase != TouchPhase.Began && !ui.isDead
						&& (ui.fase == UI.faze.single || ui.fase == UI.faze.multi)
						&& transform.position.y > 12 && ui.disp == 0 && ui.cht + 0.2F < Time.time && busy == false) {
						shoot = true;
						i = 1;
						ray = Camera.main.ScreenPointToRay (Input.mousePosition);

						GameObject.Find ("target").transform.position = transform.position;
					} else {
						shoot = false;
					}
				}
				else  {
					map = false;
				}
				// Climbing back above BoundYBottom frees the camera from a preset view.
				if (transform.position.y>BoundYBottom) close = false;
				if (!close && !map && !shoot) {
					UpdateInput ();
					UpdatePosition (); 
				}
				switch(c){
				// Only the listed cases move the camera; `center` and `c2` to `c7` leave it where
				// it is. `c1` picks slot `ui.sdvig + 9`.
				case cam.no:	CameraMovement(r1[0],r2[0]);
					close = false;
					break;
				case cam.price: CameraMovement(r1[1],r2[1]); close=true;
					break;
				case cam.mark: close = true; CameraMovement(r1[2],r2[2]);
					break;
				case cam.nir: CameraMovement(r1[3],r2[3]); close = true;
					break;
				case cam.proiz1: close = true; CameraMovement(r1[4],r2[4]);
					break;
				case cam.invest: CameraMovement(r1[5],r2[5]); close = true;
					break;
				case cam.indus: CameraMovement(r1[6],r2[6]); close = true;
					break;
				case cam.pers: CameraMovement(r1[7],r2[7]); close = true;
					break;
				case cam.storage: CameraMovement(r1[8],r2[8]); close = true;
					break;
				case cam.c1: CameraMovement(r1[ui.sdvig+9],r2[ui.sdvig +9]); close = true;
					break;
				}
		}
	}
	/// <summary>
	/// Moves only while `ui.disp_timer` is ahead of the clock. `tm` counts the animation in steps
	/// of `disp_anim / disp_anim_n`, and `tm / disp_anim_n` is the fraction of the way from
	/// `prev_pos`/`prev_euler`. With `disp_anim` 1, `disp_anim_n` 10 and 0.5 s elapsed, `tm` is 5
	/// and the camera is halfway.
	/// </summary>
	void CameraMovement(Vector3 pos, Vector3 euler) {
		if (ui.disp_timer > Time.time) {
			float tm = Time.time - (ui.disp_timer-ui.disp_anim);
			tm /= (ui.disp_anim/ui.disp_anim_n);
			
			transform.position = new Vector3(prev_pos.x + tm*(pos.x - prev_pos.x)/ui.disp_anim_n,prev_pos.y + tm*(pos.y - prev_pos.y)/ui.disp_anim_n,prev_pos.z + tm*(pos.z - prev_pos.z)/ui.disp_anim_n);
			transform.eulerAngles = new Vector3(prev_euler.x + tm*((euler.x - prev_euler.x)/ui.disp_anim_n),prev_euler.y + tm*((euler.y - prev_euler.y)/ui.disp_anim_n),prev_euler.z + tm*((euler.z - prev_euler.z)/ui.disp_anim_n));
		}
	}
	void UpdateInput() {
		// Scaling
		if (Input.touchCount == 2) {
			Scale();
		}
		// Dragging with one touch
		else if (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Moved) {
			Touch touch = Input.touches [0];
			
			// A direction is set on each frame the touch moves, from the sign of its delta.
			if (touch.deltaPosition.x > 0) {
				dest_speedX = 1;
			} else {
				dest_speedX = -1;
			}
			
			if (touch.deltaPosition.y > 0) {
				dest_speedZ = 1;
			} else {
				dest_speedZ = -1;
			}
			zoom = false;
			ui.cht = Time.time;
		} else {
			// With no touch, or a touch that does not move, the speeds drop straight to zero, so
			// the camera stops at once with no glide.
			zoom = false;
			dest_speedX = 0f;
			dest_speedY = 0f;
			dest_speedZ = 0f;
			speedX = 0f;
			speedY = 0f;
			speedZ = 0f;
		}
		if (!zoom) {
			dest_speedY = 0;
		}
		
		// Inertia
		speedX = Mathf.Lerp (speedX, dest_speedX, breakSpeed);
		speedZ = Mathf.Lerp (speedZ, dest_speedZ, breakSpeed);
		speedY = Mathf.Lerp (speedY, dest_speedY, breakSpeed);
		
		speedX = Mathf.Clamp (speedX, -maxSpeed, maxSpeed);
		speedZ = Mathf.Clamp (speedZ, -maxSpeed, maxSpeed);
		speedY = Mathf.Clamp (speedY, -maxSpeed, maxSpeed);
	}
	void UpdatePosition() {
		Vector3 position = transform.position;
		
		int multiplyDragSpeed = 1;
		
		if (InvertX) position.x -= speedX * multiplyDragSpeed;
		else position.x += speedX * multiplyDragSpeed;
		// The x bounds are tested in this order, so BoundLeft is the largest x allowed and
		// BoundRight the smallest.
		if (position.x > BoundLeft) {position.x = BoundLeft;}
		if (position.x < BoundRight) position.x = BoundRight;
		
		if (InvertZ) {position.z -= speedZ * multiplyDragSpeed;}
		else {position.z += speedZ * multiplyDragSpeed;}
		if (position.z > BoundTop) position.z = BoundTop;
		if (position.z < BoundBottom) position.z = BoundBottom;
		// A positive `speedY` from spreading fingers lowers the camera, by half the speed per
		// call.
		position.y -= speedY/2f;
		if (position.y > BoundYTop) position.y = BoundYTop;
		if (position.y < BoundYBottom && !close) position.y = BoundYBottom;
		
		// Set position
		transform.position = position;
	}
	void Scale() {
		drag = false;
		Touch touch0 = Input.GetTouch (0);
		Touch touch1 = Input.GetTouch (1);
		
		// The first call with two touches only records the start spacing; `zoom` stays true until
		// UpdateInput clears it when the touch count changes.
		if (!zoom) {
			initialTouch0Position = touch0.position;
			initialTouch1Position = touch1.position;
			initialCameraPosition = transform.position;
			initialOrthographicSize = Camera.main.orthographicSize;
			initialMidPointScreen = (touch0.position + touch1.position) / 2;
			zoom = true;
		} else {
			// The distance between the two fingers, at the start and now. Spreading them sets
			// speedY 1, which lowers the camera; pinching sets -1; the same spacing leaves it.
			float initialDistance = Mathf.Sqrt (Mathf.Pow (initialTouch0Position.x - initialTouch1Position.x, 2) + Mathf.Pow (initialTouch0Position.y - initialTouch1Position.y, 2));
			
			float distance = Mathf.Sqrt (Mathf.Pow (touch0.position.x - touch1.position.x, 2) + Mathf.Pow (touch0.position.y - touch1.position.y, 2));
			
			if (distance > initialDistance) {
				speedY = 1;
			} else if (distance < initialDistance) {
				speedY = -1;
			}
		}

	}

}
