/*
 * xUnit tests that drive the console host's commands and read results from scene objects, static
 * fields and captured console output. Parallel runs are disabled because every test shares static
 * state: the live object list, PlayerPrefs and its file, Time.timeScale, and AdManager and
 * MoPubManager fields. xUnit builds a new instance per test, so the constructor resets that state
 * and sends Console output into a log that the ad tests search. Game time moves only through the
 * "wait" command.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from the main menu, loaded as the host loads it, and drives it with the host's commands.
public class GameTests
{
    StringWriter log = new StringWriter();

    public GameTests()
    {
        Console.SetOut(log);
        // PlayerPrefs persists to its file, so a flag left at 1 by an earlier run would otherwise
        // remove ads; saved escape and riot levels are not reset, so tests that read them set them
        // first.
        PlayerPrefs.SetInt(PreferenceManager.ADS_REMOVED_PREFERENCE, 0);
        AdManager.AD_COUNT = 0;
        AdManager.interstitial = null;
        MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.NONE;
        Time.timeScale = 1;
        EngineHost.BuildScene = Program.BuildScene;
        // Loading drops every object not kept, clearing the previous test's scene; objects marked
        // with DontDestroyOnLoad, such as each MoPubManager, remain.
        Application.LoadLevel("MainMenu");
    }

    static void Press(params string[] commands)
    {
        foreach (string command in commands)
        {
            // Plain Split(' ') keeps empty parts, so commands here must use single spaces.
            Program.Run(command.Split(' '));
        }
    }

    static float X(string name)
    {
        return GameObject.Find(name).transform.localPosition.x;
    }

    static int Count(string name)
    {
        // Clones keep the "(Clone)" suffix in their names, so shots are counted by name among all
        // live objects.
        return Object.FindObjectsOfType<GameObject>().Count(g => g.name == name);
    }

    static float ReloadBar()
    {
        return GameObject.Find("ReloadBar").GetComponent<UISprite>().fillAmount;
    }

    [Fact]
    public void SurvivalStartsAtLevelOneInShipLevel()
    {
        // Set to 7 first, so the assertion shows survival resets the level to 1.
        Constants.Selected_Level = 7;
        Press("survival");
        Assert.Equal(Constants.GAME_MODE.SURVIVAL, Constants.SelectedGameMode);
        Assert.Equal(1, Constants.Selected_Level);
        Assert.Equal("ShipLevel", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("escape", 30, 24, "LevelScreen", "RiotLevelScreen")]
    [InlineData("riot", 25, 24, "RiotLevelScreen", "LevelScreen")]
    [InlineData("riot", 24, 24, "RiotLevelScreen", "LevelScreen")]
    [InlineData("escape", 20, 20, "LevelScreen", "RiotLevelScreen")]
    public void ModeCapsProgressAt24AndSlidesInItsLevelScreen(string mode, int saved, int kept, string shown, string hidden)
    {
        PreferenceManager.setEscapeLevel(saved);
        PreferenceManager.setRiotLevel(saved);
        Press(mode);
        Assert.Equal(mode.ToUpper(), Constants.Return_Game_Mode());
        Assert.Equal(kept, mode == "escape" ? PreferenceManager.getEscapeLevel() : PreferenceManager.getRiotLevel());
        Press("wait 0.5");
        Assert.Equal(-800, X("ModeScreen"));
        Assert.Equal(800, X(shown));
        Press("wait 0.6");
        Assert.Equal(0, X(shown));
        Assert.Equal(800, X(hidden));
    }

    [Fact]
    public void FireShootsFromEveryTankAndWaitsForTheReload()
    {
        // Each fire should shoot from both tanks, giving two clones, but the second fire after 1.5
        // s adds none, and the bar at 0.5 marks a reload halfway done. After 1.6 s more (3.1 s in
        // all), a shot adds two more.
        Press("survival", "fire", "wait 1.5", "fire");
        Assert.Equal(2, Count("Rocket(Clone)"));
        Assert.Equal(0.5f, ReloadBar(), 2);
        Press("wait 1.6", "fire");
        Assert.Equal(4, Count("Rocket(Clone)"));
    }

    [Fact]
    public void GuidedFireIsRaisedOnceAfterEveryTankFired()
    {
        Press("survival");
        int raised = 0;
        // The handler checks that both tanks' guided clones already exist at the moment the event
        // is raised.
        Action counter = () => { raised++; Assert.Equal(2, Count("GuidedRocket(Clone)")); };
        tempEvent.OnGuidedFire += counter;
        // 9.9 s is 297 frames, so the second press falls inside the wait and must not raise again;
        // 0.2 s more (303 frames, 10.1 s) lets the third press fire from both tanks.
        Press("guided", "wait 9.9", "guided");
        // The event is static, so the counter is removed before later tests could raise it.
        tempEvent.OnGuidedFire -= counter;
        Assert.Equal(1, raised);
        Press("wait 0.2", "guided");
        Assert.Equal(4, Count("GuidedRocket(Clone)"));
    }

    [Fact]
    public void TankWithoutShipControllerFailsOnFire()
    {
        Press("survival");
        // A new GameObject joins the live list at once, so this untagged-by-component decoy is
        // among the PlayerTank objects when fire runs.
        new GameObject("Decoy").tag = "PlayerTank";
        Assert.Throws<NullReferenceException>(() => Press("fire"));
    }

    [Fact]
    public void PauseStopsReloadsUntilPressedAgain()
    {
        // Pausing sets timeScale to 0, so deltaTime is 0 and the 150 frames leave the bar empty
        // just after the shot; unpausing lets 5 s refill it to 1.
        Press("survival", "fire", "pause", "wait 5");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, ReloadBar());
        Press("pause", "wait 5");
        Assert.Equal(1, ReloadBar());
    }

    [Fact]
    public void ZoomSwitchesTheFieldOfView()
    {
        Press("survival", "zoom");
        // 30 is zoomedFieldOfView's default and 60 the camera's default.
        Assert.Equal(30, Camera.main.fieldOfView);
        Press("zoom");
        Assert.Equal(60, Camera.main.fieldOfView);
    }

    [Fact]
    public void ResetReloadsShipLevelAndKeepsTheLevelData()
    {
        // The loader is taken from the main menu before the reload; the check shows it survives
        // loading ShipLevel again, while the rockets are gone and a fresh reload bar is full.
        LevelDataLoader loader = LevelDataLoader.Instance;
        Press("survival", "fire", "reset");
        Assert.Equal(0, Count("Rocket(Clone)"));
        Assert.Equal(1, ReloadBar());
        Assert.Contains(loader, Object.FindObjectsOfType<LevelDataLoader>());
    }

    [Fact]
    public void GuidedTurretTurnsAboutItsLocalY()
    {
        // Turns of 30 and 60 degrees add to 90 about Y, giving (0, sin 45°, 0, cos 45°), so y and
        // w are both about 0.7071; firing must not change the rotation.
        Press("survival", "turn 30", "turn 60", "turret");
        Quaternion rotation = GameObject.Find("Tank1").transform.rotation;
        Assert.Equal(0.7071f, rotation.y, 3);
        Assert.Equal(0.7071f, rotation.w, 3);
    }

    [Fact]
    public void LevelDataComesFromEpisodeOneForEveryEpisode()
    {
        LevelDataLoader loader = LevelDataLoader.Instance;
        // Episode 4, level 2 is expected to give ep1[2], so any episode reads episode one and the
        // level indexes it directly; level 3 runs past the three entries.
        Assert.Same(loader.ep1[2], loader.getLevelData(4, 2));
        Assert.Throws<IndexOutOfRangeException>(() => loader.getLevelData(1, 3));
    }

    [Fact]
    public void LevelPositionDropsNothingByDefault()
    {
        // AddComponent runs Awake at once, even outside any built scene.
        Assert.Equal(Bonus.BonusType.NONE, new GameObject("Spawn").AddComponent<LevelPositionData>().dropType);
    }

    [Fact]
    public void MopubShowsAnInterstitialThenAVideoOnTheThirdAd()
    {
        // The second load while the state is LOADING logs "already laoded", and a show before any
        // frame has passed is expected to fail with the mode and level in the message. Three
        // frames of "wait 0.1" let MoPubManager.Update mark the ad LOADED.
        Press("survival", "adload", "adload", "adshow");
        Assert.Contains("already laoded. Ad State: LOADING", log.ToString());
        Assert.Contains("AdsFailed:SURVIVALLvl1", log.ToString());
        Press("wait 0.1", "adshow");
        Assert.Contains("MoPub shown: YOUR_MOPUB_INTERSTITIAL_AD_UNIT_ID", log.ToString());
        Press("adload", "wait 0.1", "adshow");
        // The log holds all output since the constructor, so earlier lines also satisfy later
        // Contains checks.
        Assert.Contains("MoPub shown: YOUR_MOPUB_VIDEO_AD_UNIT_ID", log.ToString());
        Assert.Contains("VideoAdsOpen:SURVIVALLvl1", log.ToString());
    }

    [Fact]
    public void AdmobShowsTheLoadedInterstitialAndRequestsTheNext()
    {
        Press("admob");
        GoogleMobileAds.Api.InterstitialAd shown = AdManager.interstitial;
        Press("admob");
        Assert.Contains("AdMob interstitial shown", log.ToString());
        // The engine's InterstitialAd loads at once and raises AdClosed inside Show, so by the
        // time Press returns, a different and already loaded interstitial is expected.
        Assert.NotSame(shown, AdManager.interstitial);
        Assert.True(AdManager.interstitial.IsLoaded());
    }

    [Fact]
    public void RemovedAdsLoadAndShowNothing()
    {
        PlayerPrefs.SetInt(PreferenceManager.ADS_REMOVED_PREFERENCE, 1);
        Press("adload", "adshow", "admob");
        PlayerPrefs.SetInt(PreferenceManager.ADS_REMOVED_PREFERENCE, 0);
        Assert.DoesNotContain("MoPub request", log.ToString());
        Assert.DoesNotContain("AdsFailed", log.ToString());
        Assert.Null(AdManager.interstitial);
    }

    [Fact]
    public void UpsightManagerIsFoundByItsTag()
    {
        // The object is tagged UpsightManager in the main menu build, and its name is expected to
        // match.
        Assert.Equal("UpsightManager", AdManager.upSightAdmanager.name);
    }
}
