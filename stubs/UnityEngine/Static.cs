// Stand-in for the game engine, which these machines don't have: input, time, saved settings,
// scene loading and the other static services, with only the members that src/ calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
  public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

  public enum KeyCode { Home }

  public struct Touch
  {
    public TouchPhase phase;
    public Vector2 position;
  }

  // Fed by the host each frame.
  public static class Input
  {
    public static Touch[] touches = new Touch[0];
    public static HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
    public static int touchCount { get { return touches.Length; } }
    public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
    // No mouse on this host.
    public static bool GetMouseButtonUp(int button) { return false; }
  }

  public static class Time
  {
    public static float timeScale = 1f;
    public static float deltaTime { get { return EngineHost.frameTime * timeScale; } }
  }

  public static class Debug
  {
    public static void Log(object message) { Console.WriteLine(message); }
  }

  public static class PlayerPrefs
  {
    internal static Dictionary<string, string> values = new Dictionary<string, string>();
    public static void SetString(string key, string value) { values[key] = value; }

    public static string GetString(string key)
    {
      string value;
      return values.TryGetValue(key, out value) ? value : "";
    }
  }

  public static class Application
  {
    internal static string pendingLevel;
    public static string loadedLevelName { get; internal set; } = "";
    public static bool isLoadingLevel { get { return pendingLevel != null; } }
    // The scene loads when the frame ends.
    public static void LoadLevel(string name) { pendingLevel = name; }
    public static void Quit() { EngineHost.quitRequested = true; }
  }

  public static class Resources
  {
    // There are no assets here.
    public static Object Load(string path) { return null; }
  }

  public static class Random
  {
  }

  public class WaitForSeconds
  {
    internal float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
  }

  public class HideInInspector : Attribute
  {
  }
}
