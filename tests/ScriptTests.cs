/*
 * Each test starts a demo with Play.Start, which takes a name and text commands (wait, drag, call,
 * key) and returns the log as a string. Play.Do sends further commands to the demo already running
 * and returns only their log. Assertions then read transforms and components looked up by name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts and tween demos, each started in its own scene in the Player.
public class ScriptTests
{
	/// <summary>
	/// The lookup is by name on every call, so it sees whichever demo was started last.
	/// </summary>
	static Transform Of(string name) => Play.Find(name).transform;

	[Fact]
	public void Ball2MovesByTheDragAndFallsAgainOnRelease()
	{
		string log = Play.Start("Ball2", "drag Ball2 0 0 2 3");
		Assert.Contains("blarg", log);
		// Dragging from (0,0) to (2,3) must leave the ball exactly at the drop point, with z still
		// 0.
		Assert.Equal(new Vector3(2, 3, 0), Of("Ball2").localPosition);
		Assert.Equal(RigidbodyType2D.Dynamic, Play.Get<Rigidbody2D>("Ball2").bodyType);
		Play.Do("wait 0.5");
		// Falling below the drop height of 3 shows gravity acts again after release.
		Assert.True(Of("Ball2").localPosition.y < 3);
	}

	[Fact]
	public void SpinningCubeSpinsAndReverses()
	{
		Play.Start("SpinningCube", "wait 1");
		// One second gives 20 degrees, and the reversed run reads 340 rather than -20 because
		// eulerAngles wraps into 0 to 360.
		Assert.Equal(20, Of("SpinningCube").eulerAngles.y, 1);
		Play.Start("SpinningCube", "call SpinningCube ToggleRotationDirection", "wait 1");
		Assert.Equal(340, Of("SpinningCube").eulerAngles.y, 1);
	}

	[Fact]
	public void SimpleScriptsLogOrStayQuiet()
	{
		Assert.Equal("I am alive!", Play.Start("ButtonAction", "call ButtonAction HandleClick").Trim());
		// Silent for 1.9 seconds, then "brag" once 0.2 more have passed.
		Assert.Equal("", Play.Start("ExampleScript", "wait 1.9"));
		Assert.Equal("brag", Play.Do("wait 0.2").Trim());
		// Joining both logs checks with one assert that neither demo logs.
		Assert.Equal("", Play.Start("BaseGO", "wait 0.1") + Play.Start("GravityController", "wait 0.1"));
	}

	[Fact]
	public void Testing243RunsItsSequences()
	{
		Play.Start("Testing243", "wait 0.15");
		Assert.True(Play.Get<Light>("light").range > 8);
		Play.Do("wait 0.25");
		Assert.Equal(Vector3.one * 5.6f, Of("cube1").localScale);
		Assert.Equal(8, Play.Get<Light>("light").range);
	}

	[Fact]
	public void Testing246MovesToFive()
	{
		Play.Start("Testing246", "wait 2.1");
		Assert.Equal(5, Of("Testing246").position.x);
	}

	[Fact]
	public void TestingColorTweeningLogsEachStepWithItsParam()
	{
		string[] log = Play.Start("TestingColorTweening", "wait 1.1").Trim().Split('\n');
		// Lines run from near red to pure green, each carrying obj:2.
		Assert.Equal("update:RGBA(0.983, 0.017, 0.000, 1.000) obj:2", log.First());
		Assert.Equal("update:RGBA(0.000, 1.000, 0.000, 1.000) obj:2", log.Last());
	}

	[Fact]
	public void TestingDescrTellsWhetherTheTweenRuns()
	{
		string log = Play.Start("TestingDescr", "call TestingDescr startTween", "call TestingDescr checkTweenDescr");
		Assert.Contains("isTweening:True", log);
		Assert.Equal("descr:\nisTweening:False", Play.Do("wait 1.1", "call TestingDescr checkTweenDescr").Trim());
	}

	[Fact]
	public void TestingIssueResumesEachMoveOnItsKey()
	{
		Play.Start("TestingIssue", "wait 0.5");
		Assert.Equal(Vector3.zero, Of("TestingIssue").position);
		Play.Do("key A", "wait 2.1");
		Assert.Equal(Vector3.one * 100, Of("TestingIssue").position);
		Play.Do("key D", "wait 2.1");
		Assert.Equal(Vector3.zero, Of("TestingIssue").position);
	}

	[Fact]
	public void TestingIssue2HoldsHalfwayUntilFiveSecondsThenEnds()
	{
		Play.Start("TestingIssue2", "wait 4.9");
		Assert.Equal(50, Of("go").position.z);
		Assert.True(Of("go2").localScale.x > 1.4f);
		Assert.Contains("resuming", Play.Do("wait 5.3"));
		Assert.Equal(100, Of("go").position.z);
		Play.Do("wait 6");
		Assert.Equal(1, Of("go2").localScale.y, 3);
	}

	[Fact]
	public void TestingMaxTweensRunsTwentyOnUnscaledTime()
	{
		string log = Play.Start("TestingMaxTweens", "wait 2.5");
		Assert.DoesNotContain("Error", log);
		// Matching whole lines means each of twenty tweens logged exactly once.
		Assert.Equal(20, log.Split('\n').Count(l => l == "finishes Time:0"));
		Assert.Equal(20, PlayerLoop.objects.Count(o => o.name == "Cube" && o.transform.position.x == 100));
	}
}
