/*
 * Moves its object to a fixed spawn pose at start, then waits in Update until mtest holds both the
 * UI and the camera behaviour. On entering a trigger during the single or multi phase with the npc
 * display, it switches the camera mode and UI display by the collider's name.
 */
using UnityEngine;

public class attackdetect : MonoBehaviour {

	private UI ui;
	private Vector3[] r1; //позиции мест возрождения игрока
	private Vector3[] r2;
	/// <summary>
	/// Set once both references are copied, so Update stops polling mtest.
	/// </summary>
	private bool classch;
	private CameraBehaviors1 cb1;


	void Start () {
		//для воссоздания
		r1 = new Vector3[30];
		r2 = new Vector3[30];
		r1[0] = new Vector3(258.8f, 39.1f, 248.9f);
		r2[0] = new Vector3(32, 180f, 0f);
		// Slot 0 of r1 gives the position and slot 0 of r2 the Euler angles.
		this.transform.position = r1[0];
		this.transform.eulerAngles = r2[0];
	}
		// Update is called once per frame
	void Update () {
		if (classch == false && mtest.cb1 != null && mtest.ui != null) {
			cb1 = mtest.cb1;
			ui = mtest.ui;
			classch = true;
		}
				
	}

void OnTriggerEnter(Collider other){
		if (ui.fase == UI.faze.single || ui.fase == UI.faze.multi) {
				switch (ui.disp){
				case UI.dis.npc :
					{
						// Runs for any collider in the npc display, before the name checks.
						this.transform.position = new Vector3(100f, 100f, 100f);
						// These targets react only while the player is alive; the indus, pers and
						// storage group below reacts even when dead.
						if(ui.isDead == false){
							switch(other.gameObject.name){
							case "price" : { cb1.c = CameraBehaviors1.cam.price; cb1.shoot = false; ui.disp = UI.dis.price; } break;
							case "mark" : { cb1.c = CameraBehaviors1.cam.mark; cb1.shoot = false; ui.disp = UI.dis.mark; } break;
							case "nir" : { cb1.c = CameraBehaviors1.cam.nir; cb1.shoot = false; ui.disp = UI.dis.nir; } break;
							case "proiz" : { cb1.c = CameraBehaviors1.cam.proiz1; cb1.shoot = false; ui.disp = UI.dis.proiz; } break;
							// Unlike the other cases, invest leaves cb1.shoot as it was.
							case "invest" : { cb1.c = CameraBehaviors1.cam.invest; ui.disp = UI.dis.invest; } break;
							}
						}
						
					switch(other.gameObject.name){
						case "indus" : { cb1.c = CameraBehaviors1.cam.indus; cb1.shoot = false; ui.disp = UI.dis.rep_indus; } break;
						case "pers" : { cb1.c = CameraBehaviors1.cam.pers; cb1.shoot = false; ui.disp = UI.dis.rep_pers;} break;
						case "storage" : { cb1.c = CameraBehaviors1.cam.storage; cb1.shoot = false; ui.disp = UI.dis.rep_pers;} break;
						}
					} break;
				}
		}
}
}
