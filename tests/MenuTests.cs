/*
 * Checks the menu-level components by reading shared static flags on AppController, EscapeScript
 * and others. It also reads the loaded level number and the Log text in which ad, analytics and
 * Android calls are recorded. The classes group the main menu, then sound and the back key, then
 * mom choice and ads, then analytics, screenshots and the music toy. In the ad tests, a Chartboost
 * ad cached for a location is shown, and AdMob is expected when none is, as the Log lines in each
 * test show. Tests set the static flags they depend on before any input.
 */
using UnityEngine;
using Xunit;

/// <summary>The main menu, sound, back key, mom, ads, analytics, screenshot, music toy.</summary>
public class MenuTests : GameTest
{
	/// <summary>
	/// multiRez on the main camera gives aspect 0.5625, which is 9:16, and the screen is kept from
	/// sleeping. Tapping Play shows the Static Chartboost ad, loads level 2 and destroys the
	/// button.
	/// </summary>
	[Fact]
	public void PlayFromTheMainMenuShowsTheStaticAdAndLoadsLevel2()
	{
		Add<multiRez>(Camera.main.gameObject);
		GameObject play = Button("Play", 0, -2);
		Add<NewPlay>(play, p => p.isMainMenu = true);
		Frames();
		Assert.Equal(0.5625f, Camera.main.aspect);
		Assert.Equal(SleepTimeout.NeverSleep, UnityEngine.Screen.sleepTimeout);
		Tap(play);
		Assert.Contains("Chartboost: showing Static", Log);
		Assert.Equal(2, Application.loadedLevel);
		// A GameObject converts to false once Unity has destroyed it, which is what this checks.
		Assert.False(play);
	}
}

public class SoundAndBackKeyTests : GameTest
{
	/// <summary>
	/// The first tap shows off, clears isSound and plays SoundPoll; the second restores on and
	/// isSound. After a level load the Music object survives and loops, and a second SoundInit adds
	/// no AudioSource, so the music starts only once.
	/// </summary>
	[Fact]
	public void SoundButtonSwitchesSoundAndTheMusicStartsOnceAcrossLevels()
	{
		Sprite on = Picture("on"), off = Picture("off");
		GameObject soundPoll = Thing("SoundPoll", 50, 50);
		GameObject button = Button("Sound", 0, 3);
		button.GetComponent<SpriteRenderer>().sprite = on;
		Add<Soundbtn>(button, s => { s.on = on; s.off = off; });
		// AudioBegin is static, so it is cleared to let this SoundInit be the one that starts the
		// music.
		SoundInit.AudioBegin = false;
		var music = new GameObject("Music");
		Add<SoundInit>(music);
		Frames();
		Tap(button);
		Assert.Same(off, button.GetComponent<SpriteRenderer>().sprite);
		Assert.False(AppController.isSound);
		Assert.True(soundPoll.GetComponent<AudioSource>().isPlaying);
		Tap(button);
		Assert.Same(on, button.GetComponent<SpriteRenderer>().sprite);
		Assert.True(AppController.isSound);

		// Loading level 3 checks that the Music object is not destroyed with the scene.
		Application.LoadLevel(3);
		Frames();
		Assert.True(music && music.GetComponent<AudioSource>().isPlaying && music.GetComponent<AudioSource>().loop);
		var again = new GameObject("Music");
		Add<SoundInit>(again);
		Assert.Null(again.GetComponent<AudioSource>());
	}

	/// <summary>
	/// isQuitDialogOpen is static and set here, so the tap must change neither the sprite nor
	/// isSound.
	/// </summary>
	[Fact]
	public void SoundTapsAreIgnoredWhileTheQuitDialogIsUp()
	{
		Sprite on = Picture("on"), off = Picture("off");
		GameObject button = Button("Sound", 0, 3);
		button.GetComponent<SpriteRenderer>().sprite = on;
		Add<Soundbtn>(button, s => { s.on = on; s.off = off; });
		EscapeScript.isQuitDialogOpen = true;
		Frames();
		Tap(button);
		Assert.Same(on, button.GetComponent<SpriteRenderer>().sprite);
		Assert.True(AppController.isSound);
	}

