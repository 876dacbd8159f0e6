/*
 * Runs the mini-game end to end. A level's LoadMiniGame button loads scene 9, and the test then
 * builds the mini-game by hand under one root: hero, ten bars, stones, end, generators,
 * backgrounds, timer and dialogs. It drives the game with taps and frames. Results are read from
 * static state: MiniController's level, scene, score and saved level status, Timer.timer and
 * MudController.isMiniGameOn. Teardown is proved by a destroyed root, no stones or bubbles left,
 * and the level camera active again. Later tests cover items that stay locked until their level is
 * saved, plus small animation-event and particle components.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The mini-game, locked items and scene effects.</summary>
public class MiniGameTests : GameTest
{
	/// <summary>
	/// The most recently built mini-game; each BuildMiniGame replaces these, so tests that rebuild
	/// always read the newest set.
	/// </summary>
	GameObject root, hero, end, camera, failDialog, completeDialog, timerText, mud, blast;
	GameObject[] bars;
	/// <summary>
	/// The camera that was main before the load: expected off while the mini-game runs and on again
	/// after teardown.
	/// </summary>
	GameObject levelCamera;

	/// <summary>The level's button that loads the mini-game; a tap loads it on top, as the engine would.</summary>
	GameObject StartMiniGame(int level, bool fake = false, float timeLimit = 60)
	{
		// The return scene is 7 and the mini-game scene is 9. The tool sprite's name carries the
		// level, so each level's tool is a different sprite.
		GameObject load = Button("WinTool" + level, 0, -4);
		Add<LoadMiniGame>(load, l => { l.levelNo = level; l.thisSceneNo = 7; l.miniGameSceneNo = 9; l.toolSp = Picture("tool " + level); l.ourCamera = Camera.main.gameObject; });
		StartMiniGame(load, fake, timeLimit);
		return load;
	}

	/// <summary>
	/// Taps a given load button and requires scene 9 loaded, isMiniGameOn set and off set on the
	/// button, then builds the mini-game. The gift test calls this directly to reuse one button.
	/// </summary>
	void StartMiniGame(GameObject load, bool fake = false, float timeLimit = 60)
	{
		// Recorded before the tap, because loading the mini-game switches this camera off.
		levelCamera = Camera.main.gameObject;
		Frames();
		Tap(load);
		Assert.Equal(9, Application.loadedLevel);
		Assert.True(MudController.isMiniGameOn && load.GetComponent<Animator>().GetBool("off"));
		BuildMiniGame(fake, timeLimit);
	}

	/// <summary>
	/// The root stays inactive while its parts are added, so no component's Awake or Start runs
	/// until every object and field is in place and SetActive(true) comes at the end.
	/// </summary>
	void BuildMiniGame(bool fake, float timeLimit)
	{
		root = new GameObject("MiniGame");
		root.SetActive(false);
		Add<MiniController>(root);
		Add<MiniEscape>(root);
		hero = Thing("Hero", 0, 0, root);
		// Stones() and AssertTornDown find the stones and bubbles by these tags.
		hero.tag = "Player";
		bars = Things("Bar", 10, root);
		mud = Thing("Mud", 50, 0, root, false);
		blast = Thing("Blast", 50, 10, root, false);
		var character = Add<CharacterMovement>(hero, c => { c.bar = bars; c.mud = mud; c.blast = blast; });
		camera = Thing("MiniCamera", 0, 0, root);
		// The mini-game's own camera, tagged MainCamera and set at z = -10; SmoothFollow2D keeps
		// it on the hero with cameraHeight 0.3.
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		var follow = Add<SmoothFollow2D>(camera, s => { s.target = hero.transform; s.cameraHeight = 0.3f; });
		// Prefabs is inactive, and FindGameObjectsWithTag skips inactive objects, so the template
		// stone isn't counted among the nine.
		GameObject prefabs = Thing("Prefabs", 50, 20, root, false);
		GameObject stone = Button("Stone", 0, 0, prefabs), bubble = Thing("Bubble", 0, 0, prefabs);
		stone.tag = "stones";
		bubble.tag = "bubble";
		// Four hidden children under the template; after generation child 1 is expected shown and
		// child 2 hidden on every stone.
		Things("Hurdle", 4, stone, false);
		// fake swaps RealStone for FakeStone on the one template, so every generated stone is
		// fake.
		if (fake) Add<FakeStone>(stone, f => f.stoneNo = 2);
		else Add<RealStone>(stone);
		end = Button("End", 0, 0, root);
		Add<LastJump>(end, l => { l.character = character; l.ourCamera = follow; });
		GameObject generator = Thing("Generator", 50, 30, root);
		Add<GenerateBubble>(generator, g => { g.bubblePrefab = bubble; g.positionX = new[] { -1f, 1f }; });
		Add<GeneratingStone>(generator, g => { g.stonePrefab = new[] { stone }; g.stonePositionX = new[] { 0f }; g.ending = end; });
		for (int i = 0; i < 3; i++)
		{
			int tile = i;
			Add<BackgroundRepeater>(Thing("Background" + i, 0, 0, root), b => b.backGroundNo = tile);
		}
		timerText = Thing("TimerText", 50, 40, root);
		timerText.AddComponent<Text>();
		failDialog = Thing("Failed", 50, 50, root, false);
		completeDialog = Thing("Complete", 50, 60, root, false);
		// The limit is repeated in all nine slots, so every index of the array holds the same
		// value.
		Add<Timer>(Thing("Timer", 50, 70, root), t => { t.timeLimit = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Repeat(timeLimit, 9)); t.timerObj = timerText; t.levelFaildDialog = failDialog; t.levelCompleteDialog = completeDialog; });
		root.SetActive(true);
		Frames();
	}

	/// <summary>
	/// Only active objects are returned, so destroyed stones and the inactive template drop out.
	/// </summary>
	GameObject[] Stones() { return GameObject.FindGameObjectsWithTag("stones"); }

	/// <summary>
	/// Twelve frames after a tap are enough for a jump to land, as the fake-stone test's timing
	/// shows.
	/// </summary>
	void Jump(GameObject target)
	{
		Tap(target);
		Frames(12);
	}

	void AssertTornDown()
	{
		Frames();
		Assert.False(root);
		Assert.Empty(Stones());
		Assert.Empty(GameObject.FindGameObjectsWithTag("bubble"));
		Assert.True(levelCamera.activeSelf);
		Assert.False(MudController.isMiniGameOn);
	}

	/// <summary>
	/// Level 3 lays nine stones 5 apart from y = 6 (6, 11, … 46), the end at y = 54 and five to
	/// nine bubbles, and the timer shows 60. After 60 frames, about one second, it reads 59.
	/// </summary>
	[Fact]
	public void StartingTheMiniGameLaysNineStonesAndTheEndForTheLevelAndTheTimer()
	{
		StartMiniGame(3);
		Assert.False(levelCamera.activeSelf);
		Assert.Equal(3, MiniController.levelNo);
		Assert.Equal(7, MiniController.sceneNo);
		Assert.Equal("60", timerText.GetComponent<Text>().text);
		GameObject[] stones = Stones();
		Assert.Equal(9, stones.Length);
		// FindGameObjectsWithTag gives no set order, so sorting by height makes stones[i] the i-th
		// from the bottom.
		System.Array.Sort(stones, (a, b) => a.transform.position.y.CompareTo(b.transform.position.y));
		for (int i = 0; i < 9; i++)
		{
			At(0, 6 + 5 * i, stones[i]);
			Assert.True(stones[i].transform.GetChild(1).gameObject.activeSelf);
			Assert.False(stones[i].transform.GetChild(2).gameObject.activeSelf);
		}
		At(0, 54, end);
		Assert.InRange(GameObject.FindGameObjectsWithTag("bubble").Length, 5, 9);
		At(0, 2, GameObject.Find("Background2"));
		Frames(60);
		Assert.InRange(Timer.timer, 58.97f, 59.03f);
		Assert.Equal("59", timerText.GetComponent<Text>().text);
	}

	/// <summary>
	/// Each jump puts the hero 0.5 above the stone, shows one more bar and moves the camera up.
	/// Going back down to stones[0] after stones[1] leaves the hero at 11.5, so a used stone
	/// doesn't carry it again. Nine jumps score 9, and only the jump to the end completes the
	/// level, shows bar 9, saves status 1 for level 3 and opens the complete dialog.
	/// </summary>
	[Fact]
	public void RealStonesCarryTheHeroOnceEachAndTheLastJumpCompletesAndSavesTheLevel()
	{
		StartMiniGame(3);
		GameObject[] stones = Stones();
		System.Array.Sort(stones, (a, b) => a.transform.position.y.CompareTo(b.transform.position.y));
		Jump(stones[0]);
		At(0, 6.5f, hero);
		Assert.True(bars[0].activeSelf);
		Assert.False(bars[1].activeSelf);
		Assert.True(camera.transform.position.y > 0);
		Jump(stones[1]);
		Jump(stones[0]);
		At(0, 11.5f, hero);
		for (int i = 2; i < 9; i++) Jump(stones[i]);
		Assert.Equal(9, MiniController.scoreValue);
		Assert.Equal(0, MiniController.getLevelStatus(3));
		Jump(end);
		At(0.2f, 53.3f, hero);
		Assert.True(MiniController.isLevelComplete && bars[9].activeSelf);
		Assert.Equal(1, MiniController.getLevelStatus(3));
		Assert.True(completeDialog.activeSelf);
		Assert.False(failDialog.activeSelf);
	}

	[Fact]
	public void AFakeStoneFailsTheLevelOnLandingAndTheFailedDialogReloadsTheLevel()
	{
		StartMiniGame(3, fake: true);
		// y < 7 picks the lowest stone, at y = 6; once it is destroyed, y < 12 picks the one at
		// 11.
		GameObject first = System.Array.Find(Stones(), s => s.transform.position.y < 7);
		Tap(first);
		// The fake stone is destroyed on the tap itself, but the failure is only set when the jump
		// lands twelve frames later.
		Assert.False(first);
		Assert.False(MiniController.isLevelFaild);
		Frames(12);
		Assert.True(MiniController.isLevelFaild && mud.activeSelf && blast.activeSelf);
		Assert.True(failDialog.activeSelf);
		GameObject next = System.Array.Find(Stones(), s => s.transform.position.y < 12);
		Jump(next);
		// After the failure a tapped stone is no longer destroyed.
		Assert.True(next);

		Add<LevelFaild>(failDialog, l => l.sceneNo = 7);
		// levelNo is zeroed so the 3 read afterwards must be put back by atAnimEnd, which also
		// reloads scene 7.
		MiniController.levelNo = 0;
		failDialog.SendMessage("atAnimEnd");
		Assert.Equal(3, MiniController.levelNo);
		Assert.Equal(7, Application.loadedLevel);
	}

	/// <summary>
	/// With a 0.5 s limit, at 24 frames (0.4 s) the timer text's on is set and no dialog shows. By
	/// 36 frames the fail dialog shows and on is cleared.
	/// </summary>
	[Fact]
	public void TheTimerFailsTheLevelAtZero()
	{
		StartMiniGame(3, timeLimit: 0.5f);
		Frames(24);
		Assert.False(failDialog.activeSelf);
		Assert.True(timerText.GetComponent<Animator>().GetBool("on"));
		Frames(12);
		Assert.True(failDialog.activeSelf);
		Assert.False(timerText.GetComponent<Animator>().GetBool("on"));
	}

	/// <summary>
	/// Replay destroys the root but keeps isMiniGameOn, since scene 9 reloads. The back key, Home
	/// when the level isn't complete, and the endLevel event each tear the game down fully.
	/// </summary>
	[Fact]
	public void ReplayHomeTheEndEventAndTheBackKeyAllTearTheMiniGameDown()
	{
		StartMiniGame(3);
		GameObject replay = Button("Replay", -2, -4, root);
		Add<RePlay>(replay, r => r.sceneNo = 9);
		Frames();
		Tap(replay);
		Frames();
		Assert.False(root);
		Assert.True(MudController.isMiniGameOn);
		// Replay reloaded scene 9, so the mini-game is built again by hand.
		BuildMiniGame(false, 60);
		Assert.False(levelCamera.activeSelf);
		Host.KeyUp(KeyCode.Escape);
		Frames();
		AssertTornDown();

		BuildMiniGame(false, 60);
		MudController.isMiniGameOn = true;
		GameObject home = Button("Home", 2, -4, root);
		Add<GoHome>(home);
		Frames();
		// While isLevelComplete is set, Home is ignored and the root survives.
		MiniController.isLevelComplete = true;
		Tap(home);
		Assert.True(root);
		MiniController.isLevelComplete = false;
		Tap(home);
		AssertTornDown();

		BuildMiniGame(false, 60);
		Add<EndMini>(Thing("EndAnim", 50, 0, root)).SendMessage("endLevel");
		AssertTornDown();
	}

	/// <summary>
	/// Plays level 5, then level 7, leaving each with atAnimEnd on its button and the back key,
	/// then starts level 5 again from its first button. Tapping the gifts between atPos1 and atPos2
	/// opens gift 1, the tool and the pop-up and freezes the shuffle. It puts that button's toolSp
	/// on the tool and saves status 1 for level 5 only.
	/// </summary>
	[Fact]
	public void TheChosenGiftOpensAtTheNextPositionShowsTheToolAndSavesItThenLeaves()
	{
		GameObject dialog = StartMiniGame(5);
		dialog.SendMessage("atAnimEnd");
		Host.KeyUp(KeyCode.Escape);
		Frames();
		StartMiniGame(7).SendMessage("atAnimEnd");
		Host.KeyUp(KeyCode.Escape);
		Frames();
		// Reactivated so the level-5 button, with its own toolSp, starts the third run.
		dialog.SetActive(true);
		StartMiniGame(dialog);
		Assert.Equal(5, MiniController.levelNo);
		GameObject popUp = Thing("PopUp", 50, 0, root, false), tool = Thing("Tool", 50, 10, root);
		GameObject[] gifts = Things("Gift", 3, root);
		GameObject shuffle = Button("Gifts", 0, -2, root);
		Add<OpenGift>(shuffle, o => { o.giftPack = gifts; o.itemToUnlock = tool; o.popUp = popUp; });
		Frames();
		shuffle.SendMessage("atPos1");
		// atPos1 before any tap opens nothing.
		Assert.False(popUp.activeSelf);
		Tap(shuffle);
		shuffle.SendMessage("atPos2");
		Assert.True(popUp.activeSelf && gifts[1].GetComponent<Animator>().GetBool("on") && tool.GetComponent<Animator>().GetBool("on"));
		Assert.False(gifts[0].GetComponent<Animator>().GetBool("on"));
		Assert.Equal(0, shuffle.GetComponent<Animator>().speed);
		Assert.Same(dialog.GetComponent<LoadMiniGame>().toolSp, tool.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(1, MiniController.getLevelStatus(5));
		Assert.Equal(0, MiniController.getLevelStatus(7));
		shuffle.SendMessage("endLevel");
		AssertTornDown();
	}

	/// <summary>
	/// Before level 2 is saved, each of the five locked items opens the win-it dialog and nothing
	/// it guards, and the cross sets off on the dialog. After setLevelStatus(2), LoadingTest shows
	/// the tool sprite and each item opens its target in place of the dialog.
	/// </summary>
	[Fact]
	public void LockedItemsOpenOnlyOnceTheirLevelIsSavedUnlocked()
	{
		Sprite winSign = Picture("win it"), tool = Picture("tool");
		GameObject dialog = Thing("WinItDialog", 50, 0, active: false), sign = Thing("WinIt", 50, 10);
		GameObject loading = Button("Loading", -2, 4), bar = Button("BarItem", 0, 4), table = Button("TableItem", 2, 4), caps = Button("CapsItem", -2, 2), torch = Button("TorchItem", 2, 2, Thing("TorchBar", 0, 0));
		GameObject panel = Thing("Panel", 50, 20, active: false), capBar = Thing("CapBar", 50, 30, active: false), keyGame = Thing("KeyGame", 50, 40, active: false);
		GameObject prefab = Thing("AnimTable", 0, 0, Thing("Prefabs", 50, 50, active: false));
		Add<LoadingTest>(loading, l => { l.winItDialog = dialog; l.winIt = winSign; l.tool = tool; l.levlNo = 2; });
		Add<BarClick>(bar, b => { b.mini = true; b.levlNo = 2; b.miniGame = panel; b.winItDialog = dialog; b.winIt = sign; });
		Add<tableClick>(table, t => { t.mini = true; t.levlNo = 2; t.AnimTable = prefab; t.winItDialog = dialog; t.winIt = sign; });
		Add<tikforcapRibonBar>(caps, t => { t.mini = true; t.levlNo = 2; t.myParent = capBar; t.mainBar = sign; t.winItDialog = dialog; t.winIt = sign; });
		Add<activeTorchMiniGame>(torch, a => { a.levlNo = 2; a.keyGame = keyGame; a.winItDialog = dialog; a.winIt = sign; });
		GameObject cross = Button("WinItCross", 0, -4, dialog);
		Add<WinItCross>(cross, w => w.parent = dialog);
		Frames();
		// While locked, LoadingTest shows the win-it sprite in place of the tool.
		Assert.Same(winSign, loading.GetComponent<SpriteRenderer>().sprite);
		foreach (GameObject locked in new[] { loading, bar, table, caps, torch })
		{
			// The dialog is closed before each tap so every item must open it by itself.
			dialog.SetActive(false);
			Tap(locked);
			Assert.True(dialog.activeSelf && sign.activeSelf, locked.name + " opened its dialog");
		}
		Assert.False(panel.activeSelf || capBar.activeSelf || GameObject.Find("AnimTable(Clone)"));
		Tap(cross);
		Assert.True(dialog.GetComponent<Animator>().GetBool("off"));

		MiniController.setLevelStatus(2);
		dialog.SetActive(false);
		// New BarClick and LoadingTest objects are made after the save; LoadingTest's sprite is
		// set at setup, so the new one must show tool.
		GameObject[] again = { Button("BarItem2", 0, 0), Button("LoadingItem2", 1, 0) };
		Add<BarClick>(again[0], b => { b.mini = true; b.levlNo = 2; b.miniGame = panel; b.winItDialog = dialog; b.winIt = sign; });
		Add<LoadingTest>(again[1], l => { l.winItDialog = dialog; l.winIt = winSign; l.tool = tool; l.levlNo = 2; });
		Frames();
		Assert.Same(tool, again[1].GetComponent<SpriteRenderer>().sprite);
		foreach (GameObject open in new[] { again[0], table, caps, torch }) Tap(open);
		// The 0.2 s wait gives the table item time to spawn its AnimTable(Clone).
		Seconds(0.2f);
		Assert.True(panel.activeSelf && capBar.activeSelf && keyGame.activeSelf && GameObject.Find("AnimTable(Clone)"));
		Assert.False(dialog.activeSelf || sign.activeSelf);
	}

	/// <summary>
	/// carAnim's activeThem shows its objects with start set, and its sound events play and stop
	/// its AudioSource. mudAnimScript shows the bar and police after its two events,
	/// BlastAnimController hides its own object, and disableAnim turns its Animator off. The
	/// particle scripts set sorting layer and order on their renderers and take a material from
	/// fleeks that changes over time.
	/// </summary>
	[Fact]
	public void AnimationEventsShowTheirObjectsAndParticlesTakeALayerAndChangeMaterials()
	{
		GameObject[] shown = Things("Car", 2, active: false);
		GameObject car = Thing("CarAnim", 0, 0);
		Add<carAnim>(car, c => c.objectToactive = shown).SendMessage("activeThem");
		Assert.True(shown[1].activeSelf && shown[1].GetComponent<Animator>().GetBool("start"));
		car.SendMessage("playAudio");
		Assert.True(car.GetComponent<AudioSource>().isPlaying);
		car.SendMessage("StopSound");
		Assert.False(car.GetComponent<AudioSource>().isPlaying);
		GameObject bar = Thing("Bar", 50, 0, active: false), police = Thing("Police", 50, 10, active: false);
		GameObject mudAnim = Thing("MudAnim", 0, 0);
		Add<mudAnimScript>(mudAnim, m => { m.bar = bar; m.policeMan = police; });
		mudAnim.SendMessage("AnimEnd");
		mudAnim.SendMessage("ActiveHuman");
		Assert.True(bar.activeSelf && police.activeSelf);
		GameObject blast = Thing("Blast", 0, 0);
		Add<BlastAnimController>(blast).SendMessage("ATAnimENd");
		Assert.False(blast.activeSelf);
		GameObject still = Thing("Still", 0, 0);
		Add<disableAnim>(still);
		Add<JuiceDrop>(still);
		Add<enableDragScript>(still);

		var materials = new[] { new Material(Shader.Find("a")), new Material(Shader.Find("b")) };
		GameObject particles = new GameObject("Particles");
		particles.AddComponent<ParticleSystem>();
		ParticleSystemRenderer look = particles.AddComponent<ParticleSystemRenderer>();
		Add<parentParticles>(particles, p => { p.sortingLayerName = "Front"; p.sortOrder = 7; p.fleeks = materials; p.changeTiming = 0.5f; });
		GameObject sub = new GameObject("Sub");
		sub.AddComponent<ParticleSystem>();
		// subParticles is added before its renderer exists, yet the layer is still expected on
		// that renderer after one frame, so it must be applied after Add returns.
		Add<subParticles>(sub, p => { p.sortingLayerName = "Back"; p.sortOrder = 2; p.fleeks = materials; p.changeTiming = 0.5f; });
		ParticleSystemRenderer subLook = sub.AddComponent<ParticleSystemRenderer>();
		Frames();
		Assert.False(still.GetComponent<Animator>().enabled);
		Assert.Equal("Front", look.sortingLayerName);
		Assert.Equal(7, look.sortingOrder);
		Assert.Equal("Back", subLook.sortingLayerName);
		Assert.Contains(look.material, materials);
		bool changed = false;
		Material first = look.material;
		// Polls up to 20 intervals of 0.5 s and stops at the first material change.
		for (int i = 0; i < 20 && !changed; i++)
		{
			Seconds(0.5f);
			changed = look.material != first;
		}
		Assert.True(changed);
	}
}
