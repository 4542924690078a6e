/*
 * Checks the water scripts: the trigger that sets the crocodile's swimming flag, the key-driven
 * water switch, texture scrolling, vertex waves, and the path gizmos. Trigger messages go through
 * SendMessage with a new collider on the swimmer, and the flag is read after each message.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WaterTests : SceneTest
{
	static (GameObject water, CrocodileScript swimmer) Trigger(string name)
	{
		GameObject water = new GameObject("water");
		water.AddComponent<WaterScript>();
		CrocodileScript swimmer = new GameObject(name).AddComponent<CrocodileScript>();
		return (water, swimmer);
	}

	static void Send(GameObject water, string message, CrocodileScript swimmer, bool expected)
	{
		water.SendMessage(message, swimmer.gameObject.AddComponent<Collider>());
		Assert.Equal(expected, swimmer.isSwining);
	}

	[Fact]
	public void TheCrocodileSwimsWhileInTheWaterTrigger()
	{
		var (water, crocodile) = Trigger("Crocodile");
		Send(water, "OnTriggerEnter", crocodile, true);
		Send(water, "OnTriggerExit", crocodile, false);
		// Stay sets swimming again even without a new Enter.
		Send(water, "OnTriggerStay", crocodile, true);
	}

	[Theory]
	[InlineData("human")]
	[InlineData("crocodile")]
	public void AnotherNameChangesNothing(string name)
	{
		var (water, other) = Trigger(name);
		Send(water, "OnTriggerEnter", other, false);
		other.isSwining = true;
		// Other names leave the flag alone in both directions; exit does not clear it.
		Send(water, "OnTriggerExit", other, true);
	}

	[Fact]
	public void EachKeyPressShowsTheNextWaterWrappingAfterTheLast()
	{
		GameObject[] waters = Enumerable.Range(0, 3).Select(i => new GameObject("water " + i)).ToArray();
		GameObject[] children = waters.Select(w => Place("child", 0, 0, 0, w.transform)).ToArray();
		new GameObject("changer").AddComponent<ChangeWater>().waters = waters;
		// Each pair is whether the key is pressed and which water is then shown. From the last
		// water a press wraps to the first.
		foreach (var (key, shown) in new[] { (true, 1), (false, 1), (true, 2), (true, 0), (true, 1) })
		{
			Engine.Step(0.25f, key);
			Assert.Equal(Enumerable.Range(0, 3).Select(i => i == shown), waters.Select(w => w.activeSelf));
			// The children of each water are expected to be shown or hidden along with it.
			Assert.Equal(Enumerable.Range(0, 3).Select(i => i == shown), children.Select(w => w.activeSelf));
		}
	}

	[Fact]
	public void WaterMovementPingPongsTheOffsetAndSetsAlphaAndScale()
	{
		GameObject water = new GameObject("water");
		Material material = water.AddComponent<Renderer>().material;
		water.AddComponent<WaterMovement>().speed = 60;
		Run(2);
		Assert.Equal(new Vector2(80 * 0.15f, 80 * 0.15f), material.mainTextureOffset);
		Assert.Equal(0.5f, material.color.a);
		// Alpha 0.5 and a texture scale of 3 are expected.
		Assert.Equal(new Vector2(3, 3), material.mainTextureScale);
	}

	[Fact]
	public void WavesMoveEachVertexFromItsRestShapeWithoutBuildUp()
	{
		Vector3[] rest = { new Vector3(0, 0, 0), new Vector3(1, 0.5f, 2), new Vector3(3, 1, 0) };
		GameObject water = new GameObject("water");
		Mesh mesh = water.AddComponent<MeshFilter>().mesh = new Mesh { vertices = rest };
		Waves waves = water.AddComponent<Waves>();
		foreach (float seconds in new[] { 0.25f, 10 })
		{
			// Checking at 0.25 seconds and again at 10 shows each height is computed from the rest
			// shape, not added to the last frame's height.
			Run(seconds - Time.time);
			Assert.Equal(rest.Select(v => v.y + Mathf.Sin(Time.time * waves.speed + v.x + v.y + v.z) * waves.scale
				+ Mathf.PerlinNoise(v.x, v.y + Mathf.Sin(Time.time * 0.1f)) * waves.power), mesh.vertices.Select(v => v.y));
		}
	}

	[Fact]
	public void PathGizmosMarkEachChildAndJoinItToTheOneBeforeAndNoneForNoChildren()
	{
		PathScript path = new GameObject("path").AddComponent<PathScript>();
		path.gameObject.SendMessage("OnDrawGizmosSelected", null);
		Assert.Equal(0, path.path.length);
		// With no children the path is empty and nothing is drawn.
		Assert.Empty(Printed());
		Place("a", 0, 0, 0, path.transform);
		Place("b", 0, 0, 5, path.transform);
		Place("c", 5, 0, 5, path.transform);
		path.gameObject.SendMessage("OnDrawGizmosSelected", null);
		Assert.Equal(3, path.path.length);
		string white = " in RGBA(1.00, 1.00, 1.00, 1.00)";
		// Each child gets a white wire sphere of radius 0.3, and every child after the first gets
		// a line from the child before it.
		Assert.Equal(new[] { "wire sphere at (0.00, 0.00, 0.00) radius 0.3", "wire sphere at (0.00, 0.00, 5.00) radius 0.3",
			"line (0.00, 0.00, 0.00) to (0.00, 0.00, 5.00)", "wire sphere at (5.00, 0.00, 5.00) radius 0.3",
			"line (0.00, 0.00, 5.00) to (5.00, 0.00, 5.00)" }.Select(shape => "gizmo: " + shape + white), Printed());
	}

}
