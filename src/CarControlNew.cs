/*
 * Drives a four-wheeled car from on-screen touch pedals and a shared steering-wheel angle, and
 * draws those pedals. Start scales each control's design size by the ratio of the real screen to
 * Menu's reference size and lays the rectangles out from the bottom-right corner. Each Update
 * first reads touches into motor and brake through PedalControl. It then turns those values and
 * SteeringWheelControlNew.wheelAngle into torque and steer on the WheelColliders, spins the wheel
 * meshes and ends the game if the car falls. OnGUI picks each texture from the same motor, brake
 * and vState.
 */
using UnityEngine;

public class CarControlNew : MonoBehaviour {
 
/// <summary>
/// Throttle: 1 while the gas pedal is held and 0 otherwise; also forced to 0 at 60 km/h or more.
/// </summary>
float motor;
public float steer;
public float brake;
/// <summary>
/// Accumulated rolling angle in degrees, shared by all four wheel meshes.
/// </summary>
public float wheelXrotation;

public WheelCollider frontWheel1;
public WheelCollider frontWheel2;
public WheelCollider rearWheel1;
public WheelCollider rearWheel2;

public GameObject frontW1;
public GameObject frontW2;
public GameObject backW1;
public GameObject backW2;

public float pGasWidth=70f;
public float pGasHeight=170f;
public Texture2D pGasTexture;
public Texture2D pGasTextureO;
private Rect pGasPosition;

public float pBrakeWidth=105f;
public float pBrakeHeight=70f;
public Texture2D pBrakeTexture;
public Texture2D pBrakeTextureO;
private Rect pBrakePosition;

public float vDWidth=65f;
public float vDHeight=140f;
public Texture2D vDTexture;
private Rect vDPosition;

public float vRWidth=65f;
public float vRHeight=140f;
public Texture2D vRTexture;
private Rect vRPosition;

public GUIStyle gs_km;
/// <summary>
/// Ground speed in m/s built from the forward and sideways parts of the velocity, so vertical
/// motion is left out.
/// </summary>
public float sSpeedMS;

/// <summary>
/// Drive direction, 1 or -1. It multiplies the motor torque, and OnGUI draws vDTexture when it is 1
/// and vRTexture otherwise.
/// </summary>
private float vState=1f;

void Start () {
// Example: a design width of 70 on a screen twice as wide as Menu.scrWidth becomes 140. The scaled
// values are written back into the public fields, which PedalControl reuses for its hit tests.
pGasWidth = pGasWidth * Screen.width / Menu.scrWidth;
pGasHeight = pGasHeight * Screen.height / Menu.scrHeight;

pBrakeWidth = pBrakeWidth * Screen.width / Menu.scrWidth;
pBrakeHeight = pBrakeHeight * Screen.height / Menu.scrHeight;

vDWidth = vDWidth * Screen.width / Menu.scrWidth;
vDHeight = vDHeight * Screen.height / Menu.scrHeight;

vRWidth = vRWidth * Screen.width / Menu.scrWidth;
vRHeight = vRHeight * Screen.height / Menu.scrHeight;

// GUI rectangles count y from the top, so this puts the gas pedal 10 pixels in from the
// bottom-right corner.
pGasPosition = new Rect (Screen.width - pGasWidth - 10,
Screen.height - pGasHeight - 10,
pGasWidth, pGasHeight);

// The brake sits left of the gas pedal with a 10-pixel gap and shares its bottom margin.
pBrakePosition = new Rect (Screen.width - pGasWidth - 20 - pBrakeWidth,
                           Screen.height - pBrakeHeight - 10,
                           pBrakeWidth, pBrakeHeight);

// Both direction indicators use the same spot, 20 pixels above the gas pedal; OnGUI draws only one
// of them at a time.
vDPosition = new Rect (Screen.width - vDWidth -10,
                       Screen.height - vDHeight - pGasHeight - 30,
                       vDWidth, vDHeight);

vRPosition = new Rect (Screen.width - vRWidth -10,
                       Screen.height - vRHeight - pGasHeight - 30,
                       vRWidth, vRHeight);

}
	
void Update () {

	
// Touches are read before the torques below so that this frame's pedal state is used.
PedalControl ();

// A wheel angle of 120 gives a steer of -10 degrees, because the sign is flipped and the angle is
// divided by 12.
steer = - SteeringWheelControlNew.wheelAngle / 12;


// The spin of all four meshes comes from one rear wheel's rpm.
wheelXrotation += rearWheel1.rpm * 0.14f ;

sSpeedMS = (new Vector2 (Vector3.Dot (rigidbody.velocity, transform.forward),
	Vector3.Dot (rigidbody.velocity, transform.right))).magnitude;

// 3.6 converts m/s to km/h. Below 60 km/h every wheel gets 40 times vState times motor; 17 m/s is
// 61.2 km/h, so at that speed both throttle and torque drop to zero.
if (sSpeedMS*3.6f< 60) {
rearWheel1.motorTorque = 40 *vState* motor;
rearWheel2.motorTorque = 40 *vState* motor;
frontWheel1.motorTorque = 40 *vState* motor;
frontWheel2.motorTorque = 40 *vState* motor;
}else{							
motor = 0;
rearWheel1.motorTorque = 0;
rearWheel2.motorTorque = 0;
frontWheel1.motorTorque = 0;
frontWheel2.motorTorque = 0;
}

frontWheel1.steerAngle = steer;
frontWheel2.steerAngle = steer;
// Only the rear wheels brake, at 100 per unit of brake input.
rearWheel1.brakeTorque = 100 * brake;
rearWheel2.brakeTorque = 100 * brake;

// Once the game has ended, drive is cut and the rear wheels are held at a fixed 60, whatever the
// pedals say.
if (GameControlsNew.end_game_state) {
rearWheel1.motorTorque = 0f;
rearWheel2.motorTorque = 0f;
frontWheel1.motorTorque = 0f;
frontWheel2.motorTorque = 0f;
rearWheel1.brakeTorque = 60;
rearWheel2.brakeTorque = 60;
}

// With neither pedal pressed during play, a light 35 on the rear wheels makes the car slow down by
// itself.
if (motor == 0 && brake == 0 && !GameControlsNew.end_game_state) {
	rearWheel1.brakeTorque = 35;
	rearWheel2.brakeTorque = 35;
}

// The front meshes take the steer angle as yaw; the rear meshes only roll.
frontW1.transform.localRotation = Quaternion.Euler (wheelXrotation, steer, 0); 
frontW2.transform.localRotation = Quaternion.Euler (wheelXrotation, steer, 0);	
backW1.transform.localRotation = Quaternion.Euler (wheelXrotation, 0, 0);
backW2.transform.localRotation = Quaternion.Euler (wheelXrotation, 0, 0);

// Dropping to y -4 or below counts as a loss. The car is put back at a fixed pose and the end
// flags are set to failed.
if (transform.position.y<=-4) {
transform.position = new Vector3 (-48f, 1.5f, 52f);
transform.rotation = Quaternion.Euler (0f, 0f, 0f);
GameControlsNew.end_game_state=true;
GameControlsNew.complete_game=false;
}

}
	
void PedalControl(){
		
		// Touches are handled in order, so a later touch can undo what an earlier one set. Nothing
		// changes once the game has ended.
		foreach (Touch touch in Input.touches) {
		
				if(!GameControlsNew.end_game_state){
					// A touch that is not an active touch inside the steering-wheel strip first
					// clears both pedals. A pedal therefore stays pressed only if that same touch
					// lands on it below, and a touch ending off the wheel releases both.
					if(!(touch.position.x>10 && touch.position.x<SteeringWheelControlNew.wheelSizeCon+10 &&(touch.phase == TouchPhase.Began||touch.phase == TouchPhase.Stationary||touch.phase == TouchPhase.Moved))){
							motor=0;
							brake=0;
					
					}

				
					if(touch.phase == TouchPhase.Began||touch.phase == TouchPhase.Stationary||touch.phase == TouchPhase.Moved){ //gas
						// Touch positions count y from the bottom, so a y between 10 and 10 plus
						// the pedal height matches the gas rectangle drawn at the bottom of the
						// screen.
						if(touch.position.x>Screen.width-10-pGasWidth && touch.position.x<Screen.width-10 && touch.position.y>10 && touch.position.y<10+pGasHeight){
	 							motor=1f;
						}							
					}
					
					if(touch.phase == TouchPhase.Ended){ //gas
						if(touch.position.x>Screen.width-pGasWidth && touch.position.x<Screen.width-10 && touch.position.y>10 && touch.position.y<10+pGasHeight){
							motor=0f;
						}							
					}
					
					
					if(touch.phase == TouchPhase.Began||touch.phase == TouchPhase.Stationary||touch.phase == TouchPhase.Moved){ //brake
						// This test checks only x, so an active touch anywhere in the brake's
						// column counts, at any height.
						if(touch.position.x>Screen.width-20-pGasWidth-pBrakeWidth && touch.position.x<Screen.width-10-pGasWidth){
							brake=1f;
						}						
					}				
					
					if(touch.phase == TouchPhase.Ended){ //brake
						if(touch.position.x>Screen.width-20-pGasWidth-pBrakeWidth && touch.position.x<Screen.width-10-pGasWidth){
							brake=0;
						}						
					}										
					
					
							// Toggled only on Began, so holding the button does not flip direction
							// every frame. The y range mirrors vDPosition measured from the
							// bottom.
							if(touch.phase == TouchPhase.Began){ //Change Camera Position
							
								if(touch.position.x>Screen.width-10-vDWidth && touch.position.x<Screen.width-10 && touch.position.y>pGasHeight+30 && touch.position.y<pGasHeight+vDHeight+30){
									
									if(vState==-1){
										vState=1;
									}else{
										vState=-1;
									}

								}
							}

			
				}

			}

	}

	void OnGUI(){
	// Depth 2 puts these controls beneath EndGame's depth-1 screen.
	GUI.depth = 2;

	// This class only assigns 0 or 1 to motor and brake, so exactly one texture of each pair is
	// drawn.
	if(motor==1f){
	GUI.DrawTexture(pGasPosition, pGasTexture);	
	}
	
	if(motor==0f){
	GUI.DrawTexture(pGasPosition, pGasTextureO);	
	}
	
	if(brake==1F){
	GUI.DrawTexture(pBrakePosition, pBrakeTexture);	
	}
	
	if(brake==0F){
	GUI.DrawTexture(pBrakePosition, pBrakeTextureO);	
	}	
	
	if(vState==1f){
	GUI.DrawTexture(vDPosition, vDTexture);	
	}else{
	GUI.DrawTexture(vRPosition, vRTexture);		
	}
	
	}
	
}
