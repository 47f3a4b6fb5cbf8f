/*
 * Each test rebuilds the scene with Program.Build, drives frames with Program.Step input lines and
 * checks objects found by name. Parallel runs are turned off because the scene, Input and the
 * console are static and shared between tests.
 */
using System;
using System.IO;
using RAIN.Core;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {
	/// <summary>
	/// Find gives null for a name not in the scene, so this then throws NullReferenceException.
	/// </summary>
	static Transform Of(string name) => GameObject.Find(name).transform;

	/// <summary>
	/// An empty line clears tap and buttons but leaves axes, gyro and acceleration as they were.
	/// </summary>
	static void Frames(int count, string line = "")
	{
		for (int i = 0; i < count; i++)
			Program.Step(line);
	}

	static void Near(Vector3 expected, Vector3 actual)
	{
		// The third argument compares to two decimal places.
		Assert.Equal(expected.x, actual.x, 2);
		Assert.Equal(expected.y, actual.y, 2);
		Assert.Equal(expected.z, actual.z, 2);
	}

	[Fact]
	public void GyroTurnsTheMainCameraWithTheAttitude()
	{
		Program.Build();
		Program.Step("gyro 0 0 0 1");
		Near(new Vector3(0, -1, 0), Of("Main Camera").rotation * Vector3.forward);
		Program.Step("gyro 0.7071 0 0 0.7071");
		// (0.7071, 0, 0, 0.7071) is a quarter turn about x.
		Near(new Vector3(-1, 0, 0), Of("Main Camera").rotation * Vector3.forward);
	}

	[Theory]
	[InlineData("landscape")]
	[InlineData("portrait")]
	public void TheRigCameraTurnsAsTheMainCamera(string orientation)
	{
		Program.Build(orientation);
		// The components square-sum to about 0.9996, close to a unit quaternion; matching both
		// forward and up fixes the whole rotation.
		Program.Step("gyro 0.5 0.1 0.3 0.806");
		var main = Of("Main Camera").rotation;
		var rig = Of("Rig Camera").rotation;
		Near(main * Vector3.forward, rig * Vector3.forward);
		Near(main * new Vector3(0, 1, 0), rig * new Vector3(0, 1, 0));
	}

	[Fact]
	public void WithoutAGyroscopeTheCamerasKeepTheirRotation()
	{
		var output = new StringWriter();
		// Everything Step prints, frame lines included, goes into output from here on.
		Console.SetOut(output);
		Program.Build("nogyro");
		Program.Step("gyro 0.7071 0 0 0.7071");
		Assert.Contains("NO GYRO", output.ToString());
		Near(Vector3.forward, Of("Main Camera").rotation * Vector3.forward);
		Near(Vector3.forward, Of("Rig Camera").rotation * Vector3.forward);
	}

	[Fact]
	public void FollowersTrackThePlayerAndTheRig()
	{
		Program.Build();
		Program.Step("tap 20 80");
		Frames(20);
		Of("Player").position = new Vector3(2, 0, 5);
		Program.Step("");
		Near(new Vector3(2, 0.5f, 5), Of("Follower").position);
		// One tap at (20, 80) followed by 20 empty frames is expected to have turned the player to
		// 160 degrees.
		Assert.Equal(160, Of("Follower").eulerAngles.y, 2);
		Assert.Equal(160, Of("Pivot").eulerAngles.y, 2);
		Assert.Equal(160, Of("Follow").localEulerAngles.y, 2);
		Near(new Vector3(2, 1, 5), Of("Roto").position);
	}

	[Fact]
	public void TheTurnButtonTurnsUntilTheStopRule()
	{
		Program.Build();
		Program.Step("tap 200 200");
		Frames(3);
		Assert.Equal(0, Of("Player").eulerAngles.y, 2);
		Program.Step("tap 20 80");
		Frames(25);
		Assert.Equal(160, Of("Player").eulerAngles.y, 2);
		Of("Player").eulerAngles = new Vector3(0, 180, 0);
		Program.Step("tap 20 80");
		Frames(25);
		// Starting from 180, the same tap ends 160 degrees further on, at 340, so the limit counts
		// from the starting angle.
		Assert.Equal(340, Of("Player").eulerAngles.y, 2);
	}

	[Fact]
	public void ThePlayerWalksAlongTheAxesAndJumps()
	{
		Program.Build();
		Program.Step("");
		Program.Step("axis 0 1");
		// One frame of forward axis: 5 units per second times the stub's fixed 0.02 s gives 0.1
		// along z.
		Near(new Vector3(0, 0, 5 * 0.02f), Of("Player").position);
		Program.Step("axis 0 0");
		Near(new Vector3(0, 0, 5 * 0.02f), Of("Player").position);
		Program.Step("jump");
		Assert.True(Of("Player").position.y > 0);
		Frames(40);
		// An exact comparison works because the controller sets y to exactly 0 on landing.
		Assert.Equal(0, Of("Player").position.y);
	}

	[Fact]
	public void AShakeNextToTheZombieStabsIt()
	{
		Program.Build();
		var zombie = GameObject.Find("Zombie");
		var other = new GameObject("Other").AddComponent<Zom>();
		Frames(3);
		Assert.Equal("Damaged", zombie.tag);
		var hand = Of("Hand").position;
		// With the hand far from the zombie, the shake must not play any clip.
		Of("Hand").position = new Vector3(5, 5, 5);
		Program.Step("accel 2 0 0");
		Program.Step("");
		Assert.Null(zombie.GetComponent<Animation>().clip);
		Of("Hand").position = hand;
		Program.Step("accel 0 0 0");
		Program.Step("");
		Assert.Equal("death", zombie.GetComponent<Animation>().clip);
		Assert.True(zombie.GetComponent<Zom>().Stab);
		Frames(15);
		Assert.False(zombie.GetComponent<Zom>().Stab);
		Assert.Null(GameObject.Find("Zombie AI"));
		// Sixteen frames at 0.06 push the zombie from 1.6 to 2.56 on z.
		Assert.Equal(1.6f + 16 * 0.06f, zombie.transform.position.z, 2);
		Near(Vector3.zero, other.transform.position);
	}

	[Fact]
	public void OtherTagsAreIgnored()
	{
		Program.Build();
		var zombie = GameObject.Find("Zombie");
		zombie.tag = "Player";
		Program.Step("accel 2 0 0");
		Frames(2);
		Assert.Equal("Player", zombie.tag);
		Assert.Null(zombie.GetComponent<Animation>().clip);
		Assert.False(zombie.GetComponent<Zom>().Stab);
	}

	[Fact]
	public void AStabbedZombieIsPushedBackThenIdles()
	{
		Program.Build();
		var zom = GameObject.Find("Zombie").GetComponent<Zom>();
		zom.Stabbed = true;
		Frames(16);
		Assert.False(zom.Stabbed);
		Assert.Equal("idle", GameObject.Find("Zombie").GetComponent<Animation>().clip);
		// 1.6 + 16 × 0.04 = 2.24.
		Assert.Equal(1.6f + 16 * 0.04f, Of("Zombie").position.z, 2);
	}

	[Fact]
	public void TheAiRunsTheDamageAction()
	{
		Program.Build();
		Program.Step("");
		var ai = GameObject.Find("Zombie AI").GetComponent<AIRig>().AI;
		Assert.Equal("Damage", ai.action.actionName);
		Assert.Equal(RAIN.Action.RAINAction.ActionResult.SUCCESS, ai.result);
	}
}
