// Console host: does Unity's part. It builds the scenes, runs frames and turns typed commands into button presses.
using System;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public class Program
{
    public static void Main()
    {
        // Application.LoadLevel calls this delegate to fill each scene, so it must be set before
        // the first load; left null, the load throws NullReferenceException.
        EngineHost.BuildScene = BuildScene;
        // The event is static, so this handler stays subscribed across scene reloads and prints on
        // every raise for the whole run.
        tempEvent.OnGuidedFire += () => { Console.WriteLine("OnGuidedFire raised"); };
        Application.LoadLevel("MainMenu");
        string line;
        // ReadLine gives null at end of input, which ends the loop and the program.
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                // RemoveEmptyEntries drops doubled spaces, so "wait  2" still yields two parts; a
                // blank line yields an empty array, which Run reports as an unknown command.
                Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                // A failing command, such as one with a missing argument, a bad number or a name
                // not in the current scene, is reported by type and message, and the loop reads
                // the next line.
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
        }
    }

    // Builds what the scene files hold in the editor.
    public static void BuildScene(string scene)
    {
        // Any other scene name builds nothing, leaving only objects kept by DontDestroyOnLoad.
        if (scene == "MainMenu")
        {
            ModeSelection modes = Add<ModeSelection>("ModeSelection");
            modes.menu = Add<MainMenu>("MainMenu");
            // ModeScreen starts shown and leaves to the left at -800; both level screens start
            // hidden to the right at 800.
            modes.ModeScreen = Screen("ModeScreen", -800, 0);
            modes.LevelScreen = Screen("LevelScreen", 800, 1);
            modes.RiotLevelScreen = Screen("RiotLevelScreen", 800, 1);
            LevelDataLoader loader = Add<LevelDataLoader>("LevelDataLoader");
            loader.ep1 = new LevelData[] { Add<LevelData>("Level1"), Add<LevelData>("Level2"), Add<LevelData>("Level3") };
            Add<MoPubManager>("MoPubManager");
            Add<UpsightAdmanager>("UpsightManager", "UpsightManager");
        }
        else if (scene == "ShipLevel")
        {
            // Run finds the HUD by this object name, and "pause" sends OnClick to the same object.
            tempEvent hud = Add<tempEvent>("PauseButton");
            // reloadBar is a private instance field, so it is set by reflection; if the field is
            // renamed, GetField returns null and SetValue throws NullReferenceException.
            typeof(tempEvent).GetField("reloadBar", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(hud, Add<UISprite>("ReloadBar"));
            Add<HUDController>("HUDCamera");
            Add<CameraEffects>("CameraHolder", "cameraholder");
            // Camera.main finds the camera by this MainCamera tag.
            Add<Camera>("MainCamera", "MainCamera");
            // Plain scene objects serve as the prefabs, so each shot adds a "Rocket(Clone)" or
            // "GuidedRocket(Clone)" object beside them.
            GameObject rocket = new GameObject("Rocket");
            GameObject guidedRocket = new GameObject("GuidedRocket");
            // Two tanks are built: Tank1 at x 10 and Tank2 at x 20, both tagged PlayerTank and
            // sharing the same two prefabs.
            for (int i = 1; i <= 2; i++)
            {
                ShipController ship = Add<ShipController>("Tank" + i, "PlayerTank");
                ship.transform.position = new Vector3(i * 10, 0, 0);
                ship.rocket = rocket;
                ship.guidedRocket = guidedRocket;
                ship.gameObject.AddComponent<GuidedTurretController>();
            }
        }
    }

    // A screen at position 0 is on screen, at 1 off it.
    static AnimateTweenUsingPositionArray Screen(string name, float offScreenX, int start)
    {
        AnimateTweenUsingPositionArray screen = Add<AnimateTweenUsingPositionArray>(name);
        screen.positions = new Vector3[] { new Vector3(0, 0, 0), new Vector3(offScreenX, 0, 0) };
        // start picks the starting index into positions.
        screen.transform.localPosition = screen.positions[start];
        return screen;
    }

    /// <summary>
    /// The new() constraint is required by AddComponent; the tag defaults to "Untagged".
    /// </summary>
    static T Add<T>(string name, string tag = "Untagged") where T : Component, new()
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        return go.AddComponent<T>();
    }

    static T Get<T>(string name) where T : Component
    {
        // Find returns null when no live object has the name, so a command meant for the other
        // scene fails with NullReferenceException, for example "fire" on the main menu, where no
        // PauseButton exists.
        return GameObject.Find(name).GetComponent<T>();
    }

    public static void Run(string[] command)
    {
        switch (command.Length == 0 ? "" : command[0])
        {
            case "survival": Get<ModeSelection>("ModeSelection").OnSurvivalPressed(); break;
            case "escape": Get<ModeSelection>("ModeSelection").OnEscapePressed(); break;
            case "riot": Get<ModeSelection>("ModeSelection").OnRiotPressed(); break;
            case "fire": Get<tempEvent>("PauseButton").fireButton(); break;
            case "guided": Get<tempEvent>("PauseButton").fireGuidedButton(); break;
            case "zoom": Get<tempEvent>("PauseButton").zoom(); break;
            case "reset": Get<tempEvent>("PauseButton").reset(); break;
            case "pause": GameObject.Find("PauseButton").SendMessage("OnClick"); break;
            // turn reads its angle from command[1]; without it, IndexOutOfRangeException is
            // thrown, and a non-number gives FormatException.
            case "turn": Get<GuidedTurretController>("Tank1").turnTurret(float.Parse(command[1])); break;
            case "turret": Get<GuidedTurretController>("Tank1").fire(); break;
            case "level": Console.WriteLine(LevelDataLoader.Instance.getLevelData(int.Parse(command[1]), int.Parse(command[2])).name); break;
            case "adload": AdManager.LoadMopub(); break;
            case "adshow": AdManager.ShowMopub(); break;
            case "admob": AdManager.ShowAdmobInterstitial(); break;
            case "upsight": Console.WriteLine(AdManager.upSightAdmanager.name); break;
            case "wait":
                // Runs round(seconds × 30) frames of 1/30 s each: "wait 0.5" gives 15 frames and
                // "wait 1.5" gives 45. RunFrame scales each step by Time.timeScale, so while
                // paused the frames pass but game time does not.
                for (int frame = 0; frame < Math.Round(float.Parse(command[1]) * 30); frame++)
                {
                    EngineHost.RunFrame(1f / 30);
                }
                break;
            case "state":
                Console.WriteLine("scene " + Application.loadedLevelName + ", mode " + Constants.SelectedGameMode + ", level " + Constants.Selected_Level
                    + ", saved escape " + PreferenceManager.getEscapeLevel() + ", saved riot " + PreferenceManager.getRiotLevel());
                // Lists every live GameObject, including those kept across loads, with its world
                // position and rotation.
                foreach (GameObject go in Object.FindObjectsOfType<GameObject>())
                {
                    Console.WriteLine(go.name + " " + go.transform.position + " " + go.transform.rotation);
                }
                // Any scene but MainMenu is read as ShipLevel, which must hold ReloadBar and a
                // camera tagged MainCamera.
                if (Application.loadedLevelName == "MainMenu")
                {
                    Console.WriteLine("menu view " + Get<MainMenu>("MainMenu").currentView);
                }
                else
                {
                    Console.WriteLine("reload bar " + Get<UISprite>("ReloadBar").fillAmount + ", field of view " + Camera.main.fieldOfView);
                }
                Console.WriteLine("timeScale " + Time.timeScale + ", AD_COUNT " + AdManager.AD_COUNT + ", MoPub " + MoPubManager.INTERSTITIAL_AD_STATE);
                break;
            default: Console.WriteLine("Unknown command: " + string.Join(" ", command)); break;
        }
    }
}
