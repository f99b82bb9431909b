// The start: does the engine's part and plays the game's main path, one line a step.
using System;
using UnityEngine;

public static class Program
{
  /// <summary>
  /// Assigned once Level1 has loaded. Step reads it only while Level1 is the loaded scene, so it
  /// can still be null before then.
  /// </summary>
  static GameObject spoo;

  public static void Main()
  {
    Scenes.Start("Menu");
    Step("Menu");
    GameObject.Find("UIManager").GetComponent<UIManager>().StartGame();
    // Any level load requested during a frame happens at that frame's end, and the new scene's
    // scripts get Start in the following frame, so two frames pass before the new scene is read.
    Scenes.Frames(2);
    Step("StartGame");
    GameObject.Find("Level1").SendMessage("OnMouseDown");
    Scenes.Frames(2);
    spoo = GameObject.Find("spoo");
    Step("clicked Level1");
    // The button's rect is set by Scenes.Button. Press puts a Began touch one pixel inside it for
    // a frame, then leaves a Stationary touch there until Lift clears it.
    GUITexture right = spoo.GetComponent<PlayerController>().guiRight;
    Scenes.Press(right);
    foreach (string pickup in new[] { "gold", "star" })
    {
      GameObject target = GameObject.Find(pickup);
      while (spoo.transform.position.x < target.transform.position.x) EngineHost.RunFrame();
      Scenes.Touch(spoo, target);
      // Scenes.Touch has already sent OnTriggerEnter2D both ways. The matching destroy message is
      // then sent to the pickup by hand.
      target.SendMessage(pickup == "gold" ? "DestroyGold" : "DestroyStar");
      Step("holding right, touched the " + pickup);
    }
    Scenes.Lift(right);
    Step("finger lifted");
    while (Application.loadedLevelName != "LevelClear") EngineHost.RunFrame();
    // LevelClear is built at the end of the frame that loads it. This extra frame runs its
    // scripts' Start before Step reads its texts.
    EngineHost.RunFrame();
    Step("level won");
    GameObject.Find("btn_menu").SendMessage("OnMouseDown");
    Scenes.Frames(2);
    Step("menu button");
  }

  static string Text(string name)
  {
    return GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;
  }

  static void Step(string what)
  {
    string line = what + ": scene " + Application.loadedLevelName;
    if (Application.loadedLevelName == "Level1")
    {
      line += string.Format(", spoo at ({0:0.00}, {1:0.00}), gold {2}, star {3}", spoo.transform.position.x, spoo.transform.position.y, Text("txt_gold"), Text("txt_star"));
    }
    if (Application.loadedLevelName == "LevelClear")
    {
      line += ", stars " + GameObject.Find("startText").GetComponent<GUIText>().text + ", golds " + GameObject.Find("goldText").GetComponent<GUIText>().text;
    }
    if (Application.loadedLevelName == "LevelSelect")
    {
      // The Level2 entry counts as locked while its lock child is active.
      line += ", Level2 " + (GameObject.Find("Level2").transform.FindChild("lock").gameObject.activeSelf ? "locked" : "unlocked");
    }
    line += ", banner " + (Scenes.Banner().IsShown ? "shown" : "hidden");
    // GetString gives an empty string for a key never set, so unset prefs print as ''.
    Console.WriteLine(line + ", next_level '" + PlayerPrefs.GetString("next_level") + "', level_unlock '" + PlayerPrefs.GetString("level_unlock") + "'");
  }
}
