// Stand-in for the Unity engine: the members of UnityEngine.UI that the game's scripts call.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Button : Behaviour
    {
    }

    public class Image : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }
}
