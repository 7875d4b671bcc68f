/// <summary>
/// Static selection that outlives scene loads; the mode is SURVIVAL until set, and Return_Game_Mode
/// gives its enum name.
/// </summary>
public class Constants
{
    public enum GAME_MODE
    {
        SURVIVAL, ESCAPE, RIOT
    }

    public static GAME_MODE SelectedGameMode;
    public static int Selected_Level = 1;

    public static string Return_Game_Mode()
    {
        return SelectedGameMode.ToString();
    }
}
