/*
 * Runs one game session and its menus, tutorial and game-over screen. Start sets the frame rate,
 * builds the faint score text, adds camera shake, prepares the car manager and then calls
 * DataManager.Load. Load reads the save record and calls LoadComplete straight back. LoadComplete
 * applies the saved audio and haptics settings, starts the cars and, on a first launch, runs a
 * tutorial. The tutorial moves through tutorialState 0 to 4 by way of timed Invoke calls,
 * FlashScore and button presses. ButtonClick routes UI presses by type string. GameEnd leads to
 * ShowGameOver, which records the best score, rotates the headline and saves.
 */
using GameAnalyticsSDK;
using MoreMountains.NiceVibrations;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class Core : MonoBehaviour
{
	/// <summary>
	/// SaveStorage.saveData reads and replaces this field through Camera.main, so this component
	/// must sit on the main camera; DataManager.Load swaps in the loaded or default record.
	/// </summary>
	public SaveData saveData;
	public Txt score;
	public CamShakeSimple camShake;
	public CarManager carManager;
	public Canvas GameOver;
	public Sprite Board;
	public Canvas MaxOverlay;
	public GameObject HelpPopup;
	public List<BaseObj> balls;
	public int ballLoc;
	public int ballAmt;
	/// <summary>
	/// Handle of the latest music fade from ToggleMusic, kept so RestartMusic can cancel it by id.
	/// </summary>
	public LTDescr audioID;
	public LTDescr repeatLooperID;

	public GameObject tutorial0;
	public GameObject tutorial1;
	public GameObject tutorial2;
	public GameObject handPointer;
	/// <summary>
	/// Tutorial step: 0 after a first-launch load, 1 in TutorialBegin, 2 in TutorialStage2, 3 in
	/// TutorialStage3, 4 when finished or for a returning player; ButtonClick and FlashScore branch
	/// on it.
	/// </summary>
	int tutorialState;

	public bool gameIsOver = false;

	/// <summary>
	/// Shown one per game over, in order, indexed by the saved newsLoc, which wraps back to 0 after
	/// the last entry.
	/// </summary>
	private List<string> headlines = new List<string>()
	{
		"CAR CRASH ON WILLOW DR",
		"MORE CRASHES EVERY DAY",
		"MAYOR SAYS STOP SIGNS TOO EXPENSIVE",
		"REPAIR SHOP MAKING MILLIONS",
		"KIDS TO MOM: PUT DOWN THE PHONE!",
		"MAN ATE CEREAL WHILE DRIVING",
		"DOG FOUND IN DRIVERS SEAT",
		"SMART CARS NOT WORKING AS PLANNED",
		"VOTED WORST INTERSECTION IN TOWN",
		"BAN ON CARS PROPOSED"
	};

	void Start()
	{
		GameAnalytics.Initialize();

		Application.targetFrameRate = 60;
		// Turning vsync off lets the 60 fps target take effect, since Unity ignores
		// targetFrameRate while vsync is on.
		QualitySettings.vSyncCount = 0;

		Util.trace("Application Started", true);

		InitServices();
		GameObject menu = GameObject.Find("DebugButtons");
		GameObject board = GameObject.Find("GameBoard");
		GameObject scoreHolder = GameObject.Find("ScoreHolder");

		// The score text starts empty and at alpha 0.1; FlashScore fills it in and makes it pulse.
		score = Util.MakeText(scoreHolder, Fonts.Base, 140, Util.GetColor("FFFFFF"), TextAlignmentOptions.Center);
		score.y = 0.35;
		score.text = string.Empty;
		score.txt.characterSpacing = -6;
		score.txt.color = Util.GetColor("FFFFFF", 0.1);
		score.txt.material.renderQueue = -1;

		tutorial0.SetActive(false);
		tutorial1.SetActive(false);
		tutorial2.SetActive(false);
		handPointer.SetActive(false);

		camShake = gameObject.AddComponent<CamShakeSimple>();
		camShake.mainCamera = Camera.main;
		camShake.originalCameraPosition = Camera.main.transform.position;

		carManager.Setup();

		HelpPopup.SetActive(false);
		GameOver.gameObject.SetActive(false);

		// Pulses the retry button forever: repeat -1 with ping-pong yoyo scales it to 0.55 and
		// back every 0.3 s.
		TweenHelper.Animate(GameOver.gameObject.transform.Find("retryBtn").GetComponent<BaseButton>(), 0.3, new TweenOptions { scale = 0.55, repeat = -1, yoyo = true });

		// Must come last: Load calls LoadComplete synchronously, and that uses the car manager and
		// overlay buttons set up above.
		DataManager.Load();
	}

	void InitServices()
	{
		Util.trace("Services Inited", true);

	}

	/// <summary>
	/// The saved flags are read here only after DataManager.Load has set saveData. The logo fades 2
	/// s later in both branches; only a first launch hides the help button and schedules the
	/// tutorial for 2.5 s.
	/// </summary>
	public void LoadComplete()
	{
		if(SaveStorage.saveData.removedAds)
		{
			DestroyAds();
		}

		UpdateAudio();
		UpdateHaptics();

		carManager.Begin();

		Debug.Log("LOAD COMPLETE " + SaveStorage.saveData.firstOpen);

		if (SaveStorage.saveData.firstOpen)
		{
			BaseButton btn = MaxOverlay.gameObject.transform.Find("questionButton").GetComponent<BaseButton>();
			btn.gameObject.SetActive(false);

			tutorialState = 0;
			Invoke("TutorialBegin", 2.5f);
		}
		else
		{
			tutorialState = 4;
		}

		Invoke("FadeOutLogo", 2f);
	}

	/// <summary>
	/// Invoked by name, so renaming it breaks the Invoke calls. The zero-length tween snaps y to 0,
	/// then the pointer bobs to 0.29 and back every 0.3 s without end.
	/// </summary>
	public void StartPointer()
	{
		handPointer.SetActive(true);
		TweenHelper.Animate(handPointer.GetComponent<BaseObj>(), 0, new TweenOptions { y = 0, repeat = -1 });
		TweenHelper.Animate(handPointer.GetComponent<BaseObj>(), 0.3, new TweenOptions { y = 0.29, repeat = -1, yoyo = true });
	}

	/// <summary>
	/// Only stops the bobbing; callers hide the pointer themselves with SetActive(false).
	/// </summary>
	public void KillPointer()
	{
		TweenHelper.CancelTween(handPointer.GetComponent<BaseObj>());
	}

	/// <summary>
	/// Needs at least two cars in carManager.cars. Pops the first panel from scale 0 to 1 with an
	/// overshoot ease and shows the pointer 1 s later.
	/// </summary>
	public void TutorialBegin()
	{
		tutorialState = 1;
		carManager.cars[0].gameObject.GetComponent<Car>().CarTapped(false);
		carManager.cars[1].gameObject.GetComponent<Car>().CarTapped(false);

		tutorial0.SetActive(true);
		LeanTween.scale(tutorial0, new Vector3(0f, 0f, 0f), 0f);
		LeanTween.scale(tutorial0, new Vector3(1f, 1f, 1f), 0.4f).setEaseOutBack();
		Invoke("StartPointer", 1f);
	}

	/// <summary>
	/// Reached from FlashScore 2 s after a score while in state 1.
	/// </summary>
	public void TutorialStage2()
	{
		tutorialState = 2;
		tutorial1.SetActive(true);
		LeanTween.scale(tutorial1, new Vector3(0f, 0f, 0f), 0f);
		LeanTween.scale(tutorial1, new Vector3(1f, 1f, 1f), 0.4f).setEaseOutBack();
		Invoke("StartPointer", 1f);
	}

	/// <summary>
	/// Reached from FlashScore in state 2. The panel grows only to 0.499, and car taps are ignored
	/// in this state until the tutorialDone button calls TutorialStage4.
	/// </summary>
	public void TutorialStage3()
	{
		tutorialState = 3;
		tutorial2.SetActive(true);
		LeanTween.scale(tutorial2, new Vector3(0f, 0f, 0f), 0f);
		LeanTween.scale(tutorial2, new Vector3(0.499f, 0.499f, 0.499f), 0.4f).setEaseOutBack();

		GameObject.Find("FireworkRed").GetComponent<ParticleSystem>().Play();
		GameObject.Find("FireworkBlueCluster").GetComponent<ParticleSystem>().Play();
		GameObject.Find("FireworkYellowCluster").GetComponent<ParticleSystem>().Play();
		GameObject.Find("FireworkPurple").GetComponent<ParticleSystem>().Play();

		Util.Vibrate(HapticTypes.Success);
	}

	/// <summary>
	/// Clears firstOpen and saves it, so later launches take the non-tutorial branch of
	/// LoadComplete. It then brings back the help button and starts the car manager with a 6 s
	/// collision time and no speed increment.
	/// </summary>
	public void TutorialStage4()
	{
		tutorialState = 4;
		tutorial2.SetActive(false);
		SaveStorage.saveData.firstOpen = false;
		SaveStorage.save();

		BaseButton btn = MaxOverlay.gameObject.transform.Find("questionButton").GetComponent<BaseButton>();
		btn.gameObject.SetActive(true);

		carManager.AllowCollisionTime = 6f;

		carManager.speedIncrementer = 0f;
		carManager.AllowCollisionTrigger();
		carManager.DelayedSend();
	}

	/// <summary>
	/// Only opens the help panel, because ToggleHelp would close it if it were already showing.
	/// </summary>
	public void OpenHelp()
	{
		if(!HelpPopup.activeSelf)
		{
			ToggleHelp();
		}
	}

	void Update()
	{
	}

	public void KillNumber()
	{
		TweenHelper.CancelTween(score);
	}

	public void Tester2()
	{
		Util.trace("shazam");
		Handheld.Vibrate();

		NetworkReachability reachability = Application.internetReachability;
	}

	public void FadeOutLogo()
	{
		LeanTween.alpha(GameObject.Find("logo").gameObject, 0, 0.3f);
	}


	/// <summary>
	/// The gameIsOver flag makes repeated calls no-ops. Music fades over 4 s while the game-over
	/// screen waits 2 s through a LeanTween delayed call.
	/// </summary>
	public void GameEnd()
	{
		if(gameIsOver)
			return;

		gameIsOver = true;

		BaseButton btn = MaxOverlay.gameObject.transform.Find("questionButton").GetComponent<BaseButton>();
		btn.gameObject.SetActive(false);

		camShake.StartShake();
		ToggleMusic(false);

		TweenHelper.delayed(ShowGameOver, 2f);
	}

	/// <summary>
	/// Best updates only on a strictly higher score. One save at the end stores both best and the
	/// advanced headline index.
	/// </summary>
	public void ShowGameOver()
	{
		if (GameGlobals.score > SaveStorage.saveData.best)
		{
			SaveStorage.saveData.best = GameGlobals.score;
		}

		GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GAProgressionStatus.Complete, "RoundDone", GameGlobals.score);

		BaseButton btn = MaxOverlay.gameObject.transform.Find("questionButton").GetComponent<BaseButton>();
		btn.gameObject.SetActive(true);

		GameOver.gameObject.transform.Find("GameOverScore").GetComponent<Txt>().text = GameGlobals.score.ToString();
		GameOver.gameObject.transform.Find("BestScore").GetComponent<Txt>().text = SaveStorage.saveData.best.ToString();
		// The headline is read before the index moves, so each game over shows the next one. For
		// example, newsLoc 9 shows the last headline, then becomes 10, which is greater than 9, so
		// it wraps to 0.
		GameOver.gameObject.transform.Find("NewspaperHeadline").GetComponent<Txt>().text = headlines[SaveStorage.saveData.newsLoc];

		SaveStorage.saveData.newsLoc++;

		if (SaveStorage.saveData.newsLoc > headlines.Count - 1)
		{
			SaveStorage.saveData.newsLoc = 0;
		}


		carManager.End();

		GameOver.gameObject.SetActive(true);
		// The zero-length tween sets the panel to black, then it fades to white over 1 s.
		LeanTween.color(GameOver.gameObject, Util.GetColor("000000"), 0f);
		LeanTween.color(GameOver.gameObject, Util.GetColor("FFFFFF"), 1f);

		
		AudioSource audioSource = GameOver.gameObject.GetComponent<AudioSource>();
		audioSource.Play();


		SaveStorage.save();
	}

	/// <summary>
	/// Pitch and volume change together, so the music slows as it fades: true ramps from 0 to 1
	/// over 1 s, false from 1 to 0 over 4 s.
	/// </summary>
	public void ToggleMusic(bool _state)
	{
		AudioSource audioSource = GetComponent<AudioSource>();

		if(_state)
		{
			audioID = LeanTween.value(this.gameObject, (float _val) =>
			{
				audioSource.pitch = _val;
				audioSource.volume = _val;
			}, 0, 1, 1);
		}
		else
		{
			audioID = LeanTween.value(this.gameObject, (float _val) =>
			{
				audioSource.pitch = _val;
				audioSource.volume = _val;
			}, 1, 0, 4);
		}
	}

	/// <summary>
	/// Only shows the saved setting: the button is at half opacity when haptics are off and full
	/// opacity when on.
	/// </summary>
	public void UpdateHaptics()
	{
		BaseButton btn = MaxOverlay.gameObject.transform.Find("HapticsButton").GetComponent<BaseButton>();

		if (!SaveStorage.saveData.haptics)
		{
			btn.gameObject.GetComponent<Image>().color = Util.GetColor("FFFFFF", 0.5f);
		}
		else
		{
			btn.gameObject.GetComponent<Image>().color = Util.GetColor("FFFFFF", 1f);
		}
	}

	/// <summary>
	/// Cancelling the fade first stops it from overwriting the pitch and volume reset here.
	/// </summary>
	public void RestartMusic()
	{
		LeanTween.cancel(audioID.id);

		AudioSource audioSource = GetComponent<AudioSource>();
		audioSource.pitch = 1;
		audioSource.volume = 1;
		audioSource.time = 0;
		audioSource.Play();
	}

	/// <summary>
	/// When the text is still empty the logo fades out. Calling with false empties the text again,
	/// so the next flash fades the logo once more.
	/// </summary>
	public void FlashScore(bool flash = true)
	{
		if(score.text == string.Empty)
		{
			LeanTween.alpha(GameObject.Find("logo").gameObject, 0, 0.2f);
		}

		if(!flash)
		{
			score.text = string.Empty;
			return;
		}

		score.text = GameGlobals.score.ToString();

		// A zero-length tween sets alpha to 0.5 at once, then it drops to 0.1 over 0.3 s while the
		// scale eases from 0.013 back to 0.01.
		TweenHelper.TweenTextColor(score, 0, "FFFFFF", 0.5f);
		TweenHelper.TweenTextColor(score, 0.3, "FFFFFF", 0.1);

		TweenHelper.Animate(score, 0, new TweenOptions { scale = 0.013 });
		TweenHelper.Animate(score, 0.3, new TweenOptions { scale = 0.01, ease = LeanTweenType.easeInOutQuad });

		// Scoring moves the tutorial on: state 1 schedules stage 2 after 2 s, and state 2
		// schedules stage 3 after 1.5 s.
		if (tutorialState == 1)
		{
			Invoke("TutorialStage2", 2f);
		}
		else if (tutorialState == 2)
		{
			Invoke("TutorialStage3", 1.5f);
		}
	}

	/// <summary>
	/// Maps a direction to a line object found by name, sets it to full alpha at once, then fades
	/// it out over 0.3 s.
	/// </summary>
	public void FlashLine(string direction)
	{
		string lineName = string.Empty;
		switch(direction)
		{
			case "left":
				lineName = "lineLeft";
				break;
			case "right":
				lineName = "lineRight";
				break;
			case "up":
				lineName = "lineUp";
				break;
			case "down":
				lineName = "lineDown";
				break;
		}

		Debug.Log("LINE IS " + lineName);

		LeanTween.alpha(GameObject.Find(lineName).gameObject, 1, 0);
		LeanTween.alpha(GameObject.Find(lineName).gameObject, 0, 0.3f);
	}

	/// <summary>
	/// Dispatches by button type string; types not listed do nothing.
	/// </summary>
	public void ButtonClick(string _type, BaseButton _ref)
	{
		switch(_type)
		{
			case "leaderboard":
				camShake.StartShake();
				break;
			case "reportScore":
				SaveStorage.save();
				break;
			case "removeAds":
				break;
			case "closeLogger":
				break;
			case "clearLogger":
				Util.trace("should have cleared...");
				break;
			case "openLogger":
				break;
			case "retry":
				Util.Vibrate(HapticTypes.Selection);

				GameOver.gameObject.SetActive(false);
				carManager.ResetBoard();

				break;
			// Taps are ignored in state 0, on car 1 in state 1, and in state 3.
			case "car":
				if(tutorialState == 0)
				{
					return;
				}

				if(tutorialState == 1 && _ref.gameObject.GetComponent<Car>().carID == 1)
				{
					return;
				}

				if(tutorialState == 3)
				{
					return;
				}

				// firstOpen stays true through states 1 and 2, because only TutorialStage4 or
				// closing help clears it. During those states a tap plays the scripted step on car
				// 0 instead of tapping the pressed car.
				if(SaveStorage.saveData.firstOpen)
				{
					CancelInvoke("StartPointer");

					if(tutorialState == 1)
					{
						carManager.cars[0].gameObject.GetComponent<Car>().FlashCar();
						carManager.cars[1].gameObject.GetComponent<Car>().CarTapped(false);
						tutorial0.SetActive(false);
						handPointer.SetActive(false);
						KillPointer();
					}
					else if(tutorialState == 2 && tutorial1.activeSelf == true)
					{
						// Step 2 acts only while its panel is showing. It lowers car 0's saved x
						// velocity by 1 and zeroes y, for example (3, 2) becomes (2, 0), before
						// tapping it.
						carManager.cars[0].gameObject.GetComponent<Car>().savedVelocity = new Vector2(carManager.cars[0].gameObject.GetComponent<Car>().savedVelocity.x - 1, 0);
						carManager.cars[0].gameObject.GetComponent<Car>().CarTapped();
						tutorial1.SetActive(false);
						handPointer.SetActive(false);
						KillPointer();
					}
				}
				else
				{
					_ref.gameObject.GetComponent<Car>().CarTapped();
				}
				break;
			case "toggleAudio":
				Debug.Log("TOGGLE WAS HIT!");
				Util.Vibrate(HapticTypes.Selection);
				// Flips the saved flag, applies it, and writes it to disk at once.
				SaveStorage.saveData.audioEnabled = !SaveStorage.saveData.audioEnabled;
				UpdateAudio();
				SaveStorage.save();
				break;
			// The help button does nothing until the tutorial reaches state 4.
			case "helpBtn":
				if(tutorialState < 4)
				{
					return;
				}

				Util.Vibrate(HapticTypes.Selection);
				ToggleHelp();
				break;
			case "closeHelp":
				Util.Vibrate(HapticTypes.Selection);
				ToggleHelp();
				break;
			case "imageTest":
				Debug.Log("image test fired");
				break;
			case "tutorialDone":
				Util.Vibrate(HapticTypes.Selection);
				TutorialStage4();
				break;
			case "haptics":
				SaveStorage.saveData.haptics = !SaveStorage.saveData.haptics;
				UpdateHaptics();
				Util.Vibrate(HapticTypes.Selection);
				SaveStorage.save();
				break;
		}
	}

	/// <summary>
	/// Pauses all game audio through AudioListener.pause when audio is off, and dims the button to
	/// half opacity.
	/// </summary>
	public void UpdateAudio()
	{
		BaseButton btn = MaxOverlay.gameObject.transform.Find("NoteButton").GetComponent<BaseButton>();
		

		if(!SaveStorage.saveData.audioEnabled)
		{
			btn.gameObject.GetComponent<Image>().color = Util.GetColor("FFFFFF",0.5f);
			AudioListener.pause = true;
		}
		else
		{
			btn.gameObject.GetComponent<Image>().color = Util.GetColor("FFFFFF",1f);
			AudioListener.pause = false;
		}
	}

	/// <summary>
	/// Opening help sets timeScale to 0 and hides the overlay; closing restores both.
	/// </summary>
	public void ToggleHelp()
	{
		if(HelpPopup.activeSelf)
		{
			MaxOverlay.gameObject.SetActive(true);
			HelpPopup.SetActive(false);
			Time.timeScale = 1f;

			// Closing help on a first launch clears firstOpen without saving it here; the next
			// SaveStorage.save writes it.
			if(SaveStorage.saveData.firstOpen)
			{
				LeanTween.alpha(GameObject.Find("logo").gameObject, 0, 0.2f);
				SaveStorage.saveData.firstOpen = false;
				carManager.SendDelayedCar();
			}
		}
		else
		{
			MaxOverlay.gameObject.SetActive(false);
			HelpPopup.SetActive(true);
			Time.timeScale = 0f;
		}
	}

	/// <summary>
	/// The flag is saved so that LoadComplete removes the button again on later launches.
	/// </summary>
	public void RemovedAds()
	{
		SaveStorage.saveData.removedAds = true;
		DestroyAds();
		SaveStorage.save();
	}

	/// <summary>
	/// Removes the object named RemoveAds from the scene.
	/// </summary>
	public void DestroyAds()
	{
		BaseButton btn = GameObject.Find("RemoveAds").GetComponent<BaseButton>();
		Destroy(GameObject.Find("RemoveAds"));
	}

	public void Tester()
	{
		Util.trace("yee haw!");
	}
}
