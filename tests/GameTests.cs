/*
 * Plays whole rounds through the Player's command lines, then checks the game's fields, what it
 * wrote and the save file. Most tests start with Play.Game, whose save says the tutorial is done.
 * Tests of the first open or of bad saves write their own save with Play.NewSave before calling
 * Play.Start. A click on CarSender(Clone) n picks the n-th active clone, while CarAt reads the
 * manager's full list.
 */
using System.IO;
using System.Linq;
using MoreMountains.NiceVibrations;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game's jobs, played through the Player.
public class GameTests
{
	/// <summary>
	/// Index i counts every car in the manager's list, inactive ones included, unlike the index in
	/// a click command.
	/// </summary>
	static Car CarAt(int i) => Play.Core.carManager.cars[i].GetComponent<Car>();

	/// <summary>
	/// Polls in 0.1 s steps, at most 600 of them (60 s of game time), and stops as soon as
	/// gameIsOver is set. The assert fails the test if no crash came.
	/// </summary>
	static void WaitForCrash()
	{
		for (int i = 0; i < 600 && !Play.Core.gameIsOver; i++)
		{
			Play.Do("wait 0.1");
		}
		Assert.True(Play.Core.gameIsOver);
	}

	[Fact]
	public void StartLoadsTheGameAndSetsItUp()
	{
		Play.NewSave();
		// A save folder with no file takes the first-open path. By 0.2 s the load has finished and
		// a pool of 25 cars exists.
		string log = Play.Start(null, "wait 0.2");
		Assert.Contains("GameAnalytics Initialize", log);
		Assert.Contains("LOAD COMPLETE True", log);
		Assert.Equal(25, Play.Core.carManager.cars.Count);
		Assert.NotNull(Play.Core.GetComponent<CamShakeSimple>());
		// These start inactive, and GameObject.Find skips inactive objects, so each gives null.
		Assert.All(new[] { "tutorial0", "tutorial1", "tutorial2", "handPointer", "HelpPopup", "GameOver" }, name => Assert.Null(Play.Find(name)));
		Assert.True(Play.Core.GameOver.transform.Find("retryBtn").localScale.x < 1);
		Assert.Equal(2, GameObject.Find("GameBoard").transform.childCount);
		Play.Do("wait 2.3");
		// At 0.2 + 2.3 = 2.5 s the logo is expected to be fully faded out.
		Assert.Equal(0, Play.Get<Image>("logo").color.a);
		// log holds only what the first Start wrote, so this checks the load alone.
		Assert.DoesNotContain("Error", log);
	}

	[Fact]
	public void TutorialLetsTheTappedCarsThroughAndScores()
	{
		Play.NewSave();
		Play.Start(null, "wait 2.6");
		Assert.NotNull(Play.Find("tutorial0"));
		// Clicks the second active clone and later the first. Since CarAt reads the list instead,
		// these checks assume both orders agree here.
		Play.Do("click CarSender(Clone) 1", "wait 1");
		Assert.True(CarAt(1).wasTapped);
		string log = Play.Do("click CarSender(Clone) 0", "wait 2.5");
		Assert.Equal("1", Play.Core.score.text);
		Assert.Contains("LINE IS lineUp", log);
		Assert.Contains("Haptic MediumImpact", log);
		Assert.True(CarAt(1).fanfare.isPlaying);
		Assert.True(CarAt(1).transform.Find("AudioBlast").GetComponent<AudioSource>().isPlaying);
		// tutorial1 is expected 2 s after the first point.
		Play.Do("wait 2");
		Assert.NotNull(Play.Find("tutorial1"));
		Play.Do("click CarSender(Clone) 0", "wait 4");
		Assert.Equal("2", Play.Core.score.text);
		Assert.NotNull(Play.Find("tutorial2"));
		Assert.True(Play.Get<ParticleSystem>("FireworkPurple").isPlaying);
		Play.Do("click tutorialDone", "wait 1.5");
		// Finishing the tutorial saves firstOpen false, which is the state Play.Game starts from.
		Assert.Contains("\"firstOpen\":false", File.ReadAllText(Play.SaveFile));
		Assert.NotNull(Play.Find("questionButton"));
		Assert.True(Play.Core.carManager.carAmt > 2);
	}

