// Stand-in for the game's ad service: it shows no ads and only says that they were asked for.
using System;

public static class Monotization
{
    public static void LoadAds()
    {
        Console.WriteLine("Ads asked for");
    }
}
