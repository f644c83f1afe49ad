/// <summary>
/// The parking levels' time limits.
/// </summary>
public class LevelControlNew {

    /// <summary>
    /// Seconds for each parking level, one for each level of the configuration ("Parking_Game 1"
    /// to "Parking_Game 25"). Levels are 1-based, so level 1 reads times[0].
    /// </summary>
    public static int[] times =
    {
        60, 60, 60, 60, 60,
        70, 70, 70, 70, 70,
        80, 80, 80, 80, 80,
        90, 90, 90, 90, 90,
        100, 100, 100, 100, 100
    };
}
