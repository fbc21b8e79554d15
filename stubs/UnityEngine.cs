// Stand-in for the Unity engine (UnityEngine), which is not rebuilt: the members the scripts call, with
// plain values. Host (Host.cs) runs the frames.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject;
		internal bool started;
		public Camera camera => gameObject.GetComponent<Camera>();
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// Unity's StartCoroutine returns a Coroutine tied to this behaviour; here nothing is
		/// returned, and Host runs the routine apart from any object.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(routine);
		public static void print(object message) => Debug.Log(message);
	}

	public class GameObject
	{
		public string name;
		internal readonly System.Collections.Generic.List<Component> components = new System.Collections.Generic.List<Component>();
		public GameObject(string name) { this.name = name; Host.Scene.Add(this); }
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(required.type.IsInstanceOfType)) AddComponent(required.type);
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			Host.Send(component, "Awake");
			return component;
		}

		/// <summary>
		/// Unity's default SendMessage logs an error when no component has the method; here a
		/// missing method is passed over silently.
		/// </summary>
		public void SendMessage(string methodName) { foreach (Component component in components.ToArray()) Host.Send(component, methodName); }
	}

	public class Camera : Component { public float orthographicSize; }
	public class GUITexture : Component { public Color color; }
	public struct Color { public float r, g, b, a; }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool enabled, loop, isPlaying;
		public void Play() { isPlaying = true; Debug.Log("Playing " + clip.name + (loop ? ", looped" : "")); }
	}

	public enum AudioType { OGGVORBIS }

	public class AudioClip
	{
		public string name;
		internal Task<bool> download;
		public bool isReadyToPlay => download.IsCompletedSuccessfully && download.Result;
	}

	public class WWW
	{
		private static readonly HttpClient client = new HttpClient();
		public readonly AudioClip audioClip = new AudioClip();
		private readonly TaskCompletionSource<bool> ready = new TaskCompletionSource<bool>();
		private readonly Task done;
		public WWW(string url) { audioClip.download = ready.Task; done = Download(url); }
		public bool isDone => done.IsCompleted;
		/// <summary>
		/// All three arguments are ignored; the clip holds no audio, only the download state.
		/// </summary>
		public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType) => audioClip;

		// Ready to play at the first byte, done at the end of the stream.
		private async Task Download(string url)
		{
			byte[] buffer = new byte[4096];
			try { using (Stream stream = await client.GetStreamAsync(url)) { ready.TrySetResult(await stream.ReadAsync(buffer, 0, 1) > 0); while (await stream.ReadAsync(buffer) > 0) { } } }
			catch (Exception) { }
			ready.TrySetResult(false);
		}
	}

	public static class Application
	{
		public static bool runInBackground, genuine = true;
		public static int loadedLevel;
		public static string loadedLevelName, unityVersion = "4.6.0f3", platform = "LinuxPlayer";
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static string persistentDataPath = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Screensaver")).FullName;
		/// <summary>
		/// Unlike Unity's Quit, this only sends OnApplicationQuit to the scene, and the program
		/// keeps running.
		/// </summary>
		public static void Quit() { foreach (GameObject gameObject in Host.Scene.ToArray()) gameObject.SendMessage("OnApplicationQuit"); }
		public static void LoadLevel(int index) { loadedLevel = index; Load(index); }
		public static AsyncOperation LoadLevelAsync(string name) { loadedLevelName = name; Load(name); return new AsyncOperation(); }
		private static void Load(object level) { Host.loading = true; Debug.Log("Loading level " + level); }
	}

	public class AsyncOperation { }
	public class WaitForSeconds { public float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public class HideInInspector : Attribute { }
	public class RequireComponent : Attribute { public Type type; public RequireComponent(Type type) { this.type = type; } }

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	/// <summary>
	/// deltaTime is fixed, where Unity measures each frame; time moves only when Host.Frame adds
	/// deltaTime.
	/// </summary>
	public static class Time { public static float deltaTime = 1f / 32, time; }

	public static class Random
	{
		private static readonly System.Random random = new System.Random();
		/// <summary>
		/// Unity's float Range can return max itself; NextDouble stays below 1, so this never does.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public class TextAsset { public string text; }

	public static class Resources
	{
		/// <summary>
		/// Any file under the Resources folder next to the executable whose name is path plus an
		/// extension comes back as a TextAsset holding its text; Unity returns an object of the
		/// asset's own type.
		/// </summary>
		public static TextAsset Load(string path)
		{
			string folder = Path.GetDirectoryName(Path.Combine(AppContext.BaseDirectory, "Resources", path));
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			return file == null ? null : new TextAsset { text = File.ReadAllText(file) };
		}
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	public struct Vector2 { public float x, y; public Vector2(float x, float y) { this.x = x; this.y = y; } }

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		public override string ToString() => $"({x}, {y}, {width}, {height})";
	}

	public class Texture { public int width, height; }

	public static class GUI
	{
		public static void Label(Rect position, string text) => Debug.Log("Label " + position + " " + text);
		public static void DrawTexture(Rect position, Texture image) => Debug.Log("Texture " + position);
	}

	public class GUIContent { public string text; public GUIContent(string text) { this.text = text; } }

	public class GUIStyle
	{
		public string name;
		public static implicit operator GUIStyle(string name) => new GUIStyle { name = name };
		public void Draw(Rect position, GUIContent content, bool isHover, bool isActive, bool on, bool hasKeyboardFocus) => Draw(position, content.text, isHover, isActive, on, hasKeyboardFocus);
		public void Draw(Rect position, string text, bool isHover, bool isActive, bool on, bool hasKeyboardFocus) => Debug.Log(name + " " + position + " " + text + (isHover ? " hover" : "") + (on ? " on" : ""));
	}

	public static class GUILayoutUtility
	{
		/// <summary>
		/// Content and style are ignored: each call gives the next 200 by 20 row, where Unity sizes
		/// the rect from them.
		/// </summary>
		public static Rect GetRect(GUIContent content, GUIStyle style) => new Rect(0, 20 * Event.current.rects++, 200, 20);
	}

	public enum EventType { MouseDown, MouseUp, Repaint, Used }

	public class Event
	{
		public static Event current;
		public Vector2 mousePosition;
		public EventType type;
		public int clickCount;
		internal int rects;
		public void Use() => type = EventType.Used;
	}

	public enum SystemLanguage { English, French }

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier = Environment.MachineName, deviceModel = "PC", graphicsDeviceName = "None", graphicsDeviceVersion = "None";
		public static string operatingSystem = RuntimeInformation.OSDescription, processorType = RuntimeInformation.ProcessArchitecture.ToString();
		public static int processorCount = Environment.ProcessorCount, systemMemorySize = (int)(System.GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
		public static int graphicsMemorySize, graphicsPixelFillrate, graphicsShaderLevel, supportsStencil;
		public static bool supports3DTextures, supportsAccelerometer, supportsComputeShaders, supportsGyroscope, supportsImageEffects, supportsInstancing,
			supportsLocationService, supportsRenderTextures, supportsRenderToCubemap, supportsShadows, supportsVibration;
	}

	public static class Network { public static NetworkPlayer player = new NetworkPlayer(); }
	public class NetworkPlayer { public string ipAddress = "127.0.0.1"; }

	public class Display
	{
		public static Display main = new Display();
		public static Display[] displays = { main };
		public int systemWidth = Screen.width, systemHeight = Screen.height, renderingWidth = Screen.width, renderingHeight = Screen.height;
	}

	public static class QualitySettings { public static int GetQualityLevel() => 0; }
	public static class Input { public static LocationService location = new LocationService(); }
	public class LocationService { public LocationInfo lastData; }
	public struct LocationInfo { public float latitude, longitude, altitude; }
}
