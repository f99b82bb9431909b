using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is global, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Menus and screens: UIManager, MenuScript, LevelSelect, LevelClearScript, LoadingScreen.
public class MenuTests
{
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

    GameObject.Find("UIManager").GetComponent<UIManager>().StartGame();
    Assert.True(Scenes.Banner().IsShown);
    EngineHost.RunFrame();
    Assert.Equal("LevelSelect", Application.loadedLevelName);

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
}
