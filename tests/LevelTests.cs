/*
 * Plays levels of the two modes started with Player.Play(1, n) and Player.Play(2, n) and checks
 * their rules: the parking clock, barrier damage and the stars it leaves, the conditions for
 * parking, the drift layout, drift points with the x2 pickup and the barrier cost, and the drift
 * star count with its early finish. Slip and contacts are fed in by setting wheel ground hits and
 * by sending OnTriggerEnter or OnCollisionEnter to the car.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest {

    [Fact]
    public void TheParkingClockCountsDownAndFailsAtZero() {
        Player.Play(1, 1);
        Player.Frame();
        // The clock shows 59 after the first frame; it has not run out 2980 frames later but has
        // after 40 more, and the level ends failed.
        Assert.Equal("59", Drawn("gs_time"));
        Player.Frames(2980);
        Assert.False(GameControlsNew.end_game_state);
        Player.Frames(40);
        Assert.True(GameControlsNew.end_game_state);
        Assert.False(GameControlsNew.complete_game);
    }

    [Theory]
    [InlineData(1, 3)]
    [InlineData(2, 2)]
    [InlineData(3, 0)]
    public void BarrierHitsShrinkTheDamageBarAndTheStars(int hits, int stars) {
        Player.Play(1, 3);
        Player.Frame();
        for (int i = 0; i < hits; i++) Hit(new GameObject("prop_barrier"));
        Park();
        // Each hit takes half the start width (100) less 10; a used-up bar stays at 0.
        Assert.Equal(System.Math.Max(0, 100 - 40 * hits), Damages.eg_police_damage_width);
        // One hit leaves 60 and three stars, two hits leave 20 and two stars, and three hits use
        // up the bar and give no stars and no completed flag.
        Assert.Equal(stars, StarsSaved("Parking_Game 3"));
        Assert.Equal(stars > 0, MadLevelManager.MadLevelProfile.GetLevelBoolean("Parking_Game 3", "completed"));
    }

    [Theory]
    [InlineData(true, 3.9f, 0.9f, true)]
    [InlineData(false, 3.9f, 0.9f, false)]
    [InlineData(true, 4.1f, 0.9f, false)]
    [InlineData(true, 3.9f, 1.1f, false)]
    public void ParkingNeedsTheTriggerTheSpotAndAStop(bool trigger, float distance, float speed, bool complete) {
        Player.Play(1, 1);
        // Each failing case moves one value past its limit: 4.1 from the spot's x of 10 instead of
        // 3.9, a speed of 1.1 instead of 0.9, or no trigger message at all.
        Car().transform.position = new Vector3(10f + distance, 0.5f, 30f);
        Car().rigidbody.velocity = new Vector3(speed, 0f, 0f);
        if (trigger) Car().SendMessage("OnTriggerEnter", GameObject.Find("finish_trigger").GetComponent<Collider>());
        Player.Frame();
        Assert.Equal(complete, GameControlsNew.complete_game);
    }

    [Fact]
    public void TheDriftLayoutPlacesTheCarAndSpawnsBarriersAndPickups() {
        Player.Play(2, 2);
        Assert.Equal(new Vector3(-32f, 0.5f, 20f), Car().transform.position);
        Assert.Equal(0f, Car().transform.rotation.eulerAngles.y);
        GameObject[] barriers = GameObject.all.Where(g => g.name == "prop_barrier").ToArray();
        Assert.Equal(24, barriers.Length);
        Assert.Equal(new Vector3(-24f, 0f, 30f), barriers[0].transform.position);
        // The stub keeps the -180 exactly as it was given to Euler.
        Assert.Equal(-180f, barriers[0].transform.rotation.eulerAngles.y);
        Assert.Equal(3, GameObject.all.Count(g => g.name == "x2"));
    }

    [Fact]
    public void RearWheelSlipScoresAndAnX2DoublesTheDriftWhenItEnds() {
        Player.Play(2, 1);
        SkidControl skid = Car().GetComponent<SkidControl>();
        skid.rearWheel1.groundHit.sidewaysSlip = -1f;
        skid.rearWheel2.groundHit.sidewaysSlip = 0.5f;
        Player.Frames(100);
        // Slips of -1 and 0.5 earn 1 point a frame, so 100 frames give 100 of the level's 400,
        // shown as points/required x3 and as the running drift.
        Assert.Equal("100/400x3", Drawn("police_damage"));
        Assert.Equal("Drift : 100", Drawn("gs_c_g_p"));
        Car().SendMessage("OnTriggerEnter", GameObject.Find("x2").GetComponent<Collider>());
        Assert.Equal(2, GameObject.all.Count(g => g.name == "x2"));
        // Off the ground the first wheel slips 0, so the skid falls to 0.02 and the drift ends.
        skid.rearWheel1.isGrounded = false;
        skid.rearWheel2.groundHit.sidewaysSlip = 0.02f;
        Player.Frame();
        // The ended drift's 100 points count twice after the x2 pickup, which makes 200.
        Assert.Equal("200/400x3", Drawn("police_damage"));
        Assert.DoesNotContain(GUI.drawn, d => d.name == "gs_c_g_p");
    }

    [Fact]
    public void ADriftBarrierCostsTwoHundredOnlyWhileThePointsReachIt() {
        Player.Play(2, 2);
        Car().GetComponent<SkidControl>().rearWheel1.groundHit.sidewaysSlip = 1f;
        Player.Frames(199);
        // 199 points are below the 200 a barrier costs, so this hit takes nothing and the next
        // frame reaches 200; the second hit, at 200, takes all 200, and the frame after adds 1.
        Hit(GameObject.Find("prop_barrier"));
        Player.Frame();
        Assert.Equal("200/500x3", Drawn("police_damage"));
        Hit(GameObject.Find("prop_barrier"));
        Player.Frame();
        Assert.Equal("1/500x3", Drawn("police_damage"));
    }

    [Theory]
    [InlineData(300, 0)]
    [InlineData(400, 1)]
    [InlineData(800, 2)]
    [InlineData(1200, 3)]
    public void DriftStarsCountMultiplesOfTheRequiredPointsAndThreeEndEarly(int points, int stars) {
        Player.Play(2, 1);
        float start = Time.time;
        SkidControl skid = Car().GetComponent<SkidControl>();
        // A slip of 4 earns 4 points a frame, so points / 4 frames bank exactly the points the
        // case asks for.
        skid.rearWheel1.groundHit.sidewaysSlip = 4f;
        Player.Frames(points / 4);
        skid.rearWheel1.groundHit.sidewaysSlip = 0f;
        while (!GameControlsNew.end_game_state) Player.Frame();
        // Level 1 needs 400: 300 points give no stars, while 400, 800 and 1200 give one star per
        // multiple; only the three-star case ends within 49 seconds of game time.
        Assert.Equal(stars, Damages.star);
        Assert.Equal(stars > 0, GameControlsNew.complete_game);
        Assert.Equal(stars == 3, Time.time - start < 49f);
    }
}
