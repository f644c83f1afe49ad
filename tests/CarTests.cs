/*
 * Checks the car in play, with each test starting from Player.Play(1, 1): parts and paint taken
 * from saved preferences, the touch steering wheel and the front wheel angle it gives, pedal and
 * direction torques on the wheel colliders, the speed cut-off, braking once the game ends, and the
 * reset after a fall. Frames and touches go in through Player, and results are read from the car's
 * components.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CarTests : GameTest {

    [Fact]
    public void TheCarIsSetUpAsSavedAndGreyWithNoColour() {
        Player.Play(1, 1);
        Assert.True(Shown("tires1_0"));
        Assert.True(Shown("spoiler_0"));
        Assert.Equal(Color.grey, GameObject.Find("BBody").renderer.materials[0].GetColor("_Color"));
        // Saved tire index 2 shows tires3_0, one above the index, while saved spoiler 3 shows
        // spoiler_3 with no offset.
        PlayerPrefs.SetInt("selected_tire", 2);
        PlayerPrefs.SetInt("selected_spoiler", 3);
        PlayerPrefs.SetFloat("cr", 1f);
        Player.Play(1, 1);
        Assert.True(Shown("tires3_0"));
        Assert.False(Shown("tires1_0"));
        Assert.True(Shown("spoiler_3"));
        // With only cr saved the body gets (1, 0, 0, 0), so the unsaved channels read 0 rather
        // than keeping grey's values.
        Assert.Equal(new Color(1f, 0f, 0f, 0f), GameObject.Find("BBody").renderer.materials[0].GetColor("_Color"));
    }

    [Fact]
    public void TheWheelTurnsWithTheFingerUpToItsLimitSteersAndReturns() {
        Player.Play(1, 1);
        CarControlNew drive = Car().GetComponent<CarControlNew>();
        // The wheel's centre is at (120, 120); the finger goes round it twice clockwise, 30 degrees a frame.
        Touch finger = Finger(0f, 0f, TouchPhase.Began);
        // Steps 0 to 24 place the finger at 15 to 735 degrees, which is 720 degrees of turn and
        // more than the wheel's limit of 500.
        for (int step = 0; step <= 24; step++) {
            double angle = (15 + 30 * step) * Math.PI / 180;
            finger.position = new Vector2(120f + 80f * (float)Math.Sin(angle), 120f + 80f * (float)Math.Cos(angle));
            Player.Frame(finger);
            finger.phase = TouchPhase.Moved;
        }
        Assert.Equal(-500f, SteeringWheelControlNew.wheelAngle);
        Assert.Equal(500f, GUI.drawn.Single(d => d.name == "wheelTexture").angle);
        finger.phase = TouchPhase.Ended;
        Player.Frame(finger);
        // On release the front wheel steers by 500 / 12, about 41.667, and the value is positive
        // while the wheel angle is negative.
        Assert.Equal(500f / 12, drive.frontWheel1.steerAngle, 3);
        Player.Frame();
        // The return starts on the next frame at 4 degrees a frame, so 124 more frames reach 0 and
        // the 130 frames end there without passing it.
        Assert.Equal(-496f, SteeringWheelControlNew.wheelAngle, 3);
        Player.Frames(130);
        Assert.Equal(0f, SteeringWheelControlNew.wheelAngle);
    }

    [Fact]
    public void PedalsSetTheTorquesAndAreDrawnPressedOrReleased() {
        Player.Play(1, 1);
        Player.Frame();
        WheelCollider rear = Car().GetComponent<CarControlNew>().rearWheel1;
        Player.Frame(Player.At("pGasTexture", TouchPhase.Stationary));
        Assert.Equal(40f, rear.motorTorque);
        Assert.Equal(0f, rear.brakeTorque);
        Assert.Contains(GUI.drawn, d => d.name == "pGasTexture");
        Player.Frame(Player.At("pBrakeTexture", TouchPhase.Stationary));
        Assert.Equal(0f, rear.motorTorque);
        Assert.Equal(100f, rear.brakeTorque);
        Assert.Contains(GUI.drawn, d => d.name == "pBrakeTexture");
        Player.Frame(Player.At("pBrakeTexture", TouchPhase.Ended));
        // Lifting off the brake leaves 35 brake torque rather than 0, and it draws the released
        // texture, whose name ends in O.
        Assert.Equal(35f, rear.brakeTorque);
        Assert.Contains(GUI.drawn, d => d.name == "pBrakeTextureO");
    }

    [Fact]
    public void TheDirectionToggleFlipsOnlyWhenATouchBegins() {
        Player.Play(1, 1);
        Player.Frame();
        WheelCollider front = Car().GetComponent<CarControlNew>().frontWheel1;
        Player.Frame(Player.At("vDTexture", TouchPhase.Began));
        // A Stationary touch on vRTexture does not flip back, so the gas drives the front wheel at
        // -40 in reverse.
        Player.Frame(Player.At("vRTexture", TouchPhase.Stationary), Player.At("pGasTexture", TouchPhase.Stationary));
        Assert.Equal(-40f, front.motorTorque);
        Player.Frame(Player.At("vRTexture", TouchPhase.Began));
        Assert.Contains(GUI.drawn, d => d.name == "vDTexture");
    }

    [Fact]
    public void NoTorqueFromSixtyKilometresAnHourAndTheBrakesHoldOnceTheGameEnds() {
        Player.Play(1, 1);
        Player.Frame();
        WheelCollider rear = Car().GetComponent<CarControlNew>().rearWheel1;
        Touch gas = Player.At("pGasTexture", TouchPhase.Stationary);
        // Falling speed does not count.
        Car().rigidbody.velocity = new Vector3(0f, -30f, 16.6f);
        Player.Frame(gas);
        Assert.Equal(40f, rear.motorTorque);
        // 16.6 m/s above was 59.76 km/h and kept its torque; 16.7 m/s is 60.12 km/h, past the
        // cut-off.
        Car().rigidbody.velocity = new Vector3(0f, 0f, 16.7f);
        Player.Frame(gas);
        Assert.Equal(0f, rear.motorTorque);
        Car().rigidbody.velocity = new Vector3(0f, 0f, 0f);
        // Once the game has ended, a stopped car with the gas held gets no motor torque and 60
        // brake torque.
        GameControlsNew.end_game_state = true;
        Player.Frame(gas);
        Assert.Equal(0f, rear.motorTorque);
        Assert.Equal(60f, rear.brakeTorque);
    }

    [Fact]
    public void FallingBelowMinusFourPutsTheCarBackAndFailsTheLevel() {
        Player.Play(1, 1);
        Car().transform.position = new Vector3(5f, -4f, 5f);
        Player.Frame();
        Assert.Equal(52f, Car().transform.position.z);
        Assert.True(GameControlsNew.end_game_state);
        Assert.False(GameControlsNew.complete_game);
    }
}
