// Stand-in for the Unity engine's object model (UnityEngine): objects, game objects, components,
// behaviours and transforms. No renderer; the life cycle itself runs in Player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[Flags]
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class PropertyAttribute : Attribute { }

	public class Object
	{
		string _name = "";
		public virtual string name { get { return _name; } set { _name = value; } }
		public HideFlags hideFlags;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public override bool Equals(object o) => o is Object u ? this == u : o == null && destroyed;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static void Destroy(Object obj) { Player.Destroy(obj); }
		public static void DestroyImmediate(Object obj) { Player.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object target) { Player.DontDestroyOnLoad(target); }
		public static Object Instantiate(Object original) => Player.Clone(original);
		public static T Instantiate<T>(T original) where T : Object => (T)Player.Clone(original);
		public static T[] FindObjectsOfType<T>() where T : Object =>
			Player.all.OfType<T>().Where(c => !(c is Component k) || k.gameObject.activeInHierarchy).ToArray();

		internal virtual Object CloneAsset() => (Object)MemberwiseClone();
		internal Object Copy() => (Object)MemberwiseClone();
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool asset, dontDestroy;
		bool _activeSelf = true;
		public Transform transform { get; internal set; }
		public GameObject gameObject => this;
		/// <summary>
		/// Any string is kept, where Unity throws when the tag is not defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		public GameObject(string name, params Type[] components) : this(name, true)
		{
			foreach (Type t in components) AddComponent(t);
		}
		internal GameObject(string name, bool root)
		{
			this.name = name;
			transform = new Transform();
			transform._go = this;
			components.Add(transform);
			if (root) Player.roots.Add(this);
		}

		public bool activeSelf => _activeSelf;
		public bool activeInHierarchy => _activeSelf && !destroyed && (transform._parent == null ? !asset : transform._parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (_activeSelf == value) return;
			bool was = activeInHierarchy;
			_activeSelf = value;
			Player.ActiveChanged(this, was);
		}
		internal void SetActiveRaw(bool value) { _activeSelf = value; }

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			if ((c is UnityEngine.EventSystems.UIBehaviour || c is Canvas) && !(transform is RectTransform)) transform.MakeRect();
			c._go = this;
			components.Add(c);
			Player.all.Add(c);
			if (c is MonoBehaviour mb && activeInHierarchy && !Player.loading) Player.Wake(mb);
			return c;
		}

		public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();
		/// <summary>
		/// Children on inactive game objects are included, unlike Unity's GetComponentsInChildren
		/// without includeInactive, which skips them.
		/// </summary>
		public T[] GetComponentsInChildren<T>() =>
			GetComponents<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();

		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) => Player.Send(this, methodName, null, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver) => Player.Send(this, methodName, value, options);

		/// <summary>An active object by name.</summary>
		public static GameObject Find(string name) => Player.Live().FirstOrDefault(g => g.name == name);
	}

	public class Component : Object
	{
		internal GameObject _go;
		public GameObject gameObject => _go;
		public Transform transform => _go.transform;
		public override string name { get { return _go.name; } set { _go.name = value; } }
		public string tag => _go.tag;
		public T GetComponent<T>() => _go.GetComponent<T>();
		public T[] GetComponents<T>() => _go.GetComponents<T>();
		public T[] GetComponentsInChildren<T>() => _go.GetComponentsInChildren<T>();
		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) => _go.SendMessage(methodName, null, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver) => _go.SendMessage(methodName, value, options);
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set { if (_enabled == value) return; _enabled = value; if (this is MonoBehaviour mb) Player.EnabledChanged(mb); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, onEnabled;

		public Coroutine StartCoroutine(IEnumerator routine) => Player.StartCoroutine(this, routine);
		public Coroutine StartCoroutine(string methodName) => Player.StartCoroutine(this, (IEnumerator)Player.Method(GetType(), methodName, 0).Invoke(this, null));
		public void Invoke(string methodName, float time) { Player.invokes.Add(new Player.Invocation { owner = this, method = methodName, at = Time.time + time }); }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform _parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return _parent; } set { SetParent(value, true); } }
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part && !c.destroyed);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string path) => Find(path);

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
			set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = localPosition + localRotation * Vector3.Scale(localScale, p);
			return _parent == null ? v : _parent.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(localRotation) * ((_parent == null ? p : _parent.InverseTransformPoint(p)) - localPosition);
			return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
		}
		static float Div(float a, float b) => b == 0 ? 0 : a / b;

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 wp = position, ws = lossyScale;
			Quaternion wr = rotation;
			bool was = gameObject.activeInHierarchy;
			if (_parent != null) _parent.children.Remove(this); else Player.roots.Remove(gameObject);
			_parent = newParent;
			if (newParent != null) newParent.children.Add(this); else Player.roots.Add(gameObject);
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
				localScale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
			}
			Player.ActiveChanged(gameObject, was);
		}

		internal void MakeRect()
		{
			RectTransform rt = new RectTransform { _go = _go, _parent = _parent, children = children, localPosition = localPosition, localRotation = localRotation, localScale = localScale };
			if (_parent != null) _parent.children[_parent.children.IndexOf(this)] = rt;
			foreach (Transform c in children) c._parent = rt;
			_go.components[0] = rt;
			_go.transform = rt;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 pivot = new Vector2(0.5f, 0.5f), anchorMin = new Vector2(0.5f, 0.5f), anchorMax = new Vector2(0.5f, 0.5f);
		public Vector2 sizeDelta = new Vector2(100, 100);

		// Plain layout: the anchor's point in the parent's rect, from the parent's pivot.
		Vector2 AnchorPoint => _parent is RectTransform p
			? new Vector2(((anchorMin.x + anchorMax.x) / 2 - p.pivot.x) * p.sizeDelta.x, ((anchorMin.y + anchorMax.y) / 2 - p.pivot.y) * p.sizeDelta.y)
			: Vector2.zero;
		/// <summary>
		/// The anchor point is the anchors' midpoint, where Unity lerps anchorMin to anchorMax by
		/// the pivot. The two agree when the anchors coincide or the pivot is (0.5, 0.5). For
		/// example, with a parent of sizeDelta (200, 100) and centred pivot, and child anchors at
		/// (1, 1), an anchoredPosition of (0, 0) puts the child at local (100, 50).
		/// </summary>
		public Vector2 anchoredPosition
		{
			get { return (Vector2)localPosition - AnchorPoint; }
			set { Vector2 a = AnchorPoint; localPosition = new Vector3(value.x + a.x, value.y + a.y, localPosition.z); }
		}
		/// <summary>
		/// The size is sizeDelta alone. In Unity, when anchorMin and anchorMax differ, the size is
		/// their span across the parent plus sizeDelta.
		/// </summary>
		public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);
	}
}
