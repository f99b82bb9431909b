// Stand-in for the game engine, which these machines don't have: the host entry, the one class
// that is not the engine's API. It runs frames (Start, FixedUpdate, bodies, Update, coroutines,
// OnGUI, due destroys, a pending level load) and resets the engine's state for tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
  public static class EngineHost
  {
    // Makes the objects of the scene with that name, after LoadLevel.
    public static Action<string> sceneBuilder;
    public static bool quitRequested { get; internal set; }

    internal static List<GameObject> objects = new List<GameObject>();
    internal static List<(Object target, float at)> destroys = new List<(Object, float)>();
    internal static float frameTime, time;
    static List<(MonoBehaviour owner, IEnumerator routine, float at, int frame)> coroutines = new List<(MonoBehaviour, IEnumerator, float, int)>();
    static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
    static int frame;

    public static void Reset(Action<string> builder)
    {
      foreach (GameObject o in objects.ToArray()) Remove(o);
      destroys.Clear();
      coroutines.Clear();
      started.Clear();
      PlayerPrefs.values.Clear();
      Input.touches = new Touch[0];
      Input.keysHeld.Clear();
      Time.timeScale = 1f;
      time = frame = 0;
      quitRequested = false;
      Application.pendingLevel = null;
      Application.loadedLevelName = "";
      sceneBuilder = builder;
    }

    // A prefab is an asset: out of the scene, kept, and cloned by Instantiate.
    public static GameObject MakePrefab(GameObject prefab)
    {
      objects.Remove(prefab);
      foreach (Transform child in prefab.transform.children) MakePrefab(child.gameObject);
      return prefab;
    }

    public static void RunFrame(float seconds = 1f / 60f)
    {
      frameTime = seconds;
      frame++;
      time += Time.deltaTime;
      for (MonoBehaviour[] fresh; (fresh = Scripts().Where(s => !started.Contains(s)).ToArray()).Length > 0;)
      {
        foreach (MonoBehaviour script in fresh)
        {
          started.Add(script);
          Call(script, "Start", null);
        }
      }
      if (Time.deltaTime > 0f)
      {
        // FixedUpdate runs exactly once per frame here, with the frame's own delta, unlike Unity,
        // which runs it on its fixed step zero or more times per frame.
        Send("FixedUpdate");
        foreach (Rigidbody2D body in Live().SelectMany(o => o.components).OfType<Rigidbody2D>().Where(b => !b.isKinematic).ToArray())
        {
          // Non-kinematic bodies fall with no floor and no collisions in this stub, whereas
          // Unity's physics would stop them on colliders.
          body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
          body.transform.position += body.velocity * Time.deltaTime;
        }
      }
      Send("Update");
      foreach (var c in coroutines.ToArray())
      {
        if (c.frame < frame && time >= c.at)
        {
          coroutines.Remove(c);
          Step(c.owner, c.routine);
        }
      }
      Send("OnGUI");
      foreach (var d in destroys.ToArray())
      {
        if (time >= d.at)
        {
          destroys.Remove(d);
          Remove(d.target);
        }
      }
      if (Application.pendingLevel != null) LoadPendingLevel();
    }

    internal static IEnumerable<GameObject> Live() { return objects.Where(o => o.activeSelf).ToArray(); }

    static MonoBehaviour[] Scripts() { return Live().SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray(); }

    static void Send(string message)
    {
      foreach (MonoBehaviour script in Scripts())
      {
        // Disabled behaviours still receive FixedUpdate, Update and OnGUI in this stub, unlike
        // Unity, which skips them.
        if (started.Contains(script)) Call(script, message, null);
      }
    }

    // Calls a message method; one that returns IEnumerator runs as a coroutine.
    internal static void Call(Component component, string method, object arg)
    {
      MethodInfo m = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
      if (m == null) return;
      object result = null;
      try
      {
        result = m.Invoke(component, m.GetParameters().Length == 0 ? null : new[] { arg });
      }
      catch (TargetInvocationException e)
      {
        ExceptionDispatchInfo.Capture(e.InnerException).Throw();
      }
      IEnumerator routine = result as IEnumerator;
      if (routine != null) Step((MonoBehaviour)component, routine);
    }

    static void Step(MonoBehaviour owner, IEnumerator routine)
    {
      if (!owner || !routine.MoveNext()) return;
      WaitForSeconds wait = routine.Current as WaitForSeconds;
      coroutines.Add((owner, routine, time + (wait == null ? 0f : wait.seconds), frame));
    }

    static void Remove(Object target)
    {
      if (!target) return;
      target.destroyed = true;
      Component component = target as Component;
      if (component != null)
      {
        component.gameObject.components.Remove(component);
        return;
      }
      GameObject go = (GameObject)target;
      objects.Remove(go);
      foreach (Component c in go.components) c.destroyed = true;
      foreach (Transform child in go.transform.children) Remove(child.gameObject);
    }

    static void LoadPendingLevel()
    {
      string level = Application.pendingLevel;
      Application.pendingLevel = null;
      foreach (GameObject o in objects.ToArray())
      {
        if (!o.kept) Remove(o);
      }
      Application.loadedLevelName = level;
      if (sceneBuilder != null) sceneBuilder(level);
    }
  }
}
