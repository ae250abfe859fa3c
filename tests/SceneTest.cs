/*
 * Base for every scene test. The constructor resets the engine, points PLAYERPREFS and
 * BILLING_CATALOGUE at fresh temp files, sets LANG to "C", writes an eight-product catalogue and
 * captures console output. Dispose undoes these steps. Tests run one at a time because the engine,
 * the console and the environment variables are shared by the whole process.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the example's scene on the stand-in engine, with its own saved state and
/// billing catalogue in temporary files, and reads what the scripts printed.
/// </summary>
public abstract class SceneTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter output = new StringWriter();
	protected readonly string prefsFile = Path.GetTempFileName();
	protected readonly string catalogueFile = Path.GetTempFileName();

	protected SceneTest()
	{
		Engine.Reset();
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefsFile);
		Environment.SetEnvironmentVariable("BILLING_CATALOGUE", catalogueFile);
		Environment.SetEnvironmentVariable("LANG", "C");
		// One "id price" line per product, where product i costs i.99; product 3, for example,
		// costs 3.99.
		File.WriteAllLines(catalogueFile, Enumerable.Range(1, 8).Select(i => "com.melvifen.rider0" + i + " " + i + ".99"));
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Engine.Reset();
		File.Delete(prefsFile);
		File.Delete(catalogueFile);
	}

	protected static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	protected static GameObject Object(string name) => GameObject.Find(name);

	protected static scoreGlobalUNL Score => Get<scoreGlobalUNL>("ScoreGlobal");

	/// <summary>
	/// Taps the screen at the coordinates the scene gives for the named button.
	/// </summary>
	protected static void Tap(string button) => Engine.Tap(Scene.Buttons[button].x, Scene.Buttons[button].y);

	protected static void Reshow(string name)
	{
		Object(name).SetActiveRecursively(false);
		Object(name).SetActiveRecursively(true);
	}

	/// <summary>
	/// Splitting on the text gives one more piece than it has matches: "a x b x" split on "x" gives
	/// 3 pieces, so 2 matches.
	/// </summary>
	protected int Count(string text) => output.ToString().Split(text).Length - 1;

	protected string Saved => File.ReadAllText(prefsFile);
}