	/// <summary>
	/// Releasing Escape opens the quit dialog and sets its static flag. Cancel clears the flag and
	/// sets on on the dialog's Animator, and with isSound false SoundPoll stays silent.
	/// </summary>
	[Fact]
	public void BackKeyOpensTheQuitDialogAndCancelClosesItWithoutSoundWhileSoundIsOff()
	{
		GameObject soundPoll = Thing("SoundPoll", 50, 50);
		GameObject dialog = Thing("Quit", 0, 0, active: false);
		GameObject cancel = Button("Cancel", 0, 1, dialog);
		Add<QuitDialogCancel>(cancel, c => c.parent = dialog);
		Add<EscapeScript>(Thing("Menu", 50, 0), e => e.quitDialog = dialog);
		Frames();
		Host.KeyUp(KeyCode.Escape);
		Frames();
		Assert.True(dialog.activeSelf);
		Assert.True(EscapeScript.isQuitDialogOpen);
		AppController.isSound = false;
		Tap(cancel);
		Assert.False(EscapeScript.isQuitDialogOpen);
		Assert.True(dialog.GetComponent<Animator>().GetBool("on"));
		Assert.False(soundPoll.GetComponent<AudioSource>().isPlaying);
	}

	/// <summary>
	/// With an AdMob object present, Escape from a level shows the AdMob interstitial, caches the
	/// Chartboost MainMenu ad and loads sceneNo 1. A second Escape from a fresh scene then shows
	/// that cached MainMenu ad.
	/// </summary>
	[Fact]
	public void BackKeyFromALevelShowsTheMainMenuAdOrTheAdMobOneAndLoadsTheMenu()
	{
		AdMob();
		Add<SimpleEscape>(Thing("Escape", 50, 0), e => e.sceneNo = 1);
		Frames();
		Host.KeyUp(KeyCode.Escape);
		Frames();
		Assert.Contains("AdMob: showing InterstitialAd", Log);
		Assert.Contains("Chartboost: cached MainMenu", Log);
		Assert.Equal(1, Application.loadedLevel);

		MainCamera();
		Add<SimpleEscape>(Thing("Escape", 50, 0), e => e.sceneNo = 1);
		Frames();
		Host.KeyUp(KeyCode.Escape);
		Frames();
		Assert.Contains("Chartboost: showing MainMenu", Log);
	}

	/// <summary>
	/// isDialogue and isDialogeActive each block the back key; level 0 is still loaded, so sceneNo
	/// 4 never loaded.
	/// </summary>
	[Fact]
	public void BackKeyDoesNothingWhileADialogIsOpen()
	{
		Add<SimpleEscape>(Thing("Escape", 50, 0), e => e.sceneNo = 4);
		Frames();
		AppController.isDialogue = true;
		Host.KeyUp(KeyCode.Escape);
		Frames();
		AppController.isDialogue = false;
		enableMomSelectionDialoge.isDialogeActive = true;
		Host.KeyUp(KeyCode.Escape);
		Frames();
		Assert.Equal(0, Application.loadedLevel);
	}
}

