/*
 * Records the menu's current view and loads the ShipLevel scene for play.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public enum View
    {
        LEVELS
    }
    public View currentView;

    public void loadGameplayScene()
    {
        Application.LoadLevel("ShipLevel");
    }
}
