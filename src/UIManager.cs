/*
 * Runs the main menu scene: it fades between named CanvasGroup menus, colours level buttons by how
 * many levels are open, types out level descriptions one letter at a time, and sells level unlocks
 * for in-game cash. Saved progress lives in PlayerPrefs under TotalLevels (count of open levels),
 * SelectedLevel (zero-based index) and TotalCash, which the level methods read and write. Start
 * must run first: it gathers the level buttons, writes default prefs and selects the highest open
 * level. Selecting and unlocking share currentLevel and one typing coroutine, so each of them
 * stops running coroutines before starting a new one. OpenMenu only starts a fade; Update finishes
 * it and then makes the menu clickable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Start uses LevelParent, the mission text fields and GameData.Instance directly, so all of them
/// must exist when the scene starts.
/// </summary>
public class UIManager : MonoBehaviour
{
    public GameObject canvasObjRef;

    /// <summary>
    /// Menus are matched by their GameObject name. The strings passed to OpenMenu and the cases in
    /// Back must match those names exactly.
    /// </summary>
    public CanvasGroup[] Menues;

    /// <summary>
    /// OpenMenu sets this and Update clears it once the chosen menu is fully opaque. While it is
    /// true, Update keeps raising CurrentMenuCG's alpha.
    /// </summary>
    private bool canChange;

    private CanvasGroup CurrentMenuCG;

    /// <summary>
    /// Name of the menu opened last. Back switches on it, so a menu whose name has no case in Back
    /// makes Back do nothing.
    /// </summary>
    public string currentMenu = "MainMenu";

    /// <summary>
    /// Alpha gained per second during a fade. At 2, a menu goes from alpha 0 to 1 in half a second.
    /// </summary>
    public float changeSpeed = 2f;

    public Text DescriptionTxt;

    public Text LevelTxt;
    public Text MissionTitleTxt;
    public Text MissionDescriptionTxt;

    public GameObject GameStartPanel;

    public Text ObjectiveTxt;
    public Text RewardTxt;

    public GameObject settingsPanel;
    public GameObject exitPanel;

    public GameObject LevelParent;
    public Sprite Locked;
    public Sprite Unlocked;


    /// <summary>
    /// Seconds between typed characters. At 0.5, a 20-character objective takes 10 seconds before
    /// the level label, the reward and the start panel appear.
    /// </summary>
    public float typingSpeed = 0.5f;
    public string levelDescription = "Hello world!";
    /// <summary>
    /// Start clears and refills this list from LevelParent's children, so any buttons assigned in
    /// the inspector are replaced.
    /// </summary>
    public List<Button> LevelButtons = new List<Button>();

    private SoundController soundController;

    /// <summary>
    /// Indexed by zero-based level. removeLockMarksOfUnlockedLevels destroys entries 0 to
    /// TotalLevels - 1, so the array needs at least TotalLevels entries.
    /// </summary>
    public GameObject[] levelHide ;

    /// <summary>
    /// Zero-based index of the level on display. typeMyMessage reads it only after typing ends, to
    /// build the "Level: n" label and look up the reward.
    /// </summary>
    private int currentLevel;


    private void Start()
    {
        
        // Runs before the TotalLevels default is written below, so on a first launch GetInt
        // returns 0 and removeLockMarksOfUnlockedLevels destroys nothing.
        removeLockMarksOfUnlockedLevels();
        // The SoundController is looked up before the OpenMenu call below, so the opening call
        // already plays the click sound. If none exists, the menu just runs silently.
        soundController = FindObjectOfType<SoundController>();
        if (soundController != null)
        {
            soundController.MenuMusicPlay();
        }
        Monotization.LoadAds();
        // WaitForSeconds in the typing coroutine and Time.deltaTime in the fade both follow the
        // time scale. If it were left at 0, neither typing nor fading would advance.
        Time.timeScale = 1;
        // Makes MainMenu the fade target and hides every other group in Menues right away.
        OpenMenu("MainMenu");

        // Initial Loadup of Prefs
        if (!PlayerPrefs.HasKey("TotalLevels"))
        {
            PlayerPrefs.SetInt("TotalLevels", 1);
        }

        if (!PlayerPrefs.HasKey("SelectedLevel"))
        {
            PlayerPrefs.SetInt("SelectedLevel", 0);
        }


        LevelButtons.Clear();
        // The loop stops one short of childCount, so LevelParent's last child is not treated as a
        // level button. With 21 children, buttons 0 to 19 are gathered.
        for (int i = 0; i < LevelParent.transform.childCount - 1; i++)
        {
            LevelButtons.Add(LevelParent.transform.GetChild(i).gameObject.GetComponent<Button>());
        }

        // The mission title and description always come from mission 0.
        MissionTitleTxt.text = GameData.Instance.getSelectedMission(0).getName();
        MissionDescriptionTxt.text = GameData.Instance.getSelectedMission(0).getDescription();

        // UpdateLevelsUI is called after the TotalLevels default has been written, so on a first
        // launch button 0 shows white.
        UpdateLevelsUI();
        // Opens on the highest open level. With TotalLevels = 3, index 2 is selected and its
        // objective starts typing.
        SelectLevel(PlayerPrefs.GetInt("TotalLevels") - 1);
        
    }

    

    /// <summary>
    /// Colours each gathered button by comparing its index with TotalLevels. With TotalLevels = 4,
    /// buttons 0 to 3 turn white and the rest turn grey.
    /// </summary>
    private void UpdateLevelsUI()
    {
        for (int i = 0; i < LevelButtons.Count; i++)
        {
            if (i < PlayerPrefs.GetInt("TotalLevels"))
            {
                LevelButtons[i].GetComponent<Image>().color = Color.white;
            }
            else
            {
                LevelButtons[i].GetComponent<Image>().color = Color.grey;
            }
        }
    }

    /// <summary>
    /// Clears the level texts, types _message into DescriptionTxt one character per typingSpeed
    /// seconds, and then fills in the level label and reward. isUnlocked decides whether the start
    /// panel is shown at the end.
    /// </summary>
    IEnumerator typeMyMessage(string _message ,bool isUnlocked)
    {

        // All three texts are emptied first, so nothing from the level shown earlier stays on
        // screen while the new text is typed.
        DescriptionTxt.text = string.Empty;
        LevelTxt.text = string.Empty;
        RewardTxt.text = string.Empty;
        // The start panel stays hidden for the whole typing run, so a game cannot be started from
        // a half-shown description.
        if (GameStartPanel.activeInHierarchy)
        {
            GameStartPanel.SetActive(false);
        }

        // Each character is appended, and then the coroutine waits. The total delay is the message
        // length times typingSpeed.
        foreach (char letter in _message.ToCharArray())
        {
            DescriptionTxt.text += letter;
            yield return new WaitForSeconds(typingSpeed);
        }



        // currentLevel is zero-based, so index 0 shows as "Level: 1".
        LevelTxt.text = "Level: " + (currentLevel + 1);
        // The reward is looked up even when the level is locked, so currentLevel must be a valid
        // level index for GameData.
        RewardTxt.text = GameData.Instance.getSelectedLevel(0, currentLevel).getReward().ToString();
        // The start panel is shown only for an open level. A locked level or an unlock without
        // enough cash leaves it hidden.
        GameStartPanel.SetActive(isUnlocked);
        // This last step stops every coroutine on this component, not only this one.
        StopAllCoroutines();
    }


    // Update is called once per frame
    void Update()
    {
        if (canChange)
        {
            // Mathf.MoveTowards lands exactly on its target, so the exact check against 1 is
            // eventually met.
            if (CurrentMenuCG.alpha != 1)
            {
                // Alpha rises by Time.deltaTime * changeSpeed each frame. At 60 frames per second
                // and speed 2, that is about 0.033 per frame.
                CurrentMenuCG.alpha = Mathf.MoveTowards(CurrentMenuCG.alpha, 1, Time.deltaTime * changeSpeed);
            }
            else
            {
                // Input is enabled only once the menu is fully opaque, so a menu that is still
                // fading in cannot be clicked.
                CurrentMenuCG.interactable = true;
                CurrentMenuCG.blocksRaycasts = true;
                canChange = false;
            }
        }
    }

    /// <summary>
    /// Starts a fade to the menu whose GameObject name equals Name, and hides every other menu at
    /// once.
    /// </summary>
    public void OpenMenu(string Name)
    {
        if (soundController != null)
        {
            soundController.ButtonClickPlay();
        }
        foreach (CanvasGroup g in Menues)
        {
            // If no name matches, every menu is hidden and currentMenu keeps its old value. If two
            // groups share the name, the last one becomes the fade target.
            if (g.gameObject.name == Name)
            {
                currentMenu = Name;
                CurrentMenuCG = g;
                // The chosen group keeps its current alpha. If it is already 1, the next Update
                // simply turns input back on.
                canChange = true;
            }
            else
            {
                // The other menus drop to alpha 0 at once and stop taking clicks and raycasts.
                g.alpha = 0;
                g.interactable = false;
                g.blocksRaycasts = false;
            }
        }
    }

    /// <summary>
    /// Maps the current menu to the previous one: ExitMenu, LevelSelection and Settings return to
    /// MainMenu, and MainMenu opens ExitMenu.
    /// </summary>
    public void Back()
    {

        // Simple navigation
        switch (currentMenu)
        {
            case "ExitMenu":
                OpenMenu("MainMenu");
                break;

            case "MainMenu":
                OpenMenu("ExitMenu");
                break;

            case "LevelSelection":
                OpenMenu("MainMenu");
                break;

            case "Settings":
                OpenMenu("MainMenu");
                break;

            // Store uses two steps. From a store submenu, Back returns to Categories, and only
            // from Categories does it return to MainMenu. This needs a StoreUIManager in the
            // scene.
            case "Store":

                StoreUIManager storeUIManager = FindObjectOfType<StoreUIManager>();
                if (storeUIManager.currentSubmenu == "Categories")
                {
                    OpenMenu("MainMenu");
                }
                else
                {
                    storeUIManager.OpenSubmenu("Categories");
                }
                break;

            default:
                break;
        }
    }

    public void PlayGame()
    {
        // LoadSceneMode.Single unloads the menu scene, ending this component and its coroutines.
        SceneManager.LoadScene("Loading 1", LoadSceneMode.Single);
    }

    /// <summary>
    /// Shows the chosen level. An open level gets its objective typed and the start panel
    /// afterwards. A locked level gets a fixed message and no panel.
    /// </summary>
    public void SelectLevel(int lvl)
    {
        currentLevel = lvl;
        print(PlayerPrefs.GetInt("TotalLevels") + "Current Level");


        // Levels 0 to TotalLevels - 1 are unlocked; with TotalLevels = 2, indices 0 and 1 pass.
        if (lvl < PlayerPrefs.GetInt("TotalLevels"))
        {
            // SelectedLevel is written only for open levels, so picking a locked one keeps the
            // last open choice saved.
            PlayerPrefs.SetInt("SelectedLevel", lvl);
            levelDescription = GameData.Instance.getSelectedLevel(0, lvl).getObjective();
            // Stopping first cuts off any typing still in progress, so two messages never type
            // into DescriptionTxt at once.
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, true));
        }
        else
        {
            levelDescription = "You have to complete the previous level";
            StopAllCoroutines();
            // false keeps the start panel hidden once the message has been typed.
            StartCoroutine(typeMyMessage(levelDescription, false));
        }
    }
    /// <summary>
    /// Buys an unlock for 200 cash. It sets TotalLevels to 1, hides the object tagged "1", saves
    /// lvl as SelectedLevel and types lvl's objective. The lvl argument is used on its own and is
    /// not tied to the 1 in the name.
    /// </summary>
    public void Unlocklevel1(int lvl)
    {
        currentLevel = lvl;
        print(PlayerPrefs.GetInt("TotalLevels") + "Current Level");


        // The 200 cost is checked against the saved balance. With TotalCash = 450 the purchase
        // goes through and leaves 250; with 150 nothing is charged.
        if (PlayerPrefs.GetInt("TotalCash")>= 200)
        {
            print("merzi hy bai teri");
            // FindGameObjectWithTag returns only an active object with that tag, and the object
            // found is deactivated.
            GameObject.FindGameObjectWithTag("1").SetActive(false);
            // TotalLevels is overwritten with the method's own number, not raised. Calling it
            // while TotalLevels is higher lowers the count.
            PlayerPrefs.SetInt("TotalLevels", 1);
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 200);
            PlayerPrefs.SetInt("SelectedLevel", lvl);
            // This is called after TotalLevels has been written, so the button colours match the
            // new count.
            UpdateLevelsUI();

            levelDescription = GameData.Instance.getSelectedLevel(0, lvl).getObjective();
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, true));
        }
        else
        { 
        // Too little cash shows the same text as a locked level, and the start panel stays hidden.
        levelDescription = "You have to complete the previous level";
        StopAllCoroutines();
        StartCoroutine(typeMyMessage(levelDescription, false));
        }
    }






    /// <summary>
    /// Same purchase with TotalLevels set to 2 and tag "2". After it, buttons 0 and 1 turn white.
    /// </summary>
    public void Unlocklevel2(int lvl)
    {
        currentLevel = lvl;
        print(PlayerPrefs.GetInt("TotalLevels") + "Current Level");


        if (PlayerPrefs.GetInt("TotalCash")>= 200)
        {
            print("merzi hy bai teri");
            PlayerPrefs.SetInt("TotalLevels", 2);
            GameObject.FindGameObjectWithTag("2").SetActive(false);
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 200);
            PlayerPrefs.SetInt("SelectedLevel", lvl);
            UpdateLevelsUI();

            levelDescription = GameData.Instance.getSelectedLevel(0, lvl).getObjective();
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, true));
        }
        else
        { 
        levelDescription = "You have to complete the previous level";
        StopAllCoroutines();
        StartCoroutine(typeMyMessage(levelDescription, false));
        }
    }
    /// <summary>
    /// Same purchase for 3. With TotalCash = 600, a purchase here leaves 400.
    /// </summary>
    public void Unlocklevel3(int lvl)
    {
        currentLevel = lvl;
        print(PlayerPrefs.GetInt("TotalLevels") + "Current Level");


        if (PlayerPrefs.GetInt("TotalCash") >= 200)
        {
            print("merzi hy bai teri");
            PlayerPrefs.SetInt("TotalLevels", 3);
            GameObject.FindGameObjectWithTag("3").SetActive(false);
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 200);
            PlayerPrefs.SetInt("SelectedLevel", lvl);
            UpdateLevelsUI();

            levelDescription = GameData.Instance.getSelectedLevel(0, lvl).getObjective();
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, true));
        }
        else
        {
            levelDescription = "You have to complete the previous level";
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, false));
        }
    }
    /// <summary>
    /// Same purchase for 4. TotalLevels becomes 4, so SelectLevel accepts indices 0 to 3.
    /// </summary>
    public void Unlocklevel4(int lvl)
    {
        currentLevel = lvl;
        print(PlayerPrefs.GetInt("TotalLevels") + "Current Level");


        if (PlayerPrefs.GetInt("TotalCash") >= 200)
        {
            print("merzi hy bai teri");
            PlayerPrefs.SetInt("TotalLevels", 4);
            GameObject.FindGameObjectWithTag("4").SetActive(false);
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 200);
            PlayerPrefs.SetInt("SelectedLevel", lvl);
            UpdateLevelsUI();

            levelDescription = GameData.Instance.getSelectedLevel(0, lvl).getObjective();
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, true));
        }
        else
        {
            levelDescription = "You have to complete the previous level";
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, false));
        }
    }
    /// <summary>
    /// Same purchase for 5, with tag "5".
    /// </summary>
    public void Unlocklevel5(int lvl)
    {
        currentLevel = lvl;
        print(PlayerPrefs.GetInt("TotalLevels") + "Current Level");


        if (PlayerPrefs.GetInt("TotalCash") >= 200)
        {
            print("merzi hy bai teri");
            PlayerPrefs.SetInt("TotalLevels", 5);
            GameObject.FindGameObjectWithTag("5").SetActive(false);
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 200);
            PlayerPrefs.SetInt("SelectedLevel", lvl);
            UpdateLevelsUI();

            levelDescription = GameData.Instance.getSelectedLevel(0, lvl).getObjective();
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, true));
        }
        else
        {
            levelDescription = "You have to complete the previous level";
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, false));
        }
    }
    /// <summary>
    /// Same purchase for 6. SetActive(false) hides the tagged object but keeps it, unlike Destroy
    /// in removeLockMarksOfUnlockedLevels.
    /// </summary>
    public void Unlocklevel6(int lvl)
    {
        currentLevel = lvl;
        print(PlayerPrefs.GetInt("TotalLevels") + "Current Level");


        if (PlayerPrefs.GetInt("TotalCash") >= 200)
        {
            print("merzi hy bai teri");
            PlayerPrefs.SetInt("TotalLevels", 6);
            GameObject.FindGameObjectWithTag("6").SetActive(false);
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 200);
            PlayerPrefs.SetInt("SelectedLevel", lvl);
            UpdateLevelsUI();

            levelDescription = GameData.Instance.getSelectedLevel(0, lvl).getObjective();
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, true));
        }
        else
        {
            levelDescription = "You have to complete the previous level";
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, false));
        }
    }
    /// <summary>
    /// Same purchase for 7, with tag "7".
    /// </summary>
    public void Unlocklevel7(int lvl)
    {
        currentLevel = lvl;
        print(PlayerPrefs.GetInt("TotalLevels") + "Current Level");


        if (PlayerPrefs.GetInt("TotalCash") >= 200)
        {
            print("merzi hy bai teri");
            PlayerPrefs.SetInt("TotalLevels", 7);
            GameObject.FindGameObjectWithTag("7").SetActive(false);
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 200);
            PlayerPrefs.SetInt("SelectedLevel", lvl);
            UpdateLevelsUI();

            levelDescription = GameData.Instance.getSelectedLevel(0, lvl).getObjective();
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, true));
        }
        else
        {
            levelDescription = "You have to complete the previous level";
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, false));
        }
    }
    /// <summary>
    /// Same purchase for 8. A balance of exactly 200 passes the &gt;= check and leaves 0.
    /// </summary>
    public void Unlocklevel8(int lvl)
    {
        currentLevel = lvl;
        print(PlayerPrefs.GetInt("TotalLevels") + "Current Level");


        if (PlayerPrefs.GetInt("TotalCash") >= 200)
        {
            print("merzi hy bai teri");
            PlayerPrefs.SetInt("TotalLevels", 8);
            GameObject.FindGameObjectWithTag("8").SetActive(false);
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 200);
            PlayerPrefs.SetInt("SelectedLevel", lvl);
            UpdateLevelsUI();

            levelDescription = GameData.Instance.getSelectedLevel(0, lvl).getObjective();
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, true));
        }
        else
        {
            levelDescription = "You have to complete the previous level";
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, false));
        }
    }
    /// <summary>
    /// Same purchase for 9, with tag "9".
    /// </summary>
    public void Unlocklevel9(int lvl)
    {
        currentLevel = lvl;
        print(PlayerPrefs.GetInt("TotalLevels") + "Current Level");


        if (PlayerPrefs.GetInt("TotalCash") >= 200)
        {
            print("merzi hy bai teri");
            PlayerPrefs.SetInt("TotalLevels", 9);
            GameObject.FindGameObjectWithTag("9").SetActive(false);
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 200);
            PlayerPrefs.SetInt("SelectedLevel", lvl);
            UpdateLevelsUI();

            levelDescription = GameData.Instance.getSelectedLevel(0, lvl).getObjective();
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, true));
        }
        else
        {
            levelDescription = "You have to complete the previous level";
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, false));
        }
    }
    /// <summary>
    /// Same purchase for 10. The tag string matches the method number.
    /// </summary>
    public void Unlocklevel10(int lvl)
    {
        currentLevel = lvl;
        print(PlayerPrefs.GetInt("TotalLevels") + "Current Level");


        if (PlayerPrefs.GetInt("TotalCash") >= 200)
        {
            print("merzi hy bai teri");
            PlayerPrefs.SetInt("TotalLevels", 10);
            GameObject.FindGameObjectWithTag("10").SetActive(false);
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 200);
            PlayerPrefs.SetInt("SelectedLevel", lvl);
            UpdateLevelsUI();

            levelDescription = GameData.Instance.getSelectedLevel(0, lvl).getObjective();
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, true));
        }
        else
        {
            levelDescription = "You have to complete the previous level";
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, false));
        }
    }
    /// <summary>
    /// Same purchase for 11, with tag "11".
    /// </summary>
    public void Unlocklevel11(int lvl)
    {
        currentLevel = lvl;
        print(PlayerPrefs.GetInt("TotalLevels") + "Current Level");


        if (PlayerPrefs.GetInt("TotalCash") >= 200)
        {
            print("merzi hy bai teri");
            PlayerPrefs.SetInt("TotalLevels", 11);
            GameObject.FindGameObjectWithTag("11").SetActive(false);
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 200);
            PlayerPrefs.SetInt("SelectedLevel", lvl);
            UpdateLevelsUI();

            levelDescription = GameData.Instance.getSelectedLevel(0, lvl).getObjective();
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, true));
        }
        else
        {
            levelDescription = "You have to complete the previous level";
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, false));
        }
    }
    /// <summary>
    /// Same purchase for 12. After it, the next Start destroys levelHide entries 0 to 11.
    /// </summary>
    public void Unlocklevel12(int lvl)
    {
        currentLevel = lvl;
        print(PlayerPrefs.GetInt("TotalLevels") + "Current Level");


        if (PlayerPrefs.GetInt("TotalCash") >= 200)
        {
            print("merzi hy bai teri");
            PlayerPrefs.SetInt("TotalLevels", 12);
            GameObject.FindGameObjectWithTag("12").SetActive(false);
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 200);
            PlayerPrefs.SetInt("SelectedLevel", lvl);
            UpdateLevelsUI();

            levelDescription = GameData.Instance.getSelectedLevel(0, lvl).getObjective();
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, true));
        }
        else
        {
            levelDescription = "You have to complete the previous level";
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, false));
        }
    }
    /// <summary>
    /// Same purchase for 13, with tag "13".
    /// </summary>
    public void Unlocklevel13(int lvl)
    {
        currentLevel = lvl;
        print(PlayerPrefs.GetInt("TotalLevels") + "Current Level");


        if (PlayerPrefs.GetInt("TotalCash") >= 200)
        {
            print("merzi hy bai teri");
            PlayerPrefs.SetInt("TotalLevels", 13);
            GameObject.FindGameObjectWithTag("13").SetActive(false);
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 200);
            PlayerPrefs.SetInt("SelectedLevel", lvl);
            UpdateLevelsUI();

            levelDescription = GameData.Instance.getSelectedLevel(0, lvl).getObjective();
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, true));
        }
        else
        {
            levelDescription = "You have to complete the previous level";
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, false));
        }
    }
    /// <summary>
    /// Same purchase for 14, with tag "14".
    /// </summary>
    public void Unlocklevel14(int lvl)
    {
        currentLevel = lvl;
        print(PlayerPrefs.GetInt("TotalLevels") + "Current Level");


        if (PlayerPrefs.GetInt("TotalCash") >= 200)
        {
            print("merzi hy bai teri");
            PlayerPrefs.SetInt("TotalLevels", 14);
            GameObject.FindGameObjectWithTag("14").SetActive(false);
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 200);
            PlayerPrefs.SetInt("SelectedLevel", lvl);
            UpdateLevelsUI();

            levelDescription = GameData.Instance.getSelectedLevel(0, lvl).getObjective();
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, true));
        }
        else
        {
            levelDescription = "You have to complete the previous level";
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, false));
        }
    }
    /// <summary>
    /// Same purchase for 15, with tag "15".
    /// </summary>
    public void Unlocklevel15(int lvl)
    {
        currentLevel = lvl;
        print(PlayerPrefs.GetInt("TotalLevels") + "Current Level");


        if (PlayerPrefs.GetInt("TotalCash") >= 200)
        {
            print("merzi hy bai teri");
            PlayerPrefs.SetInt("TotalLevels", 15);
            GameObject.FindGameObjectWithTag("15").SetActive(false);
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 200);
            PlayerPrefs.SetInt("SelectedLevel", lvl);
            UpdateLevelsUI();

            levelDescription = GameData.Instance.getSelectedLevel(0, lvl).getObjective();
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, true));
        }
        else
        {
            levelDescription = "You have to complete the previous level";
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, false));
        }
    }
    /// <summary>
    /// Same purchase for 16, with tag "16".
    /// </summary>
    public void Unlocklevel16(int lvl)
    {
        currentLevel = lvl;
        print(PlayerPrefs.GetInt("TotalLevels") + "Current Level");


        if (PlayerPrefs.GetInt("TotalCash") >= 200)
        {
            print("merzi hy bai teri");
            PlayerPrefs.SetInt("TotalLevels", 16);
            GameObject.FindGameObjectWithTag("16").SetActive(false);
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 200);
            PlayerPrefs.SetInt("SelectedLevel", lvl);
            UpdateLevelsUI();

            levelDescription = GameData.Instance.getSelectedLevel(0, lvl).getObjective();
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, true));
        }
        else
        {
            levelDescription = "You have to complete the previous level";
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, false));
        }
    }
    /// <summary>
    /// Same purchase for 17, with tag "17".
    /// </summary>
    public void Unlocklevel17(int lvl)
    {
        currentLevel = lvl;
        print(PlayerPrefs.GetInt("TotalLevels") + "Current Level");


        if (PlayerPrefs.GetInt("TotalCash") >= 200)
        {
            print("merzi hy bai teri");
            PlayerPrefs.SetInt("TotalLevels", 17);
            GameObject.FindGameObjectWithTag("17").SetActive(false);
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 200);
            PlayerPrefs.SetInt("SelectedLevel", lvl);
            UpdateLevelsUI();

            levelDescription = GameData.Instance.getSelectedLevel(0, lvl).getObjective();
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, true));
        }
        else
        {
            levelDescription = "You have to complete the previous level";
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, false));
        }
    }
    /// <summary>
    /// Same purchase for 18, with tag "18".
    /// </summary>
    public void Unlocklevel18(int lvl)
    {
        currentLevel = lvl;
        print(PlayerPrefs.GetInt("TotalLevels") + "Current Level");


        if (PlayerPrefs.GetInt("TotalCash") >= 200)
        {
            print("merzi hy bai teri");
            PlayerPrefs.SetInt("TotalLevels", 18);
            GameObject.FindGameObjectWithTag("18").SetActive(false);
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 200);
            PlayerPrefs.SetInt("SelectedLevel", lvl);
            UpdateLevelsUI();

            levelDescription = GameData.Instance.getSelectedLevel(0, lvl).getObjective();
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, true));
        }
        else
        {
            levelDescription = "You have to complete the previous level";
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, false));
        }
    }
    /// <summary>
    /// Same purchase for 19, with tag "19".
    /// </summary>
    public void Unlocklevel19(int lvl)
    {
        currentLevel = lvl;
        print(PlayerPrefs.GetInt("TotalLevels") + "Current Level");


        if (PlayerPrefs.GetInt("TotalCash") >= 200)
        {
            print("merzi hy bai teri");
            PlayerPrefs.SetInt("TotalLevels", 19);
            GameObject.FindGameObjectWithTag("19").SetActive(false);
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 200);
            PlayerPrefs.SetInt("SelectedLevel", lvl);
            UpdateLevelsUI();

            levelDescription = GameData.Instance.getSelectedLevel(0, lvl).getObjective();
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, true));
        }
        else
        {
            levelDescription = "You have to complete the previous level";
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, false));
        }
    }
    /// <summary>
    /// Same purchase for 20. TotalLevels becomes 20, so buttons 0 to 19 turn white.
    /// </summary>
    public void Unlocklevel20(int lvl)
    {
        currentLevel = lvl;
        print(PlayerPrefs.GetInt("TotalLevels") + "Current Level");


        if (PlayerPrefs.GetInt("TotalCash") >= 200)
        {
            print("merzi hy bai teri");
            PlayerPrefs.SetInt("TotalLevels", 20);
            GameObject.FindGameObjectWithTag("20").SetActive(false);
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 200);
            PlayerPrefs.SetInt("SelectedLevel", lvl);
            UpdateLevelsUI();

            levelDescription = GameData.Instance.getSelectedLevel(0, lvl).getObjective();
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, true));
        }
        else
        {
            levelDescription = "You have to complete the previous level";
            StopAllCoroutines();
            StartCoroutine(typeMyMessage(levelDescription, false));
        }
    }



    /// <summary>
    /// Application.Quit has no effect inside the editor; it only closes a built player.
    /// </summary>
    public void quitApplication()
    {
        Application.Quit();
    }

    /// <summary>
    /// Chooses an action by exact, case-sensitive string. A string that matches no branch does
    /// nothing.
    /// </summary>
    public void OnButtonClick(string typeOfButton)
    {
        if (typeOfButton.Equals("Share"))
        {
            // Share
            Application.OpenURL("mailto:?body=https://play.google.com/store/apps/details?id=" + Application.identifier);
        }
        else if (typeOfButton.Equals("MoreGames"))
        {
            // More Games
            Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");


        }
        else if (typeOfButton.Equals("Rateus"))
        {
            // Rate  Us
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);

        }
        else if (typeOfButton.Equals("Privacy"))
        {
            // Privacy Policy
            Application.OpenURL("https://studio.example/privacy-policy/");


        }
    }



    /// <summary>
    /// Hides the objects tagged "1" to "19" whose threshold is at or above the saved levelcompleted
    /// value, which reads 0 when unset.
    /// </summary>
    public void levelUnlocked()

    {
        // With levelcompleted unset, GetInt returns 0, so every condition holds and all nineteen
        // tagged objects are deactivated.
        if (PlayerPrefs.GetInt("levelcompleted") <= 0)
        {
            GameObject.FindGameObjectWithTag("1").SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelcompleted") <= 1)
        {
            GameObject.FindGameObjectWithTag("2").SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelcompleted") <= 2)
        {
            GameObject.FindGameObjectWithTag("3").SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelcompleted") <= 3)
        {
            GameObject.FindGameObjectWithTag("4").SetActive(false);
        }
        // From tag 5 on, the threshold equals the tag number; tags 1 to 4 use one less than
        // theirs. With levelcompleted = 4, tags 1 to 4 stay active and tags 5 to 19 are hidden.
        if (PlayerPrefs.GetInt("levelcompleted") <= 5)
        {
            GameObject.FindGameObjectWithTag("5").SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelcompleted") <= 6)
        {
            GameObject.FindGameObjectWithTag("6").SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelcompleted") <= 7)
        {
            GameObject.FindGameObjectWithTag("7").SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelcompleted") <= 8)
        {
            GameObject.FindGameObjectWithTag("8").SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelcompleted") <= 9)
        {
            GameObject.FindGameObjectWithTag("9").SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelcompleted") <= 10)
        {
            GameObject.FindGameObjectWithTag("10").SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelcompleted") <= 11)
        {
            GameObject.FindGameObjectWithTag("11").SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelcompleted") <= 12)
        {
            GameObject.FindGameObjectWithTag("12").SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelcompleted") <= 13)
        {
            GameObject.FindGameObjectWithTag("13").SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelcompleted") <= 14)
        {
            GameObject.FindGameObjectWithTag("14").SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelcompleted") <= 15)
        {
            GameObject.FindGameObjectWithTag("15").SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelcompleted") <= 16)
        {
            GameObject.FindGameObjectWithTag("16").SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelcompleted") <= 17)
        {
            GameObject.FindGameObjectWithTag("17").SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelcompleted") <= 18)
        {
            GameObject.FindGameObjectWithTag("18").SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelcompleted") <= 19)
        {
            GameObject.FindGameObjectWithTag("19").SetActive(false);
        }

    }



    /// <summary>
    /// Plays the click sound when a SoundController was found, then shows the settings panel.
    /// </summary>
    public void settingsPanel_On()
    {
        if (soundController != null)
        {
            soundController.ButtonClickPlay();
        }
        settingsPanel.SetActive(true);
    }
    public void settingsPanel_Off()
    {
        if (soundController != null)
        {
            soundController.ButtonClickPlay();
        }
        settingsPanel.SetActive(false);
    }
    /// <summary>
    /// The exit panel toggles play no sound, unlike the settings panel toggles.
    /// </summary>
    public void exitPanel_On()
    {
        exitPanel.SetActive(true);
    }
    public void exitPanel_Off()
    {
        exitPanel.SetActive(false);
    }

    /// <summary>
    /// Destroys the lock marks of open levels. With TotalLevels = 3, it destroys levelHide[0], [1]
    /// and [2]. Destroy takes effect at the end of the frame.
    /// </summary>
    void removeLockMarksOfUnlockedLevels()
    {
        for (int i = 0; i <= PlayerPrefs.GetInt("TotalLevels")-1; i++)
        {
            Destroy(levelHide[i]);
        }
    }
}
