using System;

// Plays the Unity player's part for the menu scene: starts it, then reads one click a line, such as
// "OpenMenu Settings" or "SelectLevel 2", and prints the screen after each.
public static class Program
{
    public static void Main()
    {
        MenuScene scene = new MenuScene();
        scene.Settle();
        Console.WriteLine(scene.Screen());
        string line;
        while (!scene.Ended && (line = Console.ReadLine()) != null)
        {
            if (scene.Click(line) && !scene.Ended)
            {
                Console.WriteLine(scene.Screen());
            }
        }
    }
}
