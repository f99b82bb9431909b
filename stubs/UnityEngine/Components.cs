// Stand-in for the game engine, which these machines don't have: the built-in components and
// assets, with only the members that src/ calls. It draws nothing and plays no sound.
using System.Collections.Generic;

namespace UnityEngine
{
  public class Animator : Behaviour
  {
    Dictionary<string, int> integers = new Dictionary<string, int>();

    // For the host: the hash of the state last played.
    public int playedState { get; private set; }

    public void SetInteger(string name, int value) { integers[name] = value; }

    public int GetInteger(string name)
    {
      int value;
      integers.TryGetValue(name, out value);
      return value;
    }

    public void Play(int stateNameHash) { playedState = stateNameHash; }

    public static int StringToHash(string name)
    {
      int hash = 17;
      foreach (char c in name) hash = hash * 31 + c;
      return hash;
    }

    internal override Component Copy()
    {
      Animator copy = (Animator)base.Copy();
      copy.integers = new Dictionary<string, int>(integers);
      return copy;
    }
  }

  public class Collider2D : Behaviour
  {
  }

  public class Rigidbody2D : Component
  {
    public Vector2 velocity;
    public bool isKinematic;
    public float gravityScale = 1f;
    public bool fixedAngle;

    // A unit mass pushed for one fixed step of 0.02 s.
    public void AddForce(Vector2 force) { velocity = new Vector2(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f); }
  }

  public struct RaycastHit2D
  {
    public Vector2 normal;
  }

  public class Material : Object
  {
    public Color color;
  }

  public class SpriteRenderer : Component
  {
    public Material material = new Material();
  }

  public class GUIText : Behaviour
  {
    public string text;
  }

  public class GUITexture : Behaviour
  {
    public Texture2D texture;
    public Rect pixelInset;

    public bool HitTest(Vector3 screenPosition, Camera camera)
    {
      return screenPosition.x >= pixelInset.x && screenPosition.x < pixelInset.x + pixelInset.width
        && screenPosition.y >= pixelInset.y && screenPosition.y < pixelInset.y + pixelInset.height;
    }
  }

  public class Texture2D : Object
  {
  }

  public class Sprite : Object
  {
  }

  public class AudioClip : Object
  {
  }

  public class AudioSource : Behaviour
  {
    public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
  }

  public class Camera : Behaviour
  {
    public static Camera main;
  }
}

namespace UnityEngine.UI
{
  public class Text : Component
  {
    public string text;
  }
}
