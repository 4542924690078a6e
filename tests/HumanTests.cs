/*
 * Checks the human's AI and the look-at camera. Human searches seeds by replaying the draws
 * expected from the script: one Range(0, 1), then one Range(0, 7) per idle roll. It then reseeds,
 * so the scene meets the same sequence. Each human has a one-waypoint path, and Near allows 0.01
 * units.
 */
using UnityEngine;
using Xunit;
using N = System.Numerics;

public class HumanTests : SceneTest
{
	// A human at (0, 1, 0) with one waypoint, and the seed whose idle rolls (1 in 7) come out as asked.
	static AIHumanScript Human(float x, float y, float z, params bool[] idleRolls)
	{
		// The loop has no bound and stops at the first seed whose rolls match.
		for (int seed = 0; ; seed++)
		{
			UnityEngine.Random.InitState(seed);
			UnityEngine.Random.Range(0, 1);
			if (System.Array.TrueForAll(idleRolls, idle => (UnityEngine.Random.Range(0, 7) == 0) == idle))
			{
				UnityEngine.Random.InitState(seed);
				break;
			}
		}
		// The human stands at height 1, which the waypoint's own height is not expected to change.
		GameObject human = Place("human", 0, 1, 0);
		human.AddComponent<Animator>();
		human.AddComponent<AudioSource>();
		human.AddComponent<Collider>();
		AIHumanScript ai = human.AddComponent<AIHumanScript>();
		ai.path = new GameObject("path").transform;
		Place("waypoint", x, y, z, ai.path);
		return ai;
	}

	static void Near(AIHumanScript ai, Vector3 expected) => Assert.True(N.Vector3.Distance(ai.transform.position, expected) < 0.01f, ai.transform.position.ToString());

	[Fact]
	public void WandersTowardItsWaypointAtTwoUnitsASecondAndItsOwnHeightAndTakesANewOneOnArrival()
	{
		AIHumanScript ai = Human(20, 5, 0, false);
		Run(1);
		// One second at 2 units a second from (0, 1, 0) toward (20, 5, 0) ends at (2, 1, 0), still
		// at height 1.
		Near(ai, new Vector3(2, 1, 0));
		Assert.True(ai.GetComponent<Animator>().GetBool("isMoving"));
		Assert.True((ai.transform.rotation * new Vector3(0, 0, 1)).x > 0.5f);
		ai.currentDest = Place("reached", 3, 0, 1).transform;
		Run(0.25f);
		// With one waypoint, the new destination can only be child 0.
		Assert.Equal(ai.path.GetChild(0), ai.currentDest);
	}

	[Fact]
	public void TheIdleRollStopsMovementUntilTheNextRollTenSecondsLater()
	{
		// The rolls are idle and then moving, so it stands until the second roll at 10 seconds.
		AIHumanScript ai = Human(0, 0, 30, true, false);
		Run(9.75f);
		Near(ai, new Vector3(0, 1, 0));
		Assert.False(ai.GetComponent<Animator>().GetBool("isMoving"));
		Run(1);
		Assert.True(ai.GetComponent<Animator>().GetBool("isMoving"));
		Assert.True(ai.transform.position.z > 0);
	}

	[Fact]
	public void FleesAtTwoAndAHalfTimesWalkingSpeedOnlyWhileTheCrocodileIsNear()
	{
		AIHumanScript ai = Human(0, 0, 30, true);
		// A lowercase "crocodile" is not a threat.
		Place("crocodile", 3, 1, 0).AddComponent<Collider>();
		Run(1);
		Near(ai, new Vector3(0, 1, 0));
		Assert.False(ai.GetComponent<Animator>().GetBool("isThretened"));
		GameObject crocodile = Place("Crocodile", 5, 1, 0);
		crocodile.AddComponent<Collider>();
		Run(1);
		// Fleeing at 5 units a second, 2.5 times walking speed, overrides the idle roll: (0, 1, 0)
		// becomes (0, 1, 5).
		Near(ai, new Vector3(0, 1, 2.5f * 2));
		Assert.True(ai.GetComponent<Animator>().GetBool("isThretened"));
		Assert.True(ai.GetComponent<AudioSource>().isPlaying);
		Assert.Single(Printed(), "human's audio plays");
		crocodile.transform.position = new Vector3(50, 0, 0);
		Run(0.25f);
		Assert.False(ai.GetComponent<Animator>().GetBool("isThretened"));
	}

	[Fact]
	public void DieLaysThePersonFlatStillAndRemovesItFiveSecondsLater()
	{
		AIHumanScript ai = Human(20, 0, 0, false);
		Run(1);
		Vector3 facing = ai.transform.rotation * new Vector3(0, 0, 1);
		ai.Die();
		Run(4.75f);
		// After death the up vector takes the old facing, so the body lies forward.
		Assert.True(N.Vector3.Distance(ai.transform.rotation * new Vector3(0, 1, 0), facing) < 0.01f);
		Assert.Equal(0, ai.GetComponent<Animator>().speed);
		Near(ai, new Vector3(2, 1, 0));
		Assert.NotEmpty(Physics.OverlapSphere(ai.transform.position, 0));
		Run(0.25f);
		Assert.Empty(Physics.OverlapSphere(ai.transform.position, 0));
	}
}

public class CameraTests : SceneTest
{
	static Vector3 Facing(Component camera) => camera.transform.rotation * new Vector3(0, 0, 1);

	[Fact]
	public void SmoothTurnsDeltaTimeTimesDampingOfTheWayNotSmoothAtOnceAndNoTargetNotAtAll()
	{
		LookAtTargetController camera = new GameObject("Camera").AddComponent<LookAtTargetController>();
		camera.Target = Place("target", 10, 0, 0).transform;
		Engine.Step(0.1f);
		// Facing starts along +z, 90 degrees from the target. A 0.1-second step with damping 6
		// turns 54 degrees.
		float angle = 90 * 0.1f * 6 * System.MathF.PI / 180;
		Assert.True(N.Vector3.Distance(Facing(camera), new Vector3(System.MathF.Sin(angle), 0, System.MathF.Cos(angle))) < 0.01f);
		camera.smooth = false;
		camera.Target.position = new Vector3(0, 10, 10);
		Engine.Step(0.1f);
		Assert.True(N.Vector3.Distance(Facing(camera), N.Vector3.Normalize(new N.Vector3(0, 1, 1))) < 0.01f);
		camera.Target = null;
		camera.transform.rotation = Quaternion.identity;
		Engine.Step(0.1f);
		// With no target the camera keeps the rotation it was given.
		Assert.Equal(new Vector3(0, 0, 1), Facing(camera));
	}
}
