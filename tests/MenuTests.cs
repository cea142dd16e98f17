/*
 * xUnit tests that drive MenuScene as a player would and check the menus, level buttons, saved
 * PlayerPrefs and printed lines after each click. The constructor clears PlayerPrefs and sends
 * console output to a fresh StringWriter, so each test starts from a first start unless it sets
 * keys itself before building the scene. Parallel runs are turned off because PlayerPrefs, the
 * console and Player's object list are static and shared. Level numbers in clicks and helpers are
 * zero-based, while names and texts on screen are 1-based.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    /// <summary>
    /// Collects everything printed during one test, including logs, played sounds, loaded scenes
    /// and opened links.
    /// </summary>
    private readonly StringWriter output = new StringWriter();

    public MenuTests()
    {
        // Clearing also rewrites the prefs file, so keys from an earlier test or run cannot leak
        // in.
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
    }

    private static MenuScene Start()
    {
        MenuScene scene = new MenuScene();
        scene.Settle();
        return scene;
    }

    /// <summary>
    /// Zero-based level of mission 0: Level(2) is the third level, with a reward of 140.
    /// </summary>
    private static Level Level(int index) => GameData.Instance.getSelectedLevel(0, index);

    /// <summary>
    /// FirstOf(3) is three trues followed by seventeen falses; total shortens the array, as
    /// FirstOf(3, 19) does for the first nineteen buy buttons.
    /// </summary>
    private static bool[] FirstOf(int count, int total = 20) => Enumerable.Range(0, total).Select(i => i < count).ToArray();

    private static bool[] WhiteButtons(MenuScene scene) => scene.UI.LevelButtons.Select(b => b.GetComponent<Image>().color.Equals(Color.white)).ToArray();

    private static bool[] Shown(GameObject[] objects) => objects.Select(o => o.activeInHierarchy).ToArray();

    /// <summary>
    /// The named menu must be fully visible and usable, and each of the other four must be at alpha
    /// 0 and neither interactable nor blocking raycasts.
    /// </summary>
    private static void AssertOpen(MenuScene scene, string menu)
    {
        Assert.Equal(menu, scene.UI.currentMenu);
        foreach (CanvasGroup g in scene.UI.Menues)
        {
            bool open = g.gameObject.name == menu;
            Assert.Equal(open ? 1 : 0, g.alpha);
            Assert.Equal(open, g.interactable);
            Assert.Equal(open, g.blocksRaycasts);
        }
    }

    /// <summary>
    /// Zero-based index against 1-based text: index 2 expects "Level: 3" and the reward "140", with
    /// the start panel shown.
    /// </summary>
    private static void AssertSelected(MenuScene scene, int index)
    {
        Assert.Equal(Level(index).getObjective(), scene.UI.DescriptionTxt.text);
        Assert.Equal("Level: " + (index + 1), scene.UI.LevelTxt.text);
        Assert.Equal(Level(index).getReward().ToString(), scene.UI.RewardTxt.text);
        Assert.True(scene.UI.GameStartPanel.activeInHierarchy);
    }

    private static void AssertLocked(MenuScene scene)
    {
        Assert.Equal("You have to complete the previous level", scene.UI.DescriptionTxt.text);
        Assert.False(scene.UI.GameStartPanel.activeInHierarchy);
    }

    [Fact]
    public void AFirstStartSavesTheDefaultsFadesInTheMainMenuAndTypesOutLevelOne()
    {
        MenuScene scene = new MenuScene();
        // A single frame types only the objective's first character; the level text is still empty
        // and the main menu is not yet interactable.
        Player.RunFrame(MenuScene.FrameLength);
        Assert.Equal(Level(0).getObjective().Substring(0, 1), scene.UI.DescriptionTxt.text);
        Assert.Equal("", scene.UI.LevelTxt.text);
        Assert.False(scene.UI.GameStartPanel.activeInHierarchy);
        Assert.False(scene.UI.Menues[0].interactable);

        scene.Settle();
        // A first start saves the defaults: one unlocked level, with level index 0 selected.
        Assert.Equal(1, PlayerPrefs.GetInt("TotalLevels"));
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedLevel"));
        AssertOpen(scene, "MainMenu");
        Assert.Equal(GameData.Instance.getSelectedMission(0).getName(), scene.UI.MissionTitleTxt.text);
        Assert.Equal(GameData.Instance.getSelectedMission(0).getDescription(), scene.UI.MissionDescriptionTxt.text);
        Assert.Equal(FirstOf(1), WhiteButtons(scene));
        AssertSelected(scene, 0);
        Assert.Contains("Sound played: MenuMusic", output.ToString());
        Assert.Contains("Ads asked for", output.ToString());
    }

    [Fact]
    public void ALaterStartRemovesTheLockMarksOfTheUnlockedLevelsAndSelectsTheHighest()
    {
        // With three levels unlocked, lock marks 1 to 3 are hidden and 4 to 20 are shown, and the
        // highest unlocked level, index 2, is selected.
        PlayerPrefs.SetInt("TotalLevels", 3);
        MenuScene scene = Start();
        Assert.Equal(FirstOf(3).Select(unlocked => !unlocked), Shown(scene.UI.levelHide));
        Assert.Equal(FirstOf(3), WhiteButtons(scene));
        AssertSelected(scene, 2);
    }

    [Fact]
    public void BackMovesBetweenTheMenusWithAClickSound()
    {
        MenuScene scene = Start();
        // Back from the main menu opens ExitMenu, and Back again returns to the main menu.
        scene.Click("Back");
        AssertOpen(scene, "ExitMenu");
        scene.Click("Back");
        AssertOpen(scene, "MainMenu");
        foreach (string menu in new[] { "LevelSelection", "Settings" })
        {
            // Cleared so that the click sound found next comes from this click alone.
            output.GetStringBuilder().Clear();
            scene.Click("OpenMenu " + menu);
            AssertOpen(scene, menu);
            Assert.Contains("Sound played: ButtonClick", output.ToString());
            scene.Click("Back");
            AssertOpen(scene, "MainMenu");
        }
    }

    [Fact]
    public void BackInTheStoreLeavesACategoryThenTheStore()
    {
        MenuScene scene = Start();
        scene.Click("OpenMenu Store");
        scene.Click("OpenSubmenu Cash");
        // Alphas follow the order of Submenus: Categories first, Cash second.
        Assert.Equal(new[] { 0f, 1f }, scene.Store.Submenus.Select(g => g.alpha));
        scene.Click("Back");
        Assert.Equal("Categories", scene.Store.currentSubmenu);
        Assert.Equal(new[] { 1f, 0f }, scene.Store.Submenus.Select(g => g.alpha));
        AssertOpen(scene, "Store");
        scene.Click("Back");
        AssertOpen(scene, "MainMenu");
    }

    [Fact]
    public void SelectingALevelShowsItsObjectiveAndALockedOneTheMessage()
    {
        PlayerPrefs.SetInt("TotalLevels", 2);
        MenuScene scene = Start();
        // Index 0 is level 1 and unlocked; index 2 is the third level, past the two unlocked, so
        // it shows the lock message and SelectedLevel keeps 0.
        scene.Click("SelectLevel 0");
        AssertSelected(scene, 0);
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedLevel"));
        scene.Click("SelectLevel 2");
        AssertLocked(scene);
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedLevel"));
    }

    [Fact]
    public void SelectingAnotherLevelWhileTypingRestartsTheTyping()
    {
        PlayerPrefs.SetInt("TotalLevels", 2);
        MenuScene scene = new MenuScene();
        // Forty frames of 1/30 s, about 1.3 s of game time, run without Settle, so the click comes
        // before start-up has settled. The check then needs level 1's objective whole, with no
        // text left from the earlier level.
        for (int i = 0; i < 40; i++)
        {
            Player.RunFrame(MenuScene.FrameLength);
        }
        scene.Click("SelectLevel 0");
        AssertSelected(scene, 0);
    }

    [Fact]
    public void BuyingALevelTakes200CashAndUnlocksItButNotWhenShort()
    {
        PlayerPrefs.SetInt("TotalCash", 500);
        MenuScene scene = Start();
        // Buying the second level with 500 cash leaves 300, raises TotalLevels to 2, hides Buy2
        // and selects that level; with only 100 cash the third level's purchase changes nothing.
        scene.Click("Unlocklevel2 1");
        Assert.Equal(300, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(2, PlayerPrefs.GetInt("TotalLevels"));
        Assert.False(scene.BuyButtons[1].activeInHierarchy);
        Assert.Equal(FirstOf(2), WhiteButtons(scene));
        AssertSelected(scene, 1);

        PlayerPrefs.SetInt("TotalCash", 100);
        scene.Click("Unlocklevel3 2");
        Assert.Equal(100, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(2, PlayerPrefs.GetInt("TotalLevels"));
        Assert.True(scene.BuyButtons[2].activeInHierarchy);
        AssertLocked(scene);
    }

    [Fact]
    public void PlayGameLoadsTheLoadingScene()
    {
        MenuScene scene = Start();
        // Loading another scene empties the object list, so no UIManager is found and Click marks
        // the scene ended.
        scene.Click("PlayGame");
        Assert.Contains("Scene loaded: Loading 1", output.ToString());
        Assert.True(scene.Ended);
    }

    [Fact]
    public void QuitAsksToQuit()
    {
        MenuScene scene = Start();
        scene.Click("quitApplication");
        Assert.Contains("Quit asked for", output.ToString());
        Assert.True(scene.Ended);
    }

    [Fact]
    public void TheSettingsAndExitPanelsOpenAndClose()
    {
        MenuScene scene = Start();
        scene.Click("settingsPanel_On");
        Assert.True(scene.UI.settingsPanel.activeInHierarchy);
        scene.Click("settingsPanel_Off");
        Assert.False(scene.UI.settingsPanel.activeInHierarchy);
        scene.Click("exitPanel_On");
        Assert.True(scene.UI.exitPanel.activeInHierarchy);
        scene.Click("exitPanel_Off");
        Assert.False(scene.UI.exitPanel.activeInHierarchy);
    }

    [Fact]
    public void LevelUnlockedHidesTheBuyButtonsPastTheLevelsCompleted()
    {
        // With three levels completed, buy buttons 1 to 3 stay shown, 4 to 19 are hidden and
        // button 20 stays shown.
        PlayerPrefs.SetInt("levelcompleted", 3);
        MenuScene scene = Start();
        scene.Click("levelUnlocked");
        Assert.Equal(FirstOf(3, 19).Append(true), Shown(scene.BuyButtons));
    }

    [Fact]
    public void TheLinksOpenTheirAddresses()
    {
        MenuScene scene = Start();
        foreach (string link in new[] { "MoreGames", "Rateus", "Privacy", "Share" })
        {
            scene.Click("OnButtonClick " + link);
        }
        // Built from the identifier MenuScene sets, so the rate and share links follow that value.
        string store = "https://play.google.com/store/apps/details?id=" + Application.identifier;
        // The links must be opened in click order, and the share link carries the store link in
        // the mail body.
        Assert.Equal(new[]
        {
            "Opened https://play.google.com/store/apps/developer?id=ExampleStudio",
            "Opened " + store,
            "Opened https://studio.example/privacy-policy/",
            "Opened mailto:?body=" + store,
        }, output.ToString().Split(Environment.NewLine).Where(line => line.StartsWith("Opened ")));
    }

    [Fact]
    public void AClickThatNamesNoHandlerIsAnsweredAndTheMenuGoesOn()
    {
        MenuScene scene = Start();
        // An unknown name gets false and a printed answer, and the next click is still handled as
        // usual.
        Assert.False(scene.Click("Fly"));
        Assert.Contains("No handler: Fly", output.ToString());
        scene.Click("OpenMenu Settings");
        AssertOpen(scene, "Settings");
    }
}
