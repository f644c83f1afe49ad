/*
 * Holds the static state the other scripts share (mode, current level, end_game_state and
 * complete_game) and runs the pause menu. Awake copies the inspector mode to game_mode_s and turns
 * on the first car, before other scripts read them in Start. In mode 1, Update declares a win when
 * the car stops near the parking spot after the finish trigger. Escape and the levels button load
 * a scene that depends on the mode. Pause means a time scale of 0.0001, which OnGUI both sets and
 * tests.
 */
using UnityEngine;

public class GameControlsNew : MonoBehaviour {
public int game_mode;
public static int game_mode_s;

public int c_level=1;

public Texture2D t_btn_stop;
public Texture2D t_btn_resume;
public Texture2D sound_on;
public Texture2D sound_off;
public Texture2D transparent_bg;


public GUIStyle btn_sr;   
public GUIStyle btn_replay;
public GUIStyle btn_sound;
public GUIStyle btn_levels;
public GUIStyle btn_home;

private Rect rect_btn_sr;
private Rect rect_btn_replay;
private Rect rect_btn_sound;
private Rect rect_btn_levels;
private Rect rect_btn_home;

private Rect rect_transparent_bg;

public float btn_width;
public float btn_height;

public GameObject arrow;
public GameObject park;


public GameObject car;
public GameObject[] cars;

private bool game_state=true;

private float ratio_w;
private float ratio_h;

private bool sr_start;
private bool sr_close;

public static int current_level=1;

public static bool end_game_state;
public static bool complete_game;

void Awake () {
		game_mode_s=game_mode;
		// Only cars[0] is used.
		car=cars[0];
		car.SetActive(true);
		car.name="Car";
}

void Start () {

c_level=current_level;

ratio_w = Screen.width / Menu.scrWidth;
ratio_h = Screen.height / Menu.scrHeight;
	
	// Same larger-ratio rule as Damages, so the buttons scale evenly.
	if(ratio_h>ratio_w){
		ratio_w=ratio_h;
	}else{
		ratio_h=ratio_w;
	}

// Five buttons in a row along the top; each starts one button width plus 3 scaled pixels right of
// the one before.
rect_btn_sr = new Rect (1f, 1f, btn_width*ratio_w, btn_height*ratio_h);
rect_btn_replay = new Rect (1f+3f*ratio_w+btn_width*ratio_w, 1f, btn_width*ratio_w, btn_height*ratio_h);
rect_btn_levels = new Rect (1f+6f*ratio_w+2f*btn_width*ratio_w, 1f, btn_width*ratio_w, btn_height*ratio_h);
rect_btn_home = new Rect (1f+9f*ratio_w+3*btn_width*ratio_w, 1f, btn_width*ratio_w, btn_height*ratio_h);
rect_btn_sound = new Rect (1f+12f*ratio_w+4*btn_width*ratio_w, 1f, btn_width*ratio_w, btn_height*ratio_h);
rect_transparent_bg= new Rect (0f, 0f,Menu.scrWidth*ratio_w, Menu.scrHeight*ratio_h);

}

void Update () {

if(Input.GetKeyDown(KeyCode.Escape)){
	
		if(game_mode==1){
		Application.LoadLevel(1);
		}
		if(game_mode==2){
		Application.LoadLevel(6);
		}
		if(game_mode==3){
		Application.LoadLevel(3);
		}

}


if(game_mode==1){
// Squared distance in the horizontal plane, so 16 means within 4 units of the park object, with
// height ignored.
float dist=Mathf.Pow(car.transform.position.x-park.transform.position.x, 2)+Mathf.Pow(car.transform.position.z-park.transform.position.z, 2);
if(!end_game_state && dist < 16 && Damages.finish_trig){
	// A win also needs a speed below 1 and the finish trigger set by Damages.
	if(car.rigidbody.velocity.magnitude < 1){
		end_game_state=true;
		complete_game=true;
	 }
   }
}


}

void OnGUI(){
GUI.depth = 2;

// An exact comparison works because the pause scale is only ever set to this same literal.
if(Time.timeScale==0.0001f){
GUI.DrawTexture(rect_transparent_bg, transparent_bg);
}

if (GUI.Button (rect_btn_sr, "", btn_sr)) {
     if(!end_game_state){
		// The button only sets sr_start; the block below applies the slow time scale on every GUI
		// pass while sr_start stays set.
		if(Time.timeScale!=0.0001f){
		   sr_start=true;
	       btn_sr.normal.background=t_btn_resume;
		}else{
		 Time.timeScale=1;
         btn_sr.normal.background=t_btn_stop;
		 sr_start=false;
		}
     }
}

if(sr_start){
Time.timeScale=0.0001f;

// Each menu action restores a time scale of 1 before loading, because the time scale carries over
// into the next scene.
if (GUI.Button (rect_btn_replay, "", btn_replay)) {
Time.timeScale=1;
   		sr_start=false;
		Application.LoadLevel (Application.loadedLevelName);
   }

   if (GUI.Button (rect_btn_levels, "", btn_levels)) {
		sr_start=false;
		Time.timeScale=1;
		if(game_mode==1){
		Application.LoadLevel(1);
		}
		if(game_mode==2){
		Application.LoadLevel(6);
		}
		if(game_mode==3){
		Application.LoadLevel(3);
		}
   }

   if (GUI.Button (rect_btn_home, "", btn_home)) {
	   	Time.timeScale=1;
        sr_start=false;
        Application.LoadLevel (0);
         }

   if (GUI.Button (rect_btn_sound, "", btn_sound)) {
        // Sound is switched through Menu.soundState and the global AudioListener volume.
        if(Menu.soundState==true){
         Menu.soundState=false;
         btn_sound.normal.background=sound_off;
         AudioListener.volume=0;
        }else{
         Menu.soundState=true;
         btn_sound.normal.background=sound_on;
         AudioListener.volume=1;
       }
   }

}

}
}
