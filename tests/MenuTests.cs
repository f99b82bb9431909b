/*
 * Drives the menu and screen scripts through the scene helpers and checks what they change: the
 * loaded scene, the banner's shown flag, PlayerPrefs reads, animator integers and interstitial
 * requests. Each test starts a scene and sets any PlayerPrefs before the frame that reads them. It
 * then sends the button method or message and runs a frame so any requested load completes. Banner
 * state is set to the opposite of the expected result first, so each assertion proves the call
 * changed it.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

// The engine's state is global, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Menus and screens: UIManager, MenuScript, LevelSelect, LevelClearScript, LoadingScreen.
public class MenuTests
{
  /// <summary>
  /// Counts untagged objects named AdvertisingObject, so a test can show that reloading Menu does
  /// not leave a second one.
  /// </summary>
  static int AdvertisingObjects()
  {
    return GameObject.FindGameObjectsWithTag("Untagged").Count(o => o.name == "AdvertisingObject");
  }

  [Fact]
  public void MenuMakesOneLoadedBannerAndStartGameShowsItAndLoadsLevelSelect()
  {
    Scenes.Start("Menu");
    Assert.Equal(1, AdvertisingObjects());
    Assert.True(Scenes.Banner().IsLoaded);

    // StartGame shows the banner and requests LevelSelect, which is only the loaded level once the
    // next frame has run.
    GameObject.Find("UIManager").GetComponent<UIManager>().StartGame();
    Assert.True(Scenes.Banner().IsShown);
    EngineHost.RunFrame();
    Assert.Equal("LevelSelect", Application.loadedLevelName);

    // Returning to Menu and running two frames must still find exactly one AdvertisingObject.
    Application.LoadLevel("Menu");
    Scenes.Frames(2);
    Assert.Equal(1, AdvertisingObjects());
  }

  [Fact]
  public void HelpAndPausedDialogsOpenAndClose()
  {
    Scenes.Start("Menu");
    UIManager ui = GameObject.Find("UIManager").GetComponent<UIManager>();
    Animator help = GameObject.Find("dlg_help").GetComponent<Animator>();
    Animator paused = GameObject.Find("dlg_paused").GetComponent<Animator>();
    // Help starts open and the paused animator disabled, so the test can see CloseHelp reset
    // status to 0 and OpenPaused re-enable the animator.
    help.SetInteger("status", 1);
    paused.enabled = false;

    ui.CloseHelp();
    Assert.Equal(0, help.GetInteger("status"));
    ui.OpenPaused();
    Assert.True(paused.enabled);
    Assert.Equal(1, paused.GetInteger("status"));
    Assert.True(Scenes.Banner().IsShown);
    ui.ClosePaused();
    Assert.Equal(0, paused.GetInteger("status"));
    Assert.False(Scenes.Banner().IsShown);
  }

  // A UI button calls its method by name; the banner starts the other way round.
  [Theory]
  [InlineData("ExitToMenu", null, "Menu", true)]
  [InlineData("OpenHelp", null, "Help", true)]
  [InlineData("RestartGame", null, "Menu", false)]
  [InlineData("NextLevel", null, "Level2", false)]
  [InlineData("LoadLevel", "Level3", "Level3", false)]
  [InlineData("Pause", null, null, true)]
  [InlineData("Resume", null, null, false)]
  public void MenuButtonsLoadTheirSceneAndSetTheBanner(string button, string arg, string scene, bool shown)
  {
    Scenes.Start("Menu");
    // NextLevel reads next_level, so Level2 is stored before the button is sent.
    PlayerPrefs.SetString("next_level", "Level2");
    if (shown) Scenes.Banner().Hide(); else Scenes.Banner().Show();

    GameObject.Find("UIManager").SendMessage(button, arg);
    Assert.Equal(shown, Scenes.Banner().IsShown);
    // Pause and Resume rows pass a null scene, so no load is pending and Menu is still loaded
    // after the frame.
    Assert.Equal(scene != null, Application.isLoadingLevel);
    EngineHost.RunFrame();
    Assert.Equal(scene ?? "Menu", Application.loadedLevelName);
  }

  [Fact]
  public void ExitGameShowsALoadedInterstitialAndQuits()
  {
    Scenes.Start("Menu");
    InterstitialAd before = InterstitialAd.Last;
    // ExitGame must create a new interstitial, a different Last object, which is loaded and shown,
    // and it must ask the host to quit.
    GameObject.Find("UIManager").GetComponent<UIManager>().ExitGame();
    Assert.NotSame(before, InterstitialAd.Last);
    Assert.True(InterstitialAd.Last.IsLoaded());
    Assert.True(InterstitialAd.Last.IsShown);
    Assert.True(EngineHost.quitRequested);
  }

  // A sprite button, made in a scene without the AdvertisingObject, acts by its tag.
  [Theory]
  [InlineData("help", "help", true)]
  [InlineData("menu", "LevelSelect", true)]
  [InlineData("restart", "Help", false)]
  [InlineData("nextScene", "Level2", false)]
  [InlineData("Untagged", "Level3", false)]
  public void SpriteButtonsLoadTheSceneOfTheirTag(string tag, string scene, bool shown)
  {
    // Resetting without Menu means no AdvertisingObject exists, and Help is loaded first so the
    // restart row expects Help, the scene already loaded.
    EngineHost.Reset(Scenes.Build);
    Application.LoadLevel("Help");
    EngineHost.RunFrame();
    PlayerPrefs.SetString("next_level", "Level2");
    // The button is named Level3, which is the scene the Untagged row expects.
    GameObject button = Scenes.Make("Level3", tag);
    button.AddComponent<MenuScript>();
    EngineHost.RunFrame();
    if (shown) Scenes.Banner().Hide(); else Scenes.Banner().Show();

    button.SendMessage("OnMouseDown");
    Assert.Equal(shown, Scenes.Banner().IsShown);
    Assert.True(Application.isLoadingLevel);
    EngineHost.RunFrame();
    Assert.Equal(scene, Application.loadedLevelName);
  }

  [Fact]
  public void ResumeButtonUnpauses()
  {
    Scenes.Start("Level1");
    EngineHost.RunFrame();
    // Pausing the application makes the next frame create the object tagged resume.
    GameObject.Find("spoo").SendMessage("OnApplicationPause", true);
    EngineHost.RunFrame();
    GameObject resume = GameObject.FindGameObjectWithTag("resume");
    Scenes.Banner().Show();

    resume.SendMessage("OnMouseDown");
    Assert.False(Scenes.Banner().IsShown);
    EngineHost.RunFrame();
    Assert.False(SpooControls.paused);
    Assert.Equal(1f, Time.timeScale);
    // The resume object is gone once play is unpaused.
    Assert.False(resume);
  }

  // Saved progress unlocks those buttons: each gets MenuScript and loses its lock.
  [Theory]
  [InlineData("", 1)]
  [InlineData("Level1,Level2", 2)]
  public void LevelSelectUnlocksTheSavedLevels(string saved, int unlocked)
  {
    Scenes.Start("LevelSelect");
    // Set before the first frame so LevelSelect reads it; an empty string still unlocks Level1,
    // Level1,Level2 unlocks two, and Level3 keeps its lock in both rows.
    PlayerPrefs.SetString("level_unlock", saved);
    EngineHost.RunFrame();
    for (int i = 1; i <= 3; i++)
    {
      GameObject button = GameObject.Find("Level" + i);
      Assert.Equal(i <= unlocked, button.GetComponent<MenuScript>() != null);
      Assert.Equal(i > unlocked, button.transform.FindChild("lock").gameObject.activeSelf);
    }

    // The last unlocked button must load its own level.
    GameObject.Find("Level" + unlocked).SendMessage("OnMouseDown");
    EngineHost.RunFrame();
    Assert.Equal("Level" + unlocked, Application.loadedLevelName);
  }

  [Fact]
  public void LevelClearShowsTheBannerAndTheSavedCounts()
  {
    Scenes.Start("LevelClear");
    // Counts are stored as strings and must appear unchanged in the texts tagged startText and
    // goldText.
    PlayerPrefs.SetString("stars", "2");
    PlayerPrefs.SetString("golds", "3");
    EngineHost.RunFrame();
    Assert.True(Scenes.Banner().IsShown);
    Assert.Equal("2", GameObject.FindGameObjectWithTag("startText").GetComponent<GUIText>().text);
    Assert.Equal("3", GameObject.FindGameObjectWithTag("goldText").GetComponent<GUIText>().text);
  }

  [Fact]
  public void LoadingScreenKeepsItsFirstInstanceAndShowsItsInterstitial()
  {
    Scenes.Start("Menu");
    // The first LoadingScreen requests a loaded interstitial at once; a second is destroyed within
    // a frame without a new request, and the first survives loading Help.
    Scenes.Make("loading", "Untagged").AddComponent<LoadingScreen>();
    InterstitialAd requested = InterstitialAd.Last;
    Assert.True(requested.IsLoaded());
    GameObject second = Scenes.Make("loading 2", "Untagged");
    second.AddComponent<LoadingScreen>();
    EngineHost.RunFrame();
    Assert.False(second);
    Assert.Same(requested, InterstitialAd.Last);
    Application.LoadLevel("Help");
    EngineHost.RunFrame();
    Assert.NotNull(GameObject.Find("loading"));

    // The static show call shows the interstitial that the first instance requested.
    LoadingScreen.show();
    Assert.True(requested.IsShown);
  }
}
