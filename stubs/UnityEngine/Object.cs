// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and the transform
// hierarchy, with prefabs and Instantiate. It draws nothing; Engine runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate(Object original)
		{
			return Clone(original, null);
		}

		// The rotation is not kept: nothing in the game reads a rotation back.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Clone(original, position);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject keep = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (keep != null)
			{
				keep.keepOnLoad = true;
			}
		}

		/// <summary>
		/// Copies the object's whole hierarchy into the scene as an active root named "(Clone)".
		/// Components keep their field values; arrays are copied, and references into the copied
		/// hierarchy point at the copy.
		/// </summary>
		static Object Clone(Object original, Vector3? position)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			foreach (Object made in map.Values.ToList())
			{
				if (made is Component && !(made is Transform))
				{
					Repoint(made, map);
				}
			}
			copy.name = source.name + "(Clone)";
			copy.active = true;
			if (position.HasValue)
			{
				copy.transform.position = position.Value;
			}
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.active = source.active;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.CopyFrom(source.transform, parent);
			foreach (Component component in source.components)
			{
				if (!(component is Transform))
				{
					var made = (Component)component.MemberwiseClone();
					made.gameObject = copy;
					copy.components.Add(made);
					map[component] = made;
				}
			}
			foreach (Transform child in source.transform.children)
			{
				CopyTree(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		static void Repoint(Object made, Dictionary<Object, Object> map)
		{
			for (Type type = made.GetType(); type != typeof(object); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(made);
					if (value is Object && map.ContainsKey((Object)value))
					{
						field.SetValue(made, map[(Object)value]);
					}
					else if (value is Array)
					{
						var array = (Array)((Array)value).Clone();
						for (int i = 0; i < array.Length; i++)
						{
							if (array.GetValue(i) is Object && map.ContainsKey((Object)array.GetValue(i)))
							{
								array.SetValue(map[(Object)array.GetValue(i)], i);
							}
						}
						field.SetValue(made, array);
					}
				}
			}
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;
		internal bool keepOnLoad;

		public string tag = "Untagged";
		public bool active = true;
		public Transform transform { get; private set; }

		/// <summary>
		/// A new object joins the running scene; Engine.MakePrefab takes a template out of it.
		/// </summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : class
		{
			return components.OfType<T>().ToArray();
		}

		/// <summary>
		/// This object first, then its children, depth first.
		/// </summary>
		public T GetComponentInChildren<T>() where T : class
		{
			return Tree().Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
		}

		public T[] GetComponentsInChildren<T>() where T : class
		{
			return Tree().SelectMany(o => o.GetComponents<T>()).ToArray();
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (GameObject item in Tree())
			{
				item.active = state;
			}
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.active && o.name == name);
		}

		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (Transform child in transform.children.ToList())
			{
				foreach (GameObject item in child.gameObject.Tree())
				{
					yield return item;
				}
			}
		}

		internal bool IsLive()
		{
			return inScene && active;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			return gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : class
		{
			return gameObject.GetComponentsInChildren<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// Runs the routine up to its first yield now; Engine steps the rest once a frame.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				Engine.coroutines.Add(routine);
			}
		}
	}

	public class ScriptableObject : Object
	{
		/// <summary>
		/// Finds the class by name, builds it through its (private) constructor and calls its Awake.
		/// </summary>
		public static ScriptableObject CreateInstance(string className)
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null);
			var made = (ScriptableObject)Activator.CreateInstance(type, true);
			made.name = className;
			MethodInfo awake = Engine.Find(type, "Awake");
			if (awake != null)
			{
				awake.Invoke(made, null);
			}
			return made;
		}
	}

	public enum Space
	{
		World,
		Self
	}

	/// <summary>
	/// A child's world position is its parent's plus its localPosition; rotation and scale are kept
	/// as values but do not move children.
	/// </summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 eulerAngles
		{
			get { return localEulerAngles; }
			set { localEulerAngles = value; }
		}

		/// <summary>
		/// Setting the parent keeps the world position, as in Unity.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				position = world;
			}
		}

		// Nothing that moves in Space.Self is rotated, so both spaces move the same way.
		public void Translate(Vector3 translation)
		{
			position = position + translation;
		}

		public void Translate(Vector3 translation, Space relativeTo)
		{
			Translate(translation);
		}

		public void Rotate(Vector3 axis, float angle)
		{
			localEulerAngles = localEulerAngles + axis * angle;
		}

		public void RotateAround(Vector3 axis, float angle)
		{
			Rotate(axis, angle);
		}

		/// <summary>
		/// Turns the forward axis towards the point, with up kept up.
		/// </summary>
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
			localEulerAngles = new Vector3(-Mathf.Atan2(d.y, flat) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0f);
		}

		internal void CopyFrom(Transform source, Transform newParent)
		{
			localPosition = source.localPosition;
			localEulerAngles = source.localEulerAngles;
			localScale = source.localScale;
			parentTransform = newParent;
			if (newParent != null)
			{
				newParent.children.Add(this);
			}
		}
	}
}