	[Fact]
	public void TrafficSendsACrossingPairThenOtherDirectionsFasterAndRetrySendsAfresh()
	{
		// The first two cars cross: one is horizontal and one vertical. By 3.2 s a third is out on
		// another direction, and the speed step is above 0.25.
		Play.Game("wait 0.1");
		string[] pair = { CarAt(0).direction, CarAt(1).direction };
		Assert.Contains(pair[0], new[] { "left", "right" });
		Assert.Contains(pair[1], new[] { "up", "down" });
		Play.Do("wait 3.1");
		Assert.True(CarAt(2).gameObject.activeSelf);
		Assert.DoesNotContain(CarAt(2).direction, pair);
		Assert.True(Play.Core.carManager.speedIncrementer > 0.25f);
		WaitForCrash();
		Play.Do("wait 2.1");
		// The 2.1 s wait lets the game-over screen settle before retry.
		int sent = Play.Core.carManager.carAmt;
		Play.Do("click retryBtn", "wait 1");
		// Retry is expected to send exactly two new cars.
		Assert.Equal(sent + 2, Play.Core.carManager.carAmt);
	}

	[Fact]
	public void TapBrakesACarAndTheNextTapLetsItGo()
	{
		Play.Game("wait 1", "click CarSender(Clone) 0", "wait 0.1");
		// The first tap brakes the car with drag 20 and flashes its material. The second resets
		// drag to 0 and clears wasTapped.
		Assert.Equal(20, CarAt(0).body.drag);
		Assert.True(CarAt(0).GetComponent<Renderer>().material.GetFloat("_FlashAmount") > 0);
		Play.Do("click CarSender(Clone) 0", "wait 0.1");
		Assert.Equal(0, CarAt(0).body.drag);
		Assert.False(CarAt(0).wasTapped);
	}

	[Fact]
	public void CrashEndsTheRoundAndRetryStartsANewOne()
	{
		// The stored newsLoc of 9 is expected to be saved back as 0 after this round.
		Play.NewSave("{\"firstOpen\":false,\"newsLoc\":9}");
		Play.Start(null, "wait 1", "click CarSender(Clone) 0", "wait 5", "click CarSender(Clone) 0");
		WaitForCrash();
		Car crashed = Play.Core.carManager.cars.Select(c => c.GetComponent<Car>()).First(c => c.crashed);
		// Counts only active cars, because that is how a click picks its clone. A tap on a crashed
		// car must not set wasTapped.
		Play.Do("click CarSender(Clone) " + Play.Core.carManager.cars.Where(c => c.gameObject.activeSelf).ToList().IndexOf(crashed.GetComponent<BaseObj>()));
		Assert.False(crashed.wasTapped);
		Play.Do("wait 0.05");
		// 0.05 s after the crash, the camera is off its start position and the game's audio is
		// turned down.
		Assert.NotEqual(new Vector3(0, 0, -10), Camera.main.transform.position);
		Assert.True(Play.Core.GetComponent<AudioSource>().volume < 1);
		Assert.Null(Play.Find("questionButton"));
		string log = Play.Do("wait 2");
		// The save has no best, so the round's score is also the best shown.
		string score = GameGlobals.score.ToString();
		Assert.True(GameGlobals.score > 0);
		Assert.Contains("GameAnalytics Complete RoundDone " + score, log);
		Assert.Equal(score, Play.Get<Txt>("GameOverScore").text);
		Assert.Equal(score, Play.Get<Txt>("BestScore").text);
		Assert.Equal("BAN ON CARS PROPOSED", Play.Get<Txt>("NewspaperHeadline").text);
		Assert.Contains("\"newsLoc\":0", File.ReadAllText(Play.SaveFile));
		Assert.Null(Play.Find("CarSender(Clone)"));
		Play.Do("click retryBtn", "wait 0.1");
		Assert.Null(Play.Find("GameOver"));
		Assert.False(Play.Core.gameIsOver);
		Assert.Equal(string.Empty, Play.Core.score.text);
		// Retry clears the score text and brings the volume back to 1.
		Assert.Equal(1, Play.Core.GetComponent<AudioSource>().volume);
		Assert.NotNull(Play.Find("CarSender(Clone)"));
	}

