/// <summary>
/// Holds one level's objective text and cash reward, fixed at construction and read through two
/// getters.
/// </summary>
public class Level
{
    private string objective;
    private int reward;

    public Level(string objective, int reward)
    {
        this.objective = objective;
        this.reward = reward;
    }

    public string getObjective()
    {
        return objective;
    }

    public int getReward()
    {
        return reward;
    }
}
