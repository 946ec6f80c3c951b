// Stand-in for the Unity engine: objects, components and the scene hierarchy.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static void Destroy(Object obj, float t = 0f)
		{
			Host.destroys.Add((obj, Time.time + t));
		}

		/// <summary>
		/// Keeps the object of a component, or the object itself, across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			// Unity logs a warning for a non-root object; here the flag is set silently, and
			// Host.Load, which checks only roots, ignores it.
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.keep = true;
		}

		public static Object Instantiate(Object original)
		{
			GameObject copy = null;
			// Only a GameObject can be copied here; Unity also accepts a component and returns the
			// copy's component.
			Host.Build(() => copy = ((GameObject)original).Clone(null));
			return copy;
		}

		internal virtual void Kill()
		{
			destroyed = true;
		}

		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return this == other as Object;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal bool live
		{
			get { return !destroyed && gameObject.activeInHierarchy; }
		}

		/// <summary>
		/// Calls a message method by name, private ones too. An exception is logged, as Unity does.
		/// </summary>
		internal void Send(string method, object arg = null)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(m == null)
			{
				return;
			}
			try
			{
				m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch(TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}

		internal Component Copy(GameObject owner)
		{
			// MemberwiseClone shares arrays and lists with the original, where Unity's Instantiate
			// gives the copy its own.
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			if(c is MonoBehaviour b)
			{
				b.started = false;
			}
			return c;
		}

		internal override void Kill()
		{
			base.Kill();
			gameObject.components.Remove(this);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add((this, methodName, Time.time + time));
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Routine r = new Routine { owner = this, steps = routine };
			Host.routines.Add(r);
			// Unlike Unity, coroutines keep running while their object is inactive; only the
			// owner's destruction stops them.
			r.Step();
		}
	}

	public class ExecuteInEditModeAttribute : System.Attribute
	{
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool keep;

		public GameObject(string name)
		{
			this.name = name;
			Host.world.Add(this);
			transform = Add(new Transform());
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal GameObject root
		{
			get { return transform.parent == null ? this : transform.parent.gameObject.root; }
		}

		public void SetActive(bool value)
		{
			// Only the flag changes: no OnEnable or OnDisable is sent, and Awake was already sent
			// when the component was added, even to an inactive object, unlike Unity.
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return Add(new T());
		}

		internal T Add<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			Host.Wake(c);
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		/// <summary>
		/// Finds an active object by name.
		/// </summary>
		public static GameObject Find(string name)
		{
			// Matches the whole name only; Unity's Find also walks a path with slashes.
			return Host.world.FirstOrDefault(g => !g.destroyed && g.activeInHierarchy && g.name == name);
		}

		/// <summary>
		/// The host's input: NGUI's OnClick and OnPress reach every component of the object.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			// Components without the method are skipped silently; Unity's SendMessage logs an
			// error when nothing receives it.
			foreach(Component c in components.ToList())
			{
				c.Send(methodName, value);
			}
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject go = new GameObject(name);
			go.activeSelf = activeSelf;
			go.transform.parent = parent;
			go.transform.localPosition = transform.localPosition;
			go.transform.localRotation = transform.localRotation;
			go.transform.localScale = transform.localScale;
			foreach(Component c in components.Where(c => !(c is Transform)))
			{
				go.Add(c.Copy(go));
			}
			foreach(Transform child in transform.children)
			{
				child.gameObject.Clone(go.transform);
			}
			return go;
		}

		internal override void Kill()
		{
			base.Kill();
			components.ForEach(c => c.destroyed = true);
			transform.children.ForEach(t => t.gameObject.Kill());
		}
	}

	/// <summary>
	/// A child follows its parent's position and rotation; scale is not passed on.
	/// </summary>
	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		private Transform m_parent;

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return m_parent; }
			set
			{
				m_parent?.children.Remove(this);
				m_parent = value;
				m_parent?.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			rotation = Quaternion.LookRotation(worldPosition - position, worldUp, rotation);
		}

		/// <summary>
		/// Turns by angle in radians about a world axis through the object's own position.
		/// </summary>
		public void RotateAround(Vector3 axis, float angle)
		{
			rotation = Quaternion.FromAxisAngle(axis, angle) * rotation;
		}

		/// <summary>
		/// Finds a child by a path such as "a/b", inactive children too.
		/// </summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach(string part in path.Split('/'))
			{
				t = t?.children.FirstOrDefault(c => !c.destroyed && c.name == part);
			}
			return t;
		}
	}
}
