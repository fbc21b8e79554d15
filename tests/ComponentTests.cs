/*
 * Runs the program's components through Program.Main with a mode name, or calls GUILayoutx
 * directly, and checks the loaded level, the game time that passed, and the console text captured
 * by SceneTest. Each test starts from the empty scene, fresh Context and captured output that the
 * base constructor sets up.
 */
using System.Net;
using Crosstales.Lab.Screensaver;
using UnityEngine;
using Xunit;

public class ComponentTests : SceneTest
{
	[Fact]
	public void SceneLoaderLoadsItsLevelAfterThreeSeconds()
	{
		// Time.time is read before Main, so the difference measures the game time the run
		// advanced; the upper bound allows for frame steps.
		float start = Time.time;
		Program.Main(new[] { "sceneloader" });

		Assert.Equal(1, Application.loadedLevel);
		Assert.InRange(Time.time - start, 3f, 3.1f);
	}

	[Fact]
	public void SpriteCameraFollowsTheScreenHeight()
	{
		// The two camera values asserted below depend on this resolution.
		Screen.SetResolution(1024, 768, false);
		Program.Main(new[] { "sprite" });

		Assert.Contains("6 SpriteCameraAspectRatio", Output);
		Assert.Contains("8.4375 SpriteCameraAspectRatio", Output);
	}

	[Fact]
	public void SelectionListSelectsCallsBackAndDrawsInBothForms()
	{
		foreach (bool content in new[] { false, true })
		{
			int selected = 0, called = -1;
			// The callback stores the index it receives, so a value other than -1 shows the double
			// click was reported.
			GUILayoutx.DoubleClickCallback callback = index => called = index;
			foreach (EventType type in new[] { EventType.MouseDown, EventType.MouseUp, EventType.Repaint })
			{
				// Each event of one double click is fed in order; with rows 20 high, y = 25 lies
				// in the second row (20 to 40), so index 1 is hit.
				Event.current = new Event { type = type, clickCount = 2, mousePosition = new Vector2(10f, 25f) };
				selected = content ? GUILayoutx.SelectionList(selected, new[] { new GUIContent("A"), new GUIContent("B") }, callback) : GUILayoutx.SelectionList(selected, new[] { "A", "B" }, callback);
			}

			Assert.Equal(1, selected);
			Assert.Equal(1, called);
		}
		// Splitting and subtracting one counts occurrences: one hovered draw of B per form gives
		// 2.
		Assert.Equal(2, Output.Split("List Item (0, 20, 200, 20) B hover on").Length - 1);
	}

	[Fact]
	public void StringTestResetFillsTheDefaultLocalHosts()
	{
		Program.Main(new[] { "stringtest" });

		Assert.Equal("file:// http://localhost/ https://localhost/ http://localhost: https://localhost: http://127.0.0.1/ https://127.0.0.1/ http://127.0.0.1: https://127.0.0.1:", Output.Trim());
	}

	[Fact]
	public void StreamingPlaysAndLoopsALiveStream()
	{
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:18080/");
		listener.Start();
		// A live stream: the first bytes come, the download never ends.
		listener.BeginGetContext(result =>
		{
			HttpListenerResponse response = listener.EndGetContext(result).Response;
			// Writes 64 bytes and flushes without closing the response, so the download stays
			// open.
			response.OutputStream.Write(new byte[64]);
			response.OutputStream.Flush();
		}, null);

		Program.Main(new[] { "streaming", "http://127.0.0.1:18080/ambient.ogg" });
		// Abort comes after Main returns, dropping the still-open response.
		listener.Abort();
		Assert.Contains("Playing downloadMusic, looped", Output);
		Assert.Contains("Playing: True, loop: True", Output);
	}

	[Fact]
	public void StreamingGivesUpOnADeadUrlAfterTenSeconds()
	{
		float start = Time.time;
		// The run should stop after ten seconds of game time, with playback off but looping still
		// set.
		Program.Main(new[] { "streaming", "http://127.0.0.1:9/clip.ogg" });

		Assert.InRange(Time.time - start, 10f, 10.2f);
		Assert.Contains("Playing: False, loop: True", Output);
	}
}
