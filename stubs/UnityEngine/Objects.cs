// Stand-in for the Unity engine (UnityEngine): the objects of a scene and their parts, with only
// the members that the game's scripts and the console example use. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Clones a GameObject, or the GameObject of a part, with its parts and children into the
		/// scene; for a part, the clone's part of the same type comes back.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Component part = original as Component;
			GameObject clone = (part != null ? part.gameObject : (GameObject) original).Clone();
			clone.transform.position = position;
			return part != null ? clone.GetComponent(part.GetType()) : clone;
		}

		/// <summary>Removes the object with its children when the frame ends.</summary>
		public static void Destroy(Object obj)
		{
			Application.destroyed.Add((GameObject) obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> parts = new List<Component>();
		internal List<GameObject> children = new List<GameObject>();

		/// <summary>A new GameObject joins the loaded scene.</summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Application.scene.Add(this);
		}

		public Renderer renderer => (Renderer) GetComponent(typeof(Renderer));
		public Rigidbody rigidbody => (Rigidbody) GetComponent(typeof(Rigidbody));

		public T AddComponent<T>() where T : Component, new()
		{
			T part = new T();
			part.gameObject = this;
			parts.Add(part);
			return part;
		}

		public Component GetComponent(Type type)
		{
			return parts.FirstOrDefault(type.IsInstanceOfType);
		}

		/// <summary>Calls the named method on each script of the object, as Unity's physics does.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour script in parts.OfType<MonoBehaviour>())
			{
				script.Call(methodName, value);
			}
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Live(Application.scene).Where(o => o.tag == tag).ToArray();
		}

		/// <summary>The objects in the scene with all their children.</summary>
		internal static IEnumerable<GameObject> Live(IEnumerable<GameObject> objects)
		{
			return objects.ToList().SelectMany(o => Live(o.children).Prepend(o));
		}

		internal GameObject Clone()
		{
			GameObject clone = new GameObject(name) { tag = tag };
			clone.transform.position = transform.position;
			clone.parts.AddRange(parts.Skip(1).Select(part => part.Copy(clone)));
			foreach (GameObject child in children)
			{
				child.Clone().transform.parent = clone.transform;
			}
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public AudioSource audio => (AudioSource) gameObject.GetComponent(typeof(AudioSource));

		internal Component Copy(GameObject owner)
		{
			Component copy = (Component) MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the routine up to its first yield now, and on from the next frame.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(routine);
			Application.coroutines.Add(coroutine);
			return coroutine;
		}

		/// <summary>Calls a method by name, private ones too; an exception is logged, as Unity does.</summary>
		internal object Call(string methodName, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				return method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
			catch (Exception ex)
			{
				Debug.Log(ex);
				return null;
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 position;

		/// <summary>Makes the object a child of the parent, no longer a root of the scene.</summary>
		public Transform parent
		{
			set
			{
				Application.scene.Remove(gameObject);
				value.gameObject.children.Add(gameObject);
			}
		}

		public void Translate(Vector3 translation)
		{
			position += translation;
		}
	}

	/// <summary>A perspective camera at the origin looking along +z, with Unity's 60 degree view.</summary>
	public class Camera : Behaviour
	{
		private static readonly float tan = (float) Math.Tan(Math.PI / 6);

		public static Camera mainCamera => GameObject.Live(Application.scene).SelectMany(o => o.parts).OfType<Camera>().FirstOrDefault();

		/// <summary>Screen (0, 0) is the bottom left; z is the depth in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			float unit = 2 * tan * point.z / Screen.height;
			return new Vector3((point.x - Screen.width / 2f) * unit, (point.y - Screen.height / 2f) * unit, point.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			float unit = 2 * tan * point.z / Screen.height;
			return new Vector3(point.x / unit + Screen.width / 2f, point.y / unit + Screen.height / 2f, point.z);
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	/// <summary>No physics is simulated: the forces given add up in force.</summary>
	public class Rigidbody : Component
	{
		public bool useGravity;
		public Vector3 force;

		public void AddForce(Vector3 force)
		{
			this.force += force;
		}

		public void AddRelativeForce(Vector3 force)
		{
			this.force += force;
		}
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class AudioClip : Object
	{
	}

	/// <summary>Plays nothing: there is no sound device.</summary>
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
		}
	}

	public class Texture : Object
	{
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
	}
}
