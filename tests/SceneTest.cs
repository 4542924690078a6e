using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty scene at time 0, and reads back what the stand-ins print.
public abstract class SceneTest : System.IDisposable
{
	readonly StringWriter printed = new StringWriter();
	readonly TextWriter console = System.Console.Out;

	protected SceneTest()
	{
		Engine.Reset();
		InterstitialAd.fills = false;
		System.Console.SetOut(printed);
	}

	public void Dispose() => System.Console.SetOut(console);

	// The printed lines without their time stamps.
	protected string[] Printed() => printed.ToString().Split('\n', System.StringSplitOptions.RemoveEmptyEntries)
		.Select(line => line.Substring(line.IndexOf("] ") + 2).TrimEnd('\r')).ToArray();

	protected static void Run(float seconds, float step = 0.25f)
	{
		for (float t = 0; t < seconds; t += step)
			Engine.Step(step);
	}

	protected static GameObject Place(string name, float x, float y, float z, Transform parent = null)
	{
		GameObject placed = new GameObject(name);
		placed.transform.position = new Vector3(x, y, z);
		placed.transform.parent = parent;
		return placed;
	}
}
