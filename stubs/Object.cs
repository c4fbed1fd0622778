// Stand-in for Unity 4's object model (UnityEngine is not here): objects, components, behaviours
// and transforms, with only the members that the scripts call. A parent's rotation and scale are
// not applied to its children: a world position is the parent's world position plus the local
// position, and Translate moves along the world axes.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum HideFlags { None, HideAndDontSave }

	public class Object
	{
		string objectName;
		internal bool destroyed;
		public HideFlags hideFlags;

		public virtual string name { get => objectName; set => objectName = value; }

		internal virtual bool isDestroyed => destroyed;

		public static void DestroyImmediate(Object obj) => obj.destroyed = true;

		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.isDestroyed, bNull = (object)b == null || b.isDestroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public static implicit operator bool(Object obj) => obj != null;

		public override bool Equals(object other) => base.Equals(other);

		public override int GetHashCode() => base.GetHashCode();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;

		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			Player.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public Camera camera => GetComponent<Camera>();

		// Calls the method on each of its behaviours that has one, private ones too.
		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour)
					Player.Send(c, methodName);
		}

		// Active objects only, in creation order.
		public static GameObject Find(string name) => Player.objects.Find(o => o.activeInHierarchy && o.name == name);

		public static GameObject FindGameObjectWithTag(string tag) => Player.objects.Find(o => o.activeInHierarchy && o.tag == tag);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Player.objects.FindAll(o => o.activeInHierarchy && o.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		internal override bool isDestroyed => destroyed || gameObject.destroyed;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public AudioSource audio => gameObject.audio;
		public Animation animation => gameObject.animation;
		public Camera camera => gameObject.camera;
		public Renderer renderer => GetComponent<Renderer>();
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		// Turning a behaviour off sends it OnDisable.
		public bool enabled
		{
			get => isEnabled;
			set
			{
				bool was = isEnabled;
				isEnabled = value;
				if (was && !value && gameObject.activeInHierarchy)
					Player.Send(this, "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs to its first yield at once; the host resumes it each frame.
		public void StartCoroutine(IEnumerator routine) => Player.Step(new Player.Routine { owner = this, body = routine });

		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Player.calls.Add(new Player.Call { owner = this, method = methodName, due = Player.now + time, every = repeatRate });

		public static void print(object message) => Console.Error.WriteLine(message);
	}

	public class Transform : Component
	{
		Transform parentTransform;
		Vector3 angles;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		// Setting the parent keeps the world position.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				parentTransform = value;
				position = world;
			}
		}

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		// Each angle is kept in 0..360. As in Unity, x reads only as 0..90 or 270..360: a turn past
		// vertical reads as 180 - x, with y and z turned half round.
		public Vector3 eulerAngles
		{
			get => angles.x > 90 && angles.x < 270 ? new Vector3(Wrap(180 - angles.x), Wrap(angles.y + 180), Wrap(angles.z + 180)) : angles;
			set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
		}

		public Quaternion localRotation
		{
			get => Quaternion.Euler(angles);
			set => eulerAngles = value.eulerAngles;
		}

		public void Translate(Vector3 translation) => localPosition += translation;

		public void Rotate(Vector3 eulers) => eulerAngles = angles + eulers;

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			eulerAngles = new Vector3(-Quaternion.Degrees(Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z))), Quaternion.Degrees(Math.Atan2(d.x, d.z)), 0);
		}

		static float Wrap(float angle) => (angle % 360 + 360) % 360;
	}
}