public class MomAndAdsTests : GameTest
{
	/// <summary>
	/// While the mom dialog is open, Go doesn't load level 5. Choosing the option with index 1
	/// closes the dialog, puts its sprite on chotimami and stores momSelected = 1.
	/// </summary>
	[Fact]
	public void ChosenMomIsShownInTheLevelAndLevelTapsWaitForTheDialog()
	{
		Sprite mom1 = Picture("mom1");
		GameObject dialog = Thing("Dialog", 0, 0, active: false);
		GameObject option = Button("Mom1", 1, 0, dialog);
		option.GetComponent<SpriteRenderer>().sprite = mom1;
		GameObject chotimami = Thing("Chotimami", 50, 0);
		Add<selectMom>(option, s => { s.index = 1; s.chotimami = chotimami; });
		Add<enableMomSelectionDialoge>(Button("Moms", 0, 3), e => e.dialoge = dialog);
		GameObject go = Button("Go", 0, -3);
		Add<switchLevel>(go, s => s.level = 5);
		Frames();
		Tap(GameObject.Find("Moms"));
		Assert.True(dialog.activeSelf);
		Tap(go);
		Assert.Equal(0, Application.loadedLevel);
		Tap(option);
		Assert.False(dialog.activeSelf);
		Assert.Same(mom1, chotimami.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(1, AppController.momSelected);

		GameObject lips = Thing("Lips", 50, 10), lip2 = Thing("Lip2", 50, 20);
		GameObject character = Thing("Mom", 0, 0);
		var characters = new[] { Picture("first"), Picture("second") };
		// activeCharacter uses momSelected = 1 as its index, giving allCharacters[1] and allPos[1]
		// = (1, 2, 0), and it hides lip2.
		Add<activeCharacter>(character, a =>
		{
			a.allCharacters = characters;
			a.allPos = new[] { Vector3.zero, new Vector3(1, 2, 0) };
			a.lips = lips; a.lip2 = lip2;
			a.lipsPos = new[] { new Vector3(0, 1, 0) };
		});
		Assert.Same(characters[1], character.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(new Vector3(1, 2, 0), character.transform.localPosition);
		Assert.False(lip2.activeSelf);
	}

	/// <summary>
	/// AdTimer 5 and MainMenuAd true, with no Chartboost ad cached. The AdMob interstitial is shown
	/// twice, AdTimer and MainMenuAd are reset, chartBoostMainMenu is set and level 3 loads. The
	/// AdMob object outlives the load while the Go button does not.
	/// </summary>
	[Fact]
	public void GoingToALevelFallsBackToAdMobTwiceAndTheAdMobObjectStays()
	{
		GameObject adMob = AdMob();
		GameObject go = Button("Go", 0, -3);
		Add<switchLevel>(go, s => { s.level = 3; s.ForCbMainMenucall = true; s.showAd = true; });
		AppController.AdTimer = 5;
		AppController.MainMenuAd = true;
		Frames();
		Tap(go);
		// Count tallies exact Log entries, so a third AdMob show would fail here.
		Assert.Equal(2, Count(Log, "AdMob: showing InterstitialAd"));
		Assert.Equal(0, AppController.AdTimer);
		Assert.False(AppController.MainMenuAd);
		Assert.True(AppController.chartBoostMainMenu);
		Assert.Equal(3, Application.loadedLevel);
		Assert.True(adMob);
		Assert.False(go);
	}

	/// <summary>
	/// With MainMenu and GameLoopEnd both cached before the tap, both Chartboost ads are shown and
	/// AdMob never is.
	/// </summary>
	[Fact]
	public void CachedChartboostAdsAreShownInsteadOfAdMob()
	{
		AdMob();
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.MainMenu);
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.GameLoopEnd);
		GameObject go = Button("Go", 0, -3);
		Add<switchLevel>(go, s => { s.level = 3; s.ForCbMainMenucall = true; s.showAd = true; });
		Frames();
		Tap(go);
		Assert.Contains("Chartboost: showing MainMenu", Log);
		Assert.Contains("Chartboost: showing GameLoopEnd", Log);
		Assert.DoesNotContain("AdMob: showing", Log);
	}

	/// <summary>
	/// The first ChartBoostEnd clears MainMenuAd and shows AdMob as soon as it is added. The
	/// second, with no caching by the test in between, shows GameLoopEnd.
	/// </summary>
	[Fact]
	public void ChartBoostEndShowsTheGameLoopEndAdOnWakeOrFallsBackToAdMob()
	{
		AdMob();
		AppController.MainMenuAd = true;
		Add<ChartBoostEnd>(Thing("End", 50, 0));
		Assert.False(AppController.MainMenuAd);
		Assert.Contains("AdMob: showing InterstitialAd", Log);
		Add<ChartBoostEnd>(Thing("End", 50, 0));
		Assert.Contains("Chartboost: showing GameLoopEnd", Log);
	}

	/// <summary>
	/// AdMob(null) builds the object with no ad unit id; ShowInterstitial then logs the failed-load
	/// event and shows no ad.
	/// </summary>
	[Fact]
	public void AnAdMobObjectWithNoAdUnitIdLoadsAndShowsNothing()
	{
		GameObject adMob = AdMob(null);
		adMob.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
		Assert.Contains("HandleInterstitialFailedToLoad event received with message", Log);
		Assert.DoesNotContain("AdMob: showing", Log);
	}

