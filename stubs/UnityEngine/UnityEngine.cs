// Stand-in for the Unity engine: only the types and members that src/ and the start call.
// No rendering, no audio output, no physics engine; whoever plays the engine's part sets Time and Input
// and answers permission requests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		bool destroyed;

		public static implicit operator bool (Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		public static void Destroy (Object obj)
		{
			obj.destroyed = true;
		}
	}

	public class GameObject : Object
	{
		List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject ()
		{
			transform = AddComponent<Transform>();
		}

		public GameObject gameObject { get { return this; } }

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// Calls the method, private or public, on each component: how the engine delivers Awake, Start and Update.
		// A method that returns an IEnumerator runs as a coroutine.
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null && method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null) is IEnumerator routine)
				{
					Run(routine);
				}
			}
		}

		// Runs the coroutine up to a yield on an AsyncOperation that isn't done, and goes on once it is.
		static void Run (IEnumerator routine)
		{
			while (routine.MoveNext())
			{
				if (routine.Current is AsyncOperation operation && !operation.isDone)
				{
					operation.completed += done => Run(routine);
					return;
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		Transform parentTransform;
		List<Transform> children = new List<Transform>();
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 position;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform GetChild (int index)
		{
			return children[index];
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public bool mute;
		public float pitch = 1;
		public float volume = 1;
		bool playing;
		float oneShotEnd;

		public bool isPlaying { get { return playing || Time.time < oneShotEnd; } }

		public void Play ()
		{
			playing = true;
		}

		public void Stop ()
		{
			playing = false;
		}

		public void PlayOneShot (AudioClip clip)
		{
			oneShotEnd = Math.Max(oneShotEnd, Time.time + clip.length);
		}
	}

	public static class Resources
	{
		// One AudioClip for each .wav file under Resources/<path> beside the program.
		public static Object[] LoadAll (string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (!Directory.Exists(dir))
			{
				return new Object[0];
			}
			return Directory.GetFiles(dir, "*.wav", SearchOption.AllDirectories)
				.Select(file => new AudioClip { name = Path.GetFileNameWithoutExtension(file), length = WavLength(File.ReadAllBytes(file)) })
				.ToArray();
		}

		// Seconds of sound: the data chunk's size over the header's byte rate.
		static float WavLength (byte[] wav)
		{
			for (int i = 12; i + 8 <= wav.Length; i += 8 + BitConverter.ToInt32(wav, i + 4))
			{
				if (Encoding.ASCII.GetString(wav, i, 4) == "data")
				{
					return BitConverter.ToInt32(wav, i + 4) / (float)BitConverter.ToInt32(wav, 28);
				}
			}
			return 0;
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void LogWarning (object message)
		{
			Console.WriteLine("Warning: " + message);
		}
	}

	public class Camera : Component
	{
		public static Camera main { get; private set; }

		public Camera ()
		{
			main = this;
		}

		// The camera looks along +z from z = 0, one world unit to a screen pixel.
		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray { origin = new Vector3(position.x, position.y, 0) };
		}
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public class BoxCollider : Component
	{
		internal static List<BoxCollider> all = new List<BoxCollider>();
		public Vector3 size;

		public BoxCollider ()
		{
			all.Add(this);
		}
	}

	public static class Physics
	{
		// A hit is a live box that holds the ray's point in x and y and lies within maxDistance along z.
		public static bool Raycast (Ray ray, float maxDistance)
		{
			return BoxCollider.all.Any(box => box
				&& Math.Abs(box.transform.position.x - ray.origin.x) <= box.size.x / 2
				&& Math.Abs(box.transform.position.y - ray.origin.y) <= box.size.y / 2
				&& box.transform.position.z + box.size.z / 2 >= ray.origin.z
				&& box.transform.position.z - box.size.z / 2 <= ray.origin.z + maxDistance);
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition;
	}

	public enum UserAuthorization
	{
		WebCam = 1,
	}

	public class AsyncOperation
	{
		public bool isDone { get; private set; }
		public event Action<AsyncOperation> completed;

		internal void Complete ()
		{
			isDone = true;
			completed?.Invoke(this);
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		static HashSet<UserAuthorization> granted = new HashSet<UserAuthorization>();
		static List<(UserAuthorization mode, AsyncOperation request)> pending = new List<(UserAuthorization, AsyncOperation)>();

		// No scenes exist here: the level's name is only recorded and written out.
		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
			Console.WriteLine("Level loaded: " + name);
		}

		// The stand-in's user is asked each time: the request stays pending, and unauthorized, until they answer.
		public static AsyncOperation RequestUserAuthorization (UserAuthorization mode)
		{
			granted.Remove(mode);
			AsyncOperation request = new AsyncOperation();
			pending.Add((mode, request));
			return request;
		}

		// Whoever plays the user allows or denies all that was asked.
		public static void AnswerUserAuthorization (bool allow)
		{
			(UserAuthorization mode, AsyncOperation request)[] answered = pending.ToArray();
			pending.Clear();
			foreach ((UserAuthorization mode, AsyncOperation request) in answered)
			{
				if (allow)
				{
					granted.Add(mode);
				}
				request.Complete();
			}
		}

		public static bool HasUserAuthorization (UserAuthorization mode)
		{
			return granted.Contains(mode);
		}
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public struct WebCamDevice
	{
		public string name;
	}

	// A device, not rebuilt: one stand-in camera that only knows whether it plays.
	public class WebCamTexture : Texture
	{
		public static WebCamDevice[] devices { get { return new[] { new WebCamDevice { name = "Stand-in camera" } }; } }
		public string deviceName;
		public int requestedWidth;
		public int requestedHeight;
		public float requestedFPS;
		public bool isPlaying { get; private set; }

		public WebCamTexture (string deviceName, int requestedWidth, int requestedHeight, int requestedFPS)
		{
			this.deviceName = deviceName;
			this.requestedWidth = requestedWidth;
			this.requestedHeight = requestedHeight;
			this.requestedFPS = requestedFPS;
		}

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
	}

	public struct Color32
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent (Type type)
		{
		}
	}
}
