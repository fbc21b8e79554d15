using System;
using System.IO;
using System.Reflection;
using Crosstales.Lab.Screensaver;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine stand-in's state is static, so the tests run one at a time, each on an empty scene, a new
/// start of Context and an empty data folder, with the console caught.
/// </summary>
public abstract class SceneTest
{
	private readonly StringWriter output = new StringWriter();

	protected SceneTest()
	{
		Application.LoadLevel(0);
		Host.Frame();
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		NewStart();
		Console.SetOut(output);
	}

	protected string Output => output.ToString();

	protected static void NewStart()
	{
		foreach (PropertyInfo property in typeof(Context).GetProperties(BindingFlags.Public | BindingFlags.Static)) property.SetMethod.Invoke(null, new object[1]);
		typeof(Context).GetField("isInitalized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
	}
}