	/// <summary>
	/// TimerChart adds frame time to AdTimer; one second from zero must give between 1 and 1.1,
	/// leaving room for the last frame to overshoot.
	/// </summary>
	[Fact]
	public void TimerChartAddsFrameTimeToTheAdTimer()
	{
		AppController.AdTimer = 0;
		Add<TimerChart>(Thing("Timer", 50, 0));
		Seconds(1);
		Assert.InRange(AppController.AdTimer, 1f, 1.1f);
	}
}

public class AnalyticsScreenshotMusicTests : GameTest
{
	/// <summary>
	/// Once level 4 is loaded, GAScreenLog sends a screen view named Level4 through the Android
	/// bridge, and Log records it.
	/// </summary>
	[Fact]
	public void ScreenViewIsSentWithTheLoadedLevelsName()
	{
		Application.LoadLevel(4);
		Frames();
		GameObject analytics = new GameObject("Analytics");
		Add<GoogleAnalytics>(analytics);
		Add<GAScreenLog>(analytics);
		Frames();
		Assert.Contains("Android: com.unity3d.player.UnityPlayer.currentActivity generateGAScreenView(Level4)", Log);
	}

	/// <summary>
	/// A tap hides home, retry, the background and the shot button's own sprite and writes one PNG
	/// whose name ends in 0. Within two seconds the buttons come back and a gallery refresh is
	/// logged. A second ClickCamera, made after the first is destroyed, writes the next number, so
	/// the numbering outlives the component.
	/// </summary>
	[Fact]
	public void ScreenshotHidesTheButtonsSavesNumberedFilesAndBringsThemBack()
	{
		string pictures = System.IO.Path.GetFullPath(Application.persistentDataPath + "/../../../../DCIM");
		// DCIM lies four directories above persistentDataPath. Deleting it first makes the file
		// count and numbering start at zero, whatever earlier runs left.
		if (System.IO.Directory.Exists(pictures)) System.IO.Directory.Delete(pictures, true);
		GameObject home = Thing("Home", 50, 0), retry = Thing("Retry", 50, 10), bg = Thing("Bg", 50, 20);
		GameObject camera = Button("Shot", 0, 4);
		Add<ClickCamera>(camera, c => { c.homeBtn = home; c.retryBtn = retry; c.bg = bg; });
		Frames();
		Tap(camera);
		Assert.False(home.activeSelf || retry.activeSelf);
		Assert.False(bg.GetComponent<SpriteRenderer>().enabled || camera.GetComponent<SpriteRenderer>().enabled);
		string[] shots = System.IO.Directory.GetFiles(pictures, "*.png", System.IO.SearchOption.AllDirectories);
		string first = Assert.Single(shots);
		Assert.EndsWith("0.png", first);
		Seconds(2);
		Assert.True(home.activeSelf && retry.activeSelf && camera.GetComponent<SpriteRenderer>().enabled);
		Assert.Contains("static GalleryRefresh", Log);

		Object.Destroy(camera);
		Frames();
		GameObject second = Button("Shot", 0, 4);
		Add<ClickCamera>(second, c => { c.homeBtn = home; c.retryBtn = retry; c.bg = bg; });
		Frames();
		Tap(second);
		// The first name minus its last five characters, "0.png", plus "1.png" gives the second
		// file; x0.png becomes x1.png.
		Assert.True(System.IO.File.Exists(first.Substring(0, first.Length - 5) + "1.png"));
	}

	/// <summary>
	/// musickPayer plays clips[0] as soon as it is added. Each tap moves to the next clip and wraps
	/// from the last, index 1, back to 0.
	/// </summary>
	[Fact]
	public void MusicToyPlaysTheFirstClipThenTheNextOnEachTapWrapping()
	{
		var clips = new[] { AudioClip.Create("a", 1, 1, 1, false), AudioClip.Create("b", 1, 1, 1, false) };
		GameObject toy = Button("Toy", 0, 0);
		Add<musickPayer>(toy, m => m.audio = clips);
		AudioSource source = toy.GetComponent<AudioSource>();
		Assert.Same(clips[0], source.clip);
		Assert.True(source.isPlaying);
		Frames();
		Tap(toy);
		Assert.Same(clips[1], source.clip);
		Tap(toy);
		Assert.Same(clips[0], source.clip);
	}
}
