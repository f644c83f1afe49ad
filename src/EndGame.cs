/*
 * Shows the end-of-level screen once GameControlsNew.end_game_state is set, works out the stars
 * and records them in MadLevelManager's profile. Start lays out the panel and clears the static
 * end flags for the new level. Update sets the current level name, which EarnStar and
 * MarkLevelCompleted use as the profile key. OnGUI shows a cached ad once, draws the result and
 * saves the stars and completion a single time through state_next. It also offers home, replay and
 * next buttons, and next only works after a completed level.
 */
using UnityEngine;

public class EndGame : MonoBehaviour {
public static bool ReklamLoad;
private bool reklamContEs;

/// <summary>
/// Static, so the count carries over between scene loads.
/// </summary>
private static int reklamCountNew = 1;

public Texture2D eg_bg;
public Texture2D star_bg_1;
public Texture2D star_bg_2;
public Texture2D star_bg_3;

public Texture2D btn_next_n;
public Texture2D btn_next_o;



public Texture2D transparent_bg;

public GUIStyle btn_home;
public GUIStyle btn_replay;
public GUIStyle btn_next;   
public GUIStyle eg_text;

public GUIStyle gs_reklam;

private Rect rect_eg_bg;
private Rect rect_star;
private Rect rect_btn_home;
private Rect rect_btn_replay;
private Rect rect_btn_next;
private Rect rect_transparent_bg;
private Rect rect_eg_text;

private Rect rect_reklam;

public float eg_bg_width;
public float eg_bg_height;
public float star_width;
public float star_height;
public float btn_width;
public float btn_height;	
public float eg_text_width;
public float eg_text_height;
private float ratio_w;
private float ratio_h;

private bool state_next;

private float reklam_width=100F;
private float reklam_height=100F;	

private bool level_name_set;


void Start () {

// The ad calls are wrapped so that an exception from the plugin does not stop setup.
try {AirScript.cacheAirSmartWallAd();} catch {}

reklamContEs = false;

ratio_w = Screen.width / Menu.scrWidth;
ratio_h = Screen.height / Menu.scrHeight;

reklam_width = reklam_width * Screen.width / Menu.scrWidth;
reklam_height = reklam_height * Screen.height / Menu.scrHeight;
	
rect_eg_bg = new Rect (Screen.width/2-eg_bg_width*ratio_w/2, Screen.height/2-eg_bg_height*ratio_h/2, eg_bg_width*ratio_w, eg_bg_height*ratio_h);
// The star strip is centred across the screen and placed three of its own heights above the
// middle.
rect_star = new Rect (Screen.width/2-star_width*ratio_w/2, Screen.height/2-star_height*3*ratio_h, star_width*ratio_w, star_height*ratio_h);
// Button heights use the width ratio as well. Home, replay and next sit left of, at and right of
// the centre, at a scaled y of 315.
rect_btn_home = new Rect (Screen.width/2-btn_width*ratio_w-50*ratio_w, 315f*ratio_h, btn_width*ratio_w, btn_height*ratio_w);
rect_btn_replay = new Rect (Screen.width/2-btn_width*ratio_w/2, 315f*ratio_h, btn_width*ratio_w, btn_height*ratio_w);
rect_btn_next = new Rect (Screen.width/2+50*ratio_w, 315f*ratio_h, btn_width*ratio_w, btn_height*ratio_w);
rect_transparent_bg= new Rect (0f, 0f,Screen.width, Screen.height);
rect_eg_text= new Rect (Screen.width/2-eg_text_width*ratio_w/2, Screen.height/2-eg_text_height*ratio_h/2, eg_text_width*ratio_w, eg_text_height*ratio_h);

rect_reklam= new Rect(Screen.width / 2 - reklam_width/2, Screen.height/2.55f, reklam_width, reklam_height);

// The end flags are static, so they are cleared here before the new level starts.
GameControlsNew.end_game_state=false;
GameControlsNew.complete_game=false;
	
eg_text.contentOffset = new Vector2( (int)(eg_text.contentOffset.x * ratio_w),(int)(eg_text.contentOffset.y * ratio_w));
eg_text.fontSize = (int)(eg_text.fontSize * ratio_w);

}


void Update () {
	
	if(!level_name_set){
		// Set once, and before OnGUI saves any stars under this name in the same frame.
		MadLevelManager.MadLevel.currentLevelName="Parking_Game "+GameControlsNew.current_level;
		level_name_set=true;
	}
	
}	
	
void OnGUI(){
			// reklamContEs limits the ad to one showing per end screen; it is reset only when
			// Start runs again.
			if (GameControlsNew.end_game_state && !reklamContEs){  
						try {AirScript.showCachedAirSmartWallAd();} catch {}
                        
						if(Random.Range(0, 2) == 1 && reklamCountNew>1)
						{
							reklamCountNew = 0;
							
						}
						reklamCountNew++;
						
						reklamContEs = true;   
			}
	
	GUI.depth = 1;
	
	if(GameControlsNew.end_game_state){
	GUI.DrawTexture(rect_transparent_bg, transparent_bg);
	GUI.DrawTexture(rect_eg_bg, eg_bg);

	if (GUI.Button (rect_reklam, "", gs_reklam)) {
			string url1 ="market://details?id=com.example.racinggame"; 
				             Application.OpenURL(url1);
	}

	// Mode 1 starts at two stars and earns a third when more than half the bar remains (120 of 200
	// gives 0.6). Mode 2 uses Damages.star instead.
	int star=0;
	star++;
	star++;
	if(Damages.eg_police_damage_width/Damages.eg_start_police_damage_width>0.5f){
	star++;	
	}
	if(GameControlsNew.game_mode_s==2){
		star=Damages.star;
	}
			// Stars are drawn only for a completed level; a failure, or zero stars in mode 2,
			// falls through to Try Again.
			if(GameControlsNew.complete_game==true && star==1){
				GUI.DrawTexture(rect_star, star_bg_1);
				// state_next makes the saves happen once even though OnGUI runs many times, and it
				// also enables the next button.
				if(!state_next){
					EarnStar("star_1");
					MarkLevelCompleted();
					state_next=true;
				}
			}
	
			if(GameControlsNew.complete_game==true && star==2){
				GUI.DrawTexture(rect_star, star_bg_2);
				if(!state_next){
					EarnStar("star_1");
					EarnStar("star_2");
					MarkLevelCompleted();
					state_next=true;
				}
			}
	
			if(GameControlsNew.complete_game==true && star==3){
					GUI.DrawTexture(rect_star, star_bg_3);
				if(!state_next){
					EarnStar("star_1");
					EarnStar("star_2");
               		EarnStar("star_3");
					MarkLevelCompleted();
					state_next=true;
				}
			}

			if(!state_next){
					// Both language settings show the same text.
					if(Menu.selected_lang==1){
						GUI.Label(rect_star, "Try Again", eg_text);	
					}					
					
					if(Menu.selected_lang==0){
						GUI.Label(rect_star, "Try Again", eg_text);	
					}						                             
			}
		
			if(state_next){
			btn_next.normal.background=btn_next_n;
			}else{
			btn_next.normal.background=btn_next_o;
			}

			if (GUI.Button (rect_btn_home, "", btn_home)) {
				GameControlsNew.end_game_state=false;
				GameControlsNew.complete_game=false;
	            Application.LoadLevel (0);
	            }

			if (GUI.Button (rect_btn_replay, "", btn_replay)) {
				GameControlsNew.end_game_state=false;
				GameControlsNew.complete_game=false;
				Application.LoadLevel (Application.loadedLevelName);
			}

			// The button is always drawn but acts only once state_next is set. It then advances
			// current_level and the level name and loads scene index 4.
			if (GUI.Button (rect_btn_next, "", btn_next) && state_next==true) {
				MadLevelManager.MadLevel.currentLevelName="Parking_Game "+(GameControlsNew.current_level+1);
				GameControlsNew.end_game_state=false;
				GameControlsNew.complete_game=false;
				GameControlsNew.current_level=GameControlsNew.current_level+1;
				Application.LoadLevel (4);
			}

	
	
		}
		
	}
	
	/// <summary>
	/// Sets the named flag to true for the current level in the profile.
	/// </summary>
	void EarnStar(string name) {
		MadLevelManager.MadLevelProfile.SetLevelBoolean(
			MadLevelManager.MadLevel.currentLevelName, name, true);
	}
	
	void MarkLevelCompleted() {
		MadLevelManager.MadLevelProfile.SetCompleted(
			MadLevelManager.MadLevel.currentLevelName, true);
	}
}
