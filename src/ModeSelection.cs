/*
 * Handles the main menu's mode buttons. Survival records its mode, sets level 1 and has the menu
 * load gameplay. Escape and Riot record their mode and cap saved level progress at 24. They then
 * move the mode screen to position 1, bring their own level screen to position 0 and set the menu
 * view to levels.
 */
using UnityEngine;

public class ModeSelection : MonoBehaviour {

    public MainMenu menu;
    public AnimateTweenUsingPositionArray LevelScreen;
    public AnimateTweenUsingPositionArray RiotLevelScreen;
    public AnimateTweenUsingPositionArray ModeScreen;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnSurvivalPressed()
    {
        Constants.SelectedGameMode = Constants.GAME_MODE.SURVIVAL;
        // Survival always starts at level 1, whatever progress is stored.
        Constants.Selected_Level = 1;
        menu.loadGameplayScene();
    }

    public void OnEscapePressed()
    {
        Constants.SelectedGameMode = Constants.GAME_MODE.ESCAPE;
        // Caps the stored Escape level at 24, so a stored 30 becomes 24, while 24 or lower is left
        // as it is.
        if(PreferenceManager.getEscapeLevel() > 24)
        {
            PreferenceManager.setEscapeLevel(24);
        }
        ModeScreen.MoveToPostion(1, false, 0);
        LevelScreen.MoveToPostion(0, false, 0.5f);
        menu.currentView = MainMenu.View.LEVELS;
    }

    public void OnRiotPressed()
    {
        if (PreferenceManager.getRiotLevel() > 24)
        {
            PreferenceManager.setRiotLevel(24);
        }
        Constants.SelectedGameMode = Constants.GAME_MODE.RIOT;
        ModeScreen.MoveToPostion(1, false, 0);
        RiotLevelScreen.MoveToPostion(0, false, 0.5f);
        menu.currentView = MainMenu.View.LEVELS;
    }
}