	[Fact]
	public void AudioAndHapticsTogglesAreSavedAndRestored()
	{
		Play.Game("wait 0.1");
		string log = Play.Do("click NoteButton", "click HapticsButton");
		// The haptics click itself writes one Haptic line before haptics go off. After that,
		// Vibrate writes nothing.
		Assert.Single(log.Split('\n'), l => l.StartsWith("Haptic "));
		Assert.True(AudioListener.pause);
		Util.Vibrate(HapticTypes.Success);
		Assert.DoesNotContain("Haptic ", Play.Do());
		// Only NewSave changes the save folder, so this restart reads back the saved toggles.
		Play.Start(null, "wait 0.1");
		Assert.True(AudioListener.pause);
		// A switched-off button is shown at half alpha.
		Assert.Equal(0.5f, Play.Get<Image>("NoteButton").color.a);
		Assert.Equal(0.5f, Play.Get<Image>("HapticsButton").color.a);
		Assert.DoesNotContain("Haptic ", Play.Do("click NoteButton"));
		Assert.False(AudioListener.pause);
		Assert.Equal(1, Play.Get<Image>("NoteButton").color.a);
	}

	[Fact]
	public void HelpStopsTimeUntilItIsClosed()
	{
		Play.Game("wait 0.1", "click questionButton");
		Assert.NotNull(Play.Find("HelpPopup"));
		Assert.Null(Play.Find("MaxOverlay"));
		Vector3 car = CarAt(0).transform.position;
		Play.Do("wait 1");
		// The car stays put while help is open, so time is stopped.
		Assert.Equal(car, CarAt(0).transform.position);
		Play.Do("click closeHelp", "wait 0.1");
		Assert.Null(Play.Find("HelpPopup"));
		Assert.NotNull(Play.Find("MaxOverlay"));
		Assert.NotEqual(car, CarAt(0).transform.position);
		Play.Do("call \"Main Camera\" OpenHelp");
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void HelpButtonIsIgnoredBeforeTheTutorialEnds()
	{
		Play.NewSave();
		Play.Start(null, "wait 0.1");
		// Called straight on Core, since the tutorial is still running.
		Play.Core.ButtonClick("helpBtn", null);
		Assert.Null(Play.Find("HelpPopup"));
	}

	[Fact]
	public void UnreadableSaveGivesANewOneThatIsSaved()
	{
		// Text that is not JSON still loads. The later click is expected to write a fresh save
		// with best 0.
		Play.NewSave("not json");
		Assert.Contains("LOAD COMPLETE True", Play.Start(null, "wait 0.1"));
		Play.Do("click reportScore");
		Assert.Contains("\"best\":0", File.ReadAllText(Play.SaveFile));
	}

	[Fact]
	public void RemovedAdsIsSavedAndKeepsTheButtonAway()
	{
		Play.Game("wait 0.1", "call \"Main Camera\" RemovedAds");
		Assert.Null(Play.Find("RemoveAds"));
		Assert.Contains("\"removedAds\":true", File.ReadAllText(Play.SaveFile));
		// The restart keeps the same save folder, so removedAds is read back.
		Play.Start(null, "wait 0.1");
		Assert.Null(Play.Find("RemoveAds"));
	}

	[Fact]
	public void DebugButtonsAndTestersDoWhatTheySay()
	{
		Play.Game("wait 0.1", "click leaderboard", "wait 0.05");
		Assert.NotEqual(new Vector3(0, 0, -10), Camera.main.transform.position);
		Assert.Contains("image test fired", Play.Do("click imageTest"));
		// Together, these three calls write only the one line checked below.
		Play.Core.ButtonClick("clearLogger", null);
		Play.Core.ButtonClick("closeLogger", null);
		Play.Core.ButtonClick("openLogger", null);
		Assert.Equal("should have cleared...", Play.Do().Trim());
		Assert.Equal("yee haw!", Play.Do("call \"Main Camera\" Tester").Trim());
		// The stub's Handheld.Vibrate writes its own name, so it shows up here after Tester2's
		// line.
		Assert.Equal("shazam\nHandheld.Vibrate", Play.Do("call \"Main Camera\" Tester2").Trim());
	}
}
