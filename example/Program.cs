// Does the host's part of Unity for one scene, picked by the first argument: builds the objects the scene
// would hold, sets their inspector fields, runs frames until the scene's work is done (or a bound of
// game time passes) and sends OnGUI once before it ends.
using System;
using System.Threading;
using Crosstales.Lab.Screensaver;
using Crosstales.Tests;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		// With no argument the screensaver runs; an unknown name matches no case and Main ends at
		// once. The "log" and "streaming" cases need the extra arguments they index.
		switch (args.Length > 0 ? args[0] : "screensaver")
		{
			case "screensaver":
				Screensaver();
				break;
			case "rest":
				// Done once no coroutine is pending in Host, or after 60 seconds of game time
				// (1920 frames of 1/32 s).
				Run(new GameObject("RESTClient").AddComponent<RESTClient>(), 60f, () => Host.Coroutines == 0);
				break;
			case "log":
				Context context = new GameObject("Context").AddComponent<Context>();
				// Post's coroutine runs through Host, so the Run below waits for it like any other
				// routine.
				context.StartCoroutine(LogService.Post(args[1], args[2]));
				Run(context, 60f, () => Host.Coroutines == 0);
				break;
			case "streaming":
				Streaming streaming = new GameObject("Streaming").AddComponent<Streaming>();
				streaming.url = args[1];
				// realTime sleeps about 31 ms a frame, so the download keeps pace with game time;
				// 20 s is 640 frames.
				Run(streaming, 20f, () => Host.Coroutines == 0, true);
				Console.WriteLine("Playing: " + streaming.audio.isPlaying + ", loop: " + streaming.audio.loop);
				break;
			case "sceneloader":
				// Scene empties only when Host handles a pending level load, so this stops at the
				// first load or after 10 s.
				Run(new GameObject("SceneLoader").AddComponent<SceneLoader>(), 10f, () => Host.Scene.Count == 0);
				break;
			case "sprite":
				SpriteCameraAspectRatio sprite = new GameObject("Camera").AddComponent<SpriteCameraAspectRatio>();
				// The do-while always runs one frame, so a done() of true gives exactly one
				// Start/Update pass and then OnGUI.
				Run(sprite, 1f, () => true);
				Console.WriteLine(sprite.camera.orthographicSize + " " + sprite);
				// The second single frame lets Update see the new 1920 by 1080 screen.
				Screen.SetResolution(1920, 1080, false);
				Run(sprite, 1f, () => true);
				Console.WriteLine(sprite.camera.orthographicSize + " " + sprite);
				break;
			case "selection":
				string[] items = { "Mars", "Moon", "Sun" };
				int selected = 0;
				// The same double click at (10, 25) is replayed as three event types. With the
				// stub's 20-high rows starting at y 0, y 25 falls in the second row (20 to 40).
				foreach (EventType type in new[] { EventType.MouseDown, EventType.MouseUp, EventType.Repaint })
				{
					// A fresh Event each pass also restarts GetRect's row count at zero.
					Event.current = new Event { type = type, clickCount = 2, mousePosition = new Vector2(10f, 25f) };
					selected = GUILayoutx.SelectionList(selected, items, index => Console.WriteLine("Double click on " + items[index]));
					Console.WriteLine(type + " returns " + selected);
				}
				break;
			case "stringtest":
				StringTest stringTest = new GameObject("StringTest").AddComponent<StringTest>();
				// Calls Reset as the editor would when the component is first added, so the fields
				// hold their defaults.
				stringTest.gameObject.SendMessage("Reset");
				Console.WriteLine(string.Join(" ", stringTest.PermittedLocalHosts));
				break;
			case "hessian":
				Run(new GameObject("HessianClient").AddComponent<HessianClient>(), 1f, () => true);
				break;
		}
	}

	/// <summary>
	/// Builds the screensaver scene again at each level load, and quits after the third.
	/// </summary>
	private static void Screensaver()
	{
		for (int loads = 0; ; loads++)
		{
			GameObject screensaver = new GameObject("Screensaver");
			screensaver.AddComponent<Context>();
			Crosstales.Lab.Screensaver.GC gc = screensaver.AddComponent<Crosstales.Lab.Screensaver.GC>();
			SC sc = screensaver.AddComponent<SC>();
			screensaver.AddComponent<GUICtl>().Logo = new Texture { width = 128, height = 64 };
			GameObject fader = new GameObject("Fader");
			fader.AddComponent<GUITexture>();
			fader.AddComponent<FaderController>().SC = sc;

			// The scene is rebuilt before this check, so Quit and OnGUI reach fresh objects
			// without a frame being run.
			if (loads == 3)
			{
				gc.Quit();
				screensaver.SendMessage("OnGUI");
				return;
			}

			// Ends at the next level load, which clears Scene, or after 80 s (2560 frames); a null
			// shown sends no OnGUI.
			Run(null, 80f, () => Host.Scene.Count == 0);
			Console.WriteLine("Loaded " + Application.loadedLevelName + ", fader alpha " + fader.guiTexture.color.a);
		}
	}

	private static void Run(MonoBehaviour shown, float bound, Func<bool> done, bool realTime = false)
	{
		float end = Time.time + bound;
		// do-while, so at least one frame runs even if done() is already true.
		do
		{
			Host.Frame();
			if (realTime) Thread.Sleep((int)(Time.deltaTime * 1000));
		} while (!done() && Time.time < end);
		shown?.gameObject.SendMessage("OnGUI");
	}
}
