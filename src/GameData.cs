/// <summary>
/// Holds the game's content in one static instance: a single mission of twenty levels, each an
/// objective with a cash reward that rises by 20 from 100 to 460 and then is 500 for the last. Both
/// getters index the arrays directly and zero-based, so getSelectedLevel(0, 19) is the final race,
/// and any mission other than 0 or any level past 19 throws IndexOutOfRangeException.
/// </summary>
public class GameData
{
    public static GameData Instance = new GameData();

    private Mission[] missions =
    {
        new Mission("Mission 1", "Finish all twenty levels to complete the first mission.", new Level[]
        {
            new Level("Reach the finish line", 100),
            new Level("Collect 5 coins", 120),
            new Level("Finish in under 60 seconds", 140),
            new Level("Collect 10 coins", 160),
            new Level("Avoid every obstacle", 180),
            new Level("Reach the finish without stopping", 200),
            new Level("Collect 15 coins", 220),
            new Level("Finish in under 50 seconds", 240),
            new Level("Pass all the checkpoints", 260),
            new Level("Collect 20 coins", 280),
            new Level("Finish in under 45 seconds", 300),
            new Level("Take no damage", 320),
            new Level("Collect 25 coins", 340),
            new Level("Pass the checkpoints in order", 360),
            new Level("Finish in under 40 seconds", 380),
            new Level("Collect 30 coins", 400),
            new Level("Avoid every obstacle at night", 420),
            new Level("Finish in under 35 seconds", 440),
            new Level("Collect every coin", 460),
            new Level("Win the final race", 500),
        }),
    };

    public Mission getSelectedMission(int mission)
    {
        return missions[mission];
    }

    public Level getSelectedLevel(int mission, int level)
    {
        return missions[mission].Levels[level];
    }
}
