// Stand-in for the ad SDK's AirScript: shows no ad; it only counts what the game asks of it.
public static class AirScript {

    public static int cached;
    public static int shown;

    public static void cacheAirSmartWallAd() { cached++; }

    public static void showCachedAirSmartWallAd() { shown++; }
}
