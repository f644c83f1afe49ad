/*
 * Tracks when a level fails or is won and draws the HUD for it. In mode 1 a damage bar shrinks on
 * each barrier hit, and the level fails when the bar is empty or the timer runs out. In mode 2,
 * points build up from skidVal's x position and earn up to three stars. Results go out through the
 * static fields and GameControlsNew's end flags, which EndGame reads. Start must run before Update
 * because it sets the deadline and the starting bar width.
 */
using UnityEngine;

public class Damages : MonoBehaviour {
public static float eg_police_damage_width=0;
public static float eg_start_police_damage_width;

public static bool finish_trig;

public GameObject skidVal;

public GUIStyle police_damage;
public GUIStyle gs_time;

private Rect rect_police_damage;
private Rect rect_time;
public float damage_width;
public float damage_height;
public float time_width=78;
public float time_height=38;
private float top_time;
private float left_time;

private float gained_points;
private float current_gained_points;

/// <summary>
/// Mode 2 points needed for one star; two and three stars need twice and three times this. Start
/// replaces it from the level table.
/// </summary>
private int current_points_req=41;

public GUIStyle gs_c_g_p;

public static int star;

private bool x2factor;

private Rect rect_c_g_p;

private float skidVal_;

void Start () {

star=0;

finish_trig=false;
eg_police_damage_width=0;

// Both ratios are raised to the larger one so the HUD scales evenly; for example, 1.5 and 2 both
// become 2.
float ratio_w = Screen.width / Menu.scrWidth;
float ratio_h = Screen.height / Menu.scrHeight;

if(ratio_h>ratio_w){
ratio_w=ratio_h;
}else{
ratio_h=ratio_w;
}

rect_police_damage = new Rect (Screen.width-1, 1, damage_width*ratio_w, damage_height*ratio_h);
rect_time = new Rect (Screen.width-1, 1f+time_height*ratio_h+2, time_width*ratio_w, time_height*ratio_h);

rect_c_g_p = new Rect (Screen.width/2-200, 8f*ratio_w, 400,20);

// The full bar width is recorded once, so EndGame can compare the remaining width with it.
eg_start_police_damage_width=rect_police_damage.width ;

if(GameControlsNew.game_mode_s==1){
// Levels are numbered from 1 and the tables from 0. The deadline is stored as an absolute
// Time.time.
top_time=Time.time + LevelControlNew.times[GameControlsNew.current_level-1];
}

if(GameControlsNew.game_mode_s==2){
top_time=Time.time + LevelControlMode2.times[GameControlsNew.current_level-1];
current_points_req=LevelControlMode2.points_req[GameControlsNew.current_level-1];
}

// Offsets and font sizes are scaled by the same even ratio so the text fits the scaled rectangles.
gs_time.contentOffset = new Vector2( (int)(gs_time.contentOffset.x * ratio_w),(int)(gs_time.contentOffset.y * ratio_w));
gs_time.fontSize = (int)(gs_time.fontSize * ratio_w);

police_damage.fontSize = (int)(police_damage.fontSize * ratio_w);

gs_c_g_p.fontSize = (int)(gs_c_g_p.fontSize * ratio_w);

}
	
void Update () { 
	
if(!GameControlsNew.end_game_state){
// left_time stays at its last value once the game has ended.
left_time=top_time-Time.time;
}

// Published every frame so that EndGame reads the current remaining width.
eg_police_damage_width=rect_police_damage.width;

// A hit can push the width below zero, so it is clamped to 0 before the check below.
if(GameControlsNew.game_mode_s==1 && rect_police_damage.width<=0){
rect_police_damage.width=0;
}



if(!GameControlsNew.end_game_state && GameControlsNew.game_mode_s==1 && rect_police_damage.width <=0f){
GameControlsNew.end_game_state=true;
	GameControlsNew.complete_game=false;			
}

if(!GameControlsNew.end_game_state && left_time <=0 && GameControlsNew.game_mode_s==1){
left_time=0;
GameControlsNew.end_game_state=true;
GameControlsNew.complete_game=false;
}


// Mode 2 time-out: the level fails unless the points reached the requirement. Each threshold met
// (one, two or three times) adds a star; 90 points against 41 gives two.
if(!GameControlsNew.end_game_state && left_time <=0 && GameControlsNew.game_mode_s==2){
			left_time=0;
			GameControlsNew.end_game_state=true;
			GameControlsNew.complete_game=false;
			
			if(gained_points>=current_points_req){
						star=star+1;
						GameControlsNew.end_game_state=true;
						GameControlsNew.complete_game=true;
				}
			
				if(gained_points>=2*current_points_req){
						star=star+1;
						GameControlsNew.end_game_state=true;
						GameControlsNew.complete_game=true;
				}
			
				if(gained_points>=3*current_points_req){
						star=star+1;
						GameControlsNew.end_game_state=true;
						GameControlsNew.complete_game=true;
				}							
			}

		if(GameControlsNew.game_mode_s==2){
						
			// This frame's skid value is added both to the total and to the current drift run.
			skidVal_=skidVal.transform.position.x;
			
			gained_points=gained_points+skidVal_;
			current_gained_points=current_gained_points+skidVal_;
			
			// A value under 0.03 ends the run. If an x2 pickup is active, the run's points are
			// added once more and the pickup is used up.
			if(skidVal_<0.03F){

					if(x2factor){
						gained_points=gained_points+current_gained_points;
						x2factor=false;
					}
				current_gained_points=0;
		
			}
			
		}


// Reaching three times the requirement before time-out ends the level at once. All three checks
// pass, so three stars are added.
if(!GameControlsNew.end_game_state && gained_points>=3*current_points_req && GameControlsNew.game_mode_s==2){


if(gained_points>=current_points_req){
star=star+1;
}

if(gained_points>=2*current_points_req){
star=star+1;
}

if(gained_points>=3*current_points_req){
star=star+1;
}
	
			GameControlsNew.end_game_state=true;
			GameControlsNew.complete_game=true;
			}
	

}

	
void OnGUI(){
GUI.depth = 2;
	if(GameControlsNew.game_mode_s==1){
	// These buttons only display values; clicking them does nothing.
	if (GUI.Button (rect_police_damage, "", police_damage)) {
			}
			
			
			if (GUI.Button (rect_time, (int)left_time+"", gs_time)) {
			}
	}
	
	
	if(GameControlsNew.game_mode_s==2){
		if (GUI.Button (rect_police_damage, (int)gained_points+"/" + current_points_req + "x3", police_damage)) {
		}
	if (GUI.Button (rect_time, (int)left_time+"", gs_time)) {
	}
	
	// The drift label is shown only while the skid value is above 0.5.
	if(skidVal_>0.5F){
		if(x2factor){
		GUI.Label(rect_c_g_p, "Drift : " + (int)current_gained_points + "x2", gs_c_g_p);
		}else{
		GUI.Label(rect_c_g_p, "Drift : " + (int)current_gained_points , gs_c_g_p);
		}
	}

	}
	

}

void OnCollisionEnter(Collision col) {
	if(GameControlsNew.game_mode_s==1){
			if(col.gameObject.name=="prop_barrier"){
			// Each mode 1 barrier hit removes half the starting width minus 10. With a start width
			// of 200, hits leave 110, then 20, and the third hit clamps the bar to 0.
			rect_police_damage.width=rect_police_damage.width-(eg_start_police_damage_width/2-10);
			}
	}
	
	if(GameControlsNew.game_mode_s==2){
			// A mode 2 hit costs 200 points, and only when at least 200 are held.
			if(col.gameObject.name=="prop_barrier" && gained_points>=200){
			gained_points=gained_points-200;
			}
	}
	
}

void OnTriggerEnter (Collider myTrigger) {
	if(myTrigger.gameObject.name=="finish_trigger"){
		finish_trig=true; 
	}
	
	// The pickup is destroyed so it can be collected only once.
	if(myTrigger.gameObject.name=="x2"){
		x2factor=true; 
	    Destroy(myTrigger.gameObject);
	}
}
}
