/// <summary>
/// Holds a mission's name, description and levels; name and description are fixed, while Levels is
/// a public field that can be replaced.
/// </summary>
public class Mission
{
    private string name;
    private string description;
    public Level[] Levels;

    public Mission(string name, string description, Level[] levels)
    {
        this.name = name;
        this.description = description;
        Levels = levels;
    }

    public string getName()
    {
        return name;
    }

    public string getDescription()
    {
        return description;
    }
}
