/*
 * Builds in code the object tree of the menu scene: a canvas with five menus, twenty level buttons
 * each with a lock mark and a buy button, a sound controller and the store's submenus. It fills
 * the fields of UIManager and StoreUIManager from that tree. None of those scripts runs while the
 * tree is built; Player.RunFrame later sends Awake, Start and Update and resumes coroutines, and
 * Settle calls it until the menu is ready. Click finds a public handler by name, first on UI and
 * then on Store, invokes it with the line's argument and settles again, and Screen prints the
 * resulting state. A scene is built, settled, then clicked and read in any order.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The menu scene as the game's scene holds it, built from the game's classes, and the Unity
// player's part: it runs the scene's frames and hands a button's click to the handler it names.
public class MenuScene
{
    /// <summary>
    /// One frame is 1/30 s, so Settle's cap of 60 seconds of game time is about 1800 frames.
    /// </summary>
    public const float FrameLength = 1 / 30f;

    /// <summary>
    /// UI and Store are the two objects whose public methods Click may call, searched in that
    /// order.
    /// </summary>
    public readonly UIManager UI;
    public readonly StoreUIManager Store;
    /// <summary>
    /// Its length of 20 also sizes levelHide and the loop that builds the level buttons, so
    /// changing it changes how many levels the scene has.
    /// </summary>
    public readonly GameObject[] BuyButtons = new GameObject[20];
    /// <summary>
    /// Set only by Click; Program stops reading lines once it is true.
    /// </summary>
    public bool Ended { get; private set; }

    public MenuScene()
    {
        // Set before any script runs, since the tests build the store link from this value.
        Application.identifier = "com.examplestudio.game";
        // LoadScene empties Player.Objects, dropping every object of an earlier scene, so it must
        // come before the first GameObject is created or the new objects would be dropped too.
        SceneManager.LoadScene("Menu", LoadSceneMode.Single);
        GameObject canvas = new GameObject("Canvas");
        UI = canvas.AddComponent<UIManager>();
        UI.canvasObjRef = canvas;
        // The index order matters: the next line takes MainMenu from 0, LevelSelection from 2 and
        // Store from 4. Every menu starts hidden and not interactable, which is why Settle waits
        // for the open one to become interactable.
        UI.Menues = new[] { "MainMenu", "ExitMenu", "LevelSelection", "Settings", "Store" }.Select(name => Hidden(Child(canvas, name))).ToArray();
        GameObject mainMenu = UI.Menues[0].gameObject, levelSelection = UI.Menues[2].gameObject, store = UI.Menues[4].gameObject;
        // Both panels are children of MainMenu, so they show only while MainMenu is active, and
        // they start inactive.
        UI.settingsPanel = Child(mainMenu, "SettingsPanel");
        UI.exitPanel = Child(mainMenu, "ExitPanel");
        UI.settingsPanel.SetActive(false);
        UI.exitPanel.SetActive(false);

        // Each Text starts with an empty string; Settle treats LevelTxt as typed out only once it
        // is no longer empty.
        UI.MissionTitleTxt = Child(levelSelection, "MissionTitleTxt").AddComponent<Text>();
        UI.MissionDescriptionTxt = Child(levelSelection, "MissionDescriptionTxt").AddComponent<Text>();
        UI.DescriptionTxt = Child(levelSelection, "DescriptionTxt").AddComponent<Text>();
        UI.LevelTxt = Child(levelSelection, "LevelTxt").AddComponent<Text>();
        UI.ObjectiveTxt = Child(levelSelection, "ObjectiveTxt").AddComponent<Text>();
        UI.RewardTxt = Child(levelSelection, "RewardTxt").AddComponent<Text>();
        UI.GameStartPanel = Child(levelSelection, "GameStartPanel");
        UI.GameStartPanel.SetActive(false);
        UI.LevelParent = Child(levelSelection, "LevelParent");
        // Both sprites are bare objects; only their identity can tell locked from unlocked.
        UI.Locked = new Sprite();
        UI.Unlocked = new Sprite();
        UI.levelHide = new GameObject[BuyButtons.Length];
        // Names are 1-based while the index is 0-based: i = 0 builds Level1 with the children
        // Lock1 and Buy1, the buy button tagged "1".
        for (int i = 0; i < BuyButtons.Length; i++)
        {
            GameObject level = Child(UI.LevelParent, "Level" + (i + 1));
            level.AddComponent<Button>();
            // Screen and the tests tell unlocked from locked buttons by whether this Image's color
            // equals Color.white, which is also its starting color.
            level.AddComponent<Image>();
            UI.levelHide[i] = Child(level, "Lock" + (i + 1));
            BuyButtons[i] = Child(level, "Buy" + (i + 1));
            // The tag holds the 1-based level number as text, and Screen lists the tags of the buy
            // buttons that are shown.
            BuyButtons[i].tag = (i + 1).ToString();
            BuyButtons[i].AddComponent<Button>();
        }
        // Added after the loop, so it is LevelParent's last child, at child index 20 behind Level1
        // to Level20.
        Child(UI.LevelParent, "ComingSoon").AddComponent<Image>();

        // The sound controller has its own root object, outside the canvas.
        SoundController sound = new GameObject("SoundController").AddComponent<SoundController>();
        sound.MenuMusic = Child(sound.gameObject, "MenuMusic").AddComponent<AudioSource>();
        sound.ButtonClick = Child(sound.gameObject, "ButtonClick").AddComponent<AudioSource>();

        // The store script sits on the Store menu object itself.
        Store = store.AddComponent<StoreUIManager>();
        // Categories keeps the CanvasGroup defaults and stays visible while Cash starts hidden;
        // this matches the starting value "Categories" of currentSubmenu.
        Store.Submenus = new[] { Child(store, "Categories").AddComponent<CanvasGroup>(), Hidden(Child(store, "Cash")) };
    }

    // Runs frames until the objective is typed out and the open menu has faded in, for a minute of
    // game time at most.
    public void Settle()
    {
        // The loop stops once LevelTxt holds any text and the menu named by currentMenu is
        // interactable. If currentMenu names none of the five menus, Any stays false and the whole
        // minute is run.
        for (float time = 0; time < 60 && !(UI.LevelTxt.text != "" && UI.Menues.Any(g => g.gameObject.name == UI.currentMenu && g.interactable)); time += FrameLength)
        {
            Player.RunFrame(FrameLength);
        }
    }

    // A click: a handler of UIManager or StoreUIManager and the argument its button passes, such as
    // "SelectLevel 2". Answers false, with one line, when no handler has that name.
    public bool Click(string line)
    {
        // Splits off at most one argument: "SelectLevel 2" gives the name "SelectLevel" and "2", a
        // bare name gives one word, and a blank line gives none.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        // A blank line gives the empty name, which matches no method and ends in the no-handler
        // answer.
        string name = words.FirstOrDefault() ?? "";
        foreach (object target in new object[] { UI, Store })
        {
            // DeclaredOnly keeps inherited members such as StartCoroutine or print from being
            // clicked; only methods the script class itself declares can match.
            MethodInfo handler = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
            // The rest of the line is at most one argument, so only handlers with no parameter or
            // one parameter can match; a name found with the wrong count falls through to Store
            // and then to the no-handler answer.
            if (handler != null && handler.GetParameters().Length == words.Length - 1)
            {
                try
                {
                    // For a parameterless handler, Select yields an empty array and words[1] is
                    // never read. Otherwise "2" becomes the int 2, and text that cannot be
                    // converted throws inside the try and is logged.
                    handler.Invoke(target, handler.GetParameters().Select(p => Convert.ChangeType(words[1], p.ParameterType)).ToArray());
                }
                catch (Exception exception)
                {
                    // Invoke wraps a handler's exception in a TargetInvocationException, so the
                    // inner one is logged; a conversion error has no inner exception and is logged
                    // as it is.
                    Exception cause = exception.InnerException ?? exception;
                    Debug.Log(cause.GetType().Name + ": " + cause.Message);
                }
                // Also true when no active UIManager is left, such as after a handler loads
                // another scene, since that empties Player.Objects. This is set even when the
                // handler threw.
                Ended = name == "quitApplication" || UnityEngine.Object.FindObjectOfType<UIManager>() == null;
                // Settling after each click lets the coroutines the handler started run to their
                // end before the caller reads the screen.
                Settle();
                return true;
            }
        }
        Console.WriteLine("No handler: " + line.Trim());
        return false;
    }

    public string Screen()
    {
        Func<GameObject, string> shown = panel => panel.activeInHierarchy ? "shown" : "hidden";
        // Reports 1-based numbers, so the button at list index 0 is level 1; levels(true) lists
        // the buttons whose color is exactly white and levels(false) lists all the others.
        Func<bool, string> levels = white => string.Join(" ", Enumerable.Range(1, UI.LevelButtons.Count).Where(i => UI.LevelButtons[i - 1].GetComponent<Image>().color.Equals(Color.white) == white));
        // The last line lists the 1-based numbers of the lock marks still shown, so an empty list
        // means every level's mark is hidden.
        return "Menu: " + UI.currentMenu + ", store: " + Store.currentSubmenu + Environment.NewLine
            + "Mission: " + UI.MissionTitleTxt.text + " - " + UI.MissionDescriptionTxt.text + Environment.NewLine
            + "Description: " + UI.DescriptionTxt.text + Environment.NewLine
            + UI.LevelTxt.text + ", reward: " + UI.RewardTxt.text + ", start panel " + shown(UI.GameStartPanel) + Environment.NewLine
            + "Settings panel " + shown(UI.settingsPanel) + ", exit panel " + shown(UI.exitPanel) + Environment.NewLine
            + "Level buttons white: " + levels(true) + "; grey: " + levels(false) + Environment.NewLine
            + "Buy buttons: " + string.Join(" ", BuyButtons.Where(b => b.activeInHierarchy).Select(b => b.tag)) + Environment.NewLine
            + "Lock marks: " + string.Join(" ", Enumerable.Range(1, UI.levelHide.Length).Where(i => UI.levelHide[i - 1].activeInHierarchy));
    }

    /// <summary>
    /// Creating the object registers it with Player; parenting it makes its activeInHierarchy
    /// follow its parent's.
    /// </summary>
    private static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    /// <summary>
    /// Fully transparent, not interactable and not blocking raycasts, the same three settings
    /// StoreUIManager gives a hidden submenu.
    /// </summary>
    private static CanvasGroup Hidden(GameObject menu)
    {
        CanvasGroup group = menu.AddComponent<CanvasGroup>();
        group.alpha = 0;
        group.interactable = false;
        group.blocksRaycasts = false;
        return group;
    }
}
