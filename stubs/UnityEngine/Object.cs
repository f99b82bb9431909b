// Stand-in for the game engine, which these machines don't have: objects, components and the
// messages the engine sends them, with only the members that src/ calls.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
  public class Object
  {
    public string name;
    internal bool destroyed;

    static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
    // A destroyed object counts as null, as in the engine.
    public static implicit operator bool(Object o) { return Alive(o); }
    public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
    public static bool operator !=(Object a, Object b) { return !(a == b); }
    public override bool Equals(object o) { return ReferenceEquals(this, o); }
    public override int GetHashCode() { return base.GetHashCode(); }

    public static void Destroy(Object obj) { Destroy(obj, 0f); }
    public static void Destroy(Object obj, float t) { EngineHost.destroys.Add((obj, EngineHost.time + t)); }
    public static void DontDestroyOnLoad(Object target) { GameObjectOf(target).kept = true; }

    // Clones the original's object with copies of its components and returns the same kind.
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
      GameObject source = GameObjectOf(original);
      GameObject copy = source.Clone(null);
      copy.transform.position = position;
      return original is GameObject ? copy : (Object)copy.components[source.components.IndexOf((Component)original)];
    }

    static GameObject GameObjectOf(Object o) { return o as GameObject ?? ((Component)o).gameObject; }
  }

  public class Component : Object
  {
    public GameObject gameObject;
    public Transform transform { get { return gameObject.transform; } }
    public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
    public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    internal virtual Component Copy() { return (Component)MemberwiseClone(); }
  }

  public class Behaviour : Component
  {
    public bool enabled = true;
  }

  public class MonoBehaviour : Behaviour
  {
  }

  public class GameObject : Object
  {
    public string tag = "Untagged";
    public Transform transform;
    public bool activeSelf { get; private set; }
    internal List<Component> components = new List<Component>();
    internal bool kept;

    public GameObject(string name)
    {
      this.name = name;
      activeSelf = true;
      transform = AddComponent<Transform>();
      EngineHost.objects.Add(this);
    }

    public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
    public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
    /// <summary>
    /// Any string is compared as it is, whereas Unity throws for a tag that is not defined.
    /// </summary>
    public bool CompareTag(string tag) { return this.tag == tag; }
    public void SetActive(bool value) { activeSelf = value; }

    public T AddComponent<T>() where T : Component, new()
    {
      T component = new T();
      component.gameObject = this;
      components.Add(component);
      EngineHost.Call(component, "Awake", null);
      return component;
    }

    public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

    // Calls the method of that name, of any visibility, on each component that has it.
    public void SendMessage(string methodName, object value = null)
    {
      foreach (Component component in components.ToArray())
      {
        EngineHost.Call(component, methodName, value);
      }
    }

    public static GameObject Find(string name) { return EngineHost.Live().FirstOrDefault(o => o.name == name); }
    public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
    public static GameObject[] FindGameObjectsWithTag(string tag) { return EngineHost.Live().Where(o => o.tag == tag).ToArray(); }

    internal GameObject Clone(Transform parent)
    {
      GameObject copy = new GameObject(name + "(Clone)") { tag = tag };
      copy.transform.parent = parent;
      copy.transform.position = transform.position;
      copy.transform.localScale = transform.localScale;
      copy.transform.eulerAngles = transform.eulerAngles;
      foreach (Component component in components.Skip(1))
      {
        Component c = component.Copy();
        c.gameObject = copy;
        copy.components.Add(c);
      }
      foreach (Component c in copy.components.Skip(1).ToArray())
      {
        EngineHost.Call(c, "Awake", null);
      }
      foreach (Transform child in transform.children)
      {
        child.gameObject.Clone(copy.transform);
      }
      return copy;
    }
  }

  public class Transform : Component
  {
    /// <summary>
    /// Position is not tied to the parent here. Moving a transform leaves its children in place,
    /// unlike Unity, where children follow their parent.
    /// </summary>
    public Vector3 position;
    public Vector3 localScale = new Vector3(1f, 1f, 1f);
    public Vector3 eulerAngles;
    internal List<Transform> children = new List<Transform>();
    Transform parentTransform;

    public Transform parent
    {
      get { return parentTransform; }
      set
      {
        if (parentTransform != null) parentTransform.children.Remove(this);
        parentTransform = value;
        if (value != null) value.children.Add(this);
      }
    }

    public Transform FindChild(string name) { return children.FirstOrDefault(t => t.gameObject.name == name); }
    public void Translate(Vector3 translation) { position += translation; }
    public void Rotate(float xAngle, float yAngle, float zAngle) { eulerAngles += new Vector3(xAngle, yAngle, zAngle); }
  }
}
