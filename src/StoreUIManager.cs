using UnityEngine;

public class StoreUIManager : MonoBehaviour
{
    public CanvasGroup[] Submenus;

    public string currentSubmenu = "Categories";

    public void OpenSubmenu(string Name)
    {
        // Shows the submenu whose GameObject has this name at once and hides the others.
        foreach (CanvasGroup g in Submenus)
        {
            if (g.gameObject.name == Name)
            {
                currentSubmenu = Name;
                g.alpha = 1;
                g.interactable = true;
                g.blocksRaycasts = true;
            }
            else
            {
                g.alpha = 0;
                g.interactable = false;
                g.blocksRaycasts = false;
            }
        }
    }
}
