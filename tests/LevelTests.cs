/*
 * Tests the level-wide machinery and the household mini-games: the checklist and level end, ads at
 * level end, panels that hide and restore home and bar, and cleaning, bath, letter and table
 * games. Tasks are marked through the static checkDoneStatus.Done with indexes 0 to 4 and read
 * back through checkDone. Effects() resets that list to five tasks and supplies the celebration
 * object many tests check. Ads are observed through printed lines in Log, and level changes
 * through Application.loadedLevel. Time is counted in frames, and Seconds(s) plays s times 60 plus
 * 2 frames.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>A level's checklist and end, panels, garbage, mud, hose and broom, dust, bath, letter, table.</summary>
public class ChecklistTests : GameTest
{
	[Fact]
	public void TheChecklistTicksDoneTasksAndOnlyTheLastTaskEndsTheLevel()
	{
		ShowParticles fx = Effects();
		AdMob();
		GameObject home = Thing("Home", 50, 0);
		GameObject book = Thing("Book", 0, 0, active: false);
		GameObject[] ticks = Things("Tick", 5, book);
		// The ticks are children of the book, which starts inactive. Home is listed in Deactive,
		// so it must hide while the book is open and come back when it closes.
		Add<checkDoneStatus>(book, c => { c.tick = ticks; c.Deactive = new[] { home }; });
		GameObject open = Button("Open", 0, -4);
		Add<openBook>(open, o => o.book = book);
		// Task 2 is marked before the first frame and task 1 after it. On opening the book, only
		// tick 1 is expected on, while ticks 0 and 2 stay off.
		checkDoneStatus.Done(2);
		Frames();
		checkDoneStatus.Done(1);
		Tap(open);
		Assert.True(book.activeSelf);
		Assert.False(home.activeSelf);
		Assert.True(ticks[1].activeSelf);
		Assert.False(ticks[0].activeSelf || ticks[2].activeSelf);
		book.SetActive(false);
		Assert.True(home.activeSelf);

		// Tasks 0, 2 and 3 make four of five, which must neither load a level nor start the cheer.
		foreach (int task in new[] { 0, 2, 3 }) checkDoneStatus.Done(task);
		Frames();
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(fx.celebration.activeSelf);
		// The fifth task starts the cheer at once. One frame later, the AdMob interstitial is
		// printed and level 2 is loaded.
		checkDoneStatus.Done(4);
		Assert.True(fx.celebration.activeSelf);
		Frames();
		Assert.Contains("AdMob: showing InterstitialAd", Log);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void AutoSwitchLoadsItsLevelThreeSecondsAfterTheFiveTicksWithTheCachedAd()
	{
		Effects();
		// The Chartboost interstitial is cached first so that autoSwitch can show it.
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.GameLoopEnd);
		GameObject[] ticks = Things("Tick", 5);
		ticks[4].SetActive(false);
		Add<autoSwitch>(Thing("Auto", 50, 0), a => { a.allTicks = ticks; a.level = 6; a.showAd = true; });
		// With tick 4 off, 242 frames pass with no load. After it turns on, 152 frames still load
		// nothing. The next 62 frames, about 3.5 seconds in total, show the cached ad and load
		// level 6.
		Seconds(4);
		Assert.Equal(0, Application.loadedLevel);
		ticks[4].SetActive(true);
		Seconds(2.5f);
		Assert.Equal(0, Application.loadedLevel);
		Seconds(1);
		Assert.Contains("Chartboost: showing GameLoopEnd", Log);
		Assert.Equal(6, Application.loadedLevel);
	}

	[Fact]
	public void TheLevelEndShowsTheCachedAdOrFallsBackToAdMobAndAutoSwitchToo()
	{
		Effects();
		AdMob();
		// The first round of five tasks, with nothing cached, shows AdMob and prints a Chartboost
		// caching line.
		for (int task = 0; task < 5; task++) checkDoneStatus.Done(task);
		Assert.Contains("AdMob: showing InterstitialAd", Log);
		Assert.Contains("Chartboost: cached GameLoopEnd", Log);
		Frames();
		checkDoneStatus.reset(5);
		// After reset(5), the second round shows the cached Chartboost ad, and the AdMob count
		// stays at 1.
		for (int task = 0; task < 5; task++) checkDoneStatus.Done(task);
		Assert.Contains("Chartboost: showing GameLoopEnd", Log);
		Assert.Equal(1, Count(Log, "AdMob: showing InterstitialAd"));
		Frames();

		GameObject[] ticks = Things("Tick", 5);
		Add<autoSwitch>(Thing("Auto", 50, 0), a => { a.allTicks = ticks; a.level = 6; a.showAd = true; });
		// Seconds(3.2f) plays 194 frames, after which autoSwitch is expected to show AdMob a
		// second time.
		Seconds(3.2f);
		Assert.Equal(2, Count(Log, "AdMob: showing InterstitialAd"));
	}

	[Fact]
	public void TheCheerGoesThroughItsPositionsOnePerEndEventAndStartsOverNextTime()
	{
		ShowParticles fx = Effects();
		Frames();
		GameObject cheer = fx.celebration;
		// Effects gave trigerAnim the positions (1, 1) and (-1, 1). Each "end" moves the cheer to
		// the next one, it stays on the last, and the next Celebration starts over at the first.
		ShowParticles.Celebration();
		At(1, 1, cheer);
		cheer.SendMessage("end");
		At(-1, 1, cheer);
		cheer.SendMessage("end");
		At(-1, 1, cheer);
		// The cheer is moved to the origin so that the jump back to (1, 1) is visible.
		cheer.transform.position = Vector3.zero;
		ShowParticles.Celebration();
		At(1, 1, cheer);
	}

	[Fact]
	public void TheListButtonAndTheMedicineCheckShowTheirResults()
	{
		GameObject list = Thing("List", 50, 0), home = Thing("Home", 50, 10), tick = Thing("Tick", 50, 20, active: false);
		GameObject listButton = Button("ListButton", 0, 3);
		Add<activeChkList>(listButton, a => { a.list = list; a.homeBtn = home; });
		GameObject[] medicines = Things("Medicine", 5);
		Add<MadicenCheck>(Thing("Check", 50, 30), m => { m.madi = medicines; m.tic = tick; });
		Frames();
		Tap(listButton);
		// The tap must set the list animator's "state" to 2 and hide both home and the list
		// button.
		Assert.Equal(2, list.GetComponent<Animator>().GetInteger("state"));
		Assert.False(home.activeSelf || listButton.activeSelf);
		// Four hidden medicines plus a frame are not enough, and the tick comes only after the
		// fifth is hidden.
		for (int i = 0; i < 4; i++) medicines[i].SetActive(false);
		Frames();
		Assert.False(tick.activeSelf);
		medicines[4].SetActive(false);
		Frames();
		Assert.True(tick.activeSelf);
	}
}

public class PanelTests : GameTest
{
	[Fact]
	public void APanelHidesHomeAndBarWhileOpenAndItsCrossRestoresThemWithATick()
	{
		GameObject home = Thing("Home", 50, 0), bar = Thing("Bar", 50, 10), tick = Thing("Tick", 50, 20, active: false);
		GameObject panel = Thing("Panel", 0, 0, active: false);
		// The cross is a child of the inactive panel, so it can only be tapped once the panel is
		// open.
		GameObject cross = Button("Cross", 2, 4, panel);
		Add<HideHomeBar>(panel, h => { h.home = home; h.bar = bar; h.close = cross; h.tic = tick; h.isClose = true; h.isScrool = true; });
		GameObject open = Button("Open", 0, -4);
		Add<BarClick>(open, b => b.miniGame = panel);
		Frames();
		Tap(open);
		Assert.True(panel.activeSelf);
		Assert.False(home.activeSelf || bar.activeSelf);
		Tap(cross);
		Assert.False(panel.activeSelf);
		Assert.True(home.activeSelf && bar.activeSelf && tick.activeSelf);
	}

	[Fact]
	public void TheOtherPanelsOpenAndCloseAsTheirScriptsSay()
	{
		GameObject home = Thing("Home", 50, 0), bar = Thing("Bar", 50, 10), check = Thing("Check", 50, 20), tick = Thing("Tick", 50, 30, active: false);
		GameObject setting = Thing("Setting", 0, 0, active: false);
		GameObject settingCross = Button("SettingCross", 2, 4, setting);
		// With these flags, closing the settings brings home back but must leave the bar hidden.
		Add<HomeSetting>(setting, h => { h.home = home; h.bar = bar; h.cross = settingCross; h.test1 = true; h.torchBar = true; });
		setting.SetActive(true);
		Frames();
		Tap(settingCross);
		Assert.True(home.activeSelf);
		Assert.False(bar.activeSelf || setting.activeSelf);

		GameObject mouth = Thing("Mouth", 0, 0, active: false);
		GameObject mouthCross = Button("MouthCross", 2, 4, mouth);
		Add<MouthGame>(mouth, m => { m.home = home; m.bar = bar; m.chek = check; m.cross = mouthCross; m.tic = tick; });
		// MouthGame must hide home and the check as soon as the panel is activated, before any
		// frame runs.
		mouth.SetActive(true);
		Assert.False(home.activeSelf || check.activeSelf);
		Frames();
		Tap(mouthCross);
		Assert.True(home.activeSelf && bar.activeSelf && check.activeSelf && tick.activeSelf);
		Assert.False(mouth.activeSelf);

		GameObject list = Thing("List", 50, 40, active: false), db = Thing("Db", 50, 50), madicen = Thing("Madicen", 50, 60, active: false);
		GameObject listButton = Button("ListButton", -2, 0), listCross = Button("ListCross", -2, 2);
		Add<ListForTalrorel>(listButton, l => { l.list = list; l.cross = listCross; });
		GameObject dbCross = Button("DbCross", 2, 0);
		Add<dbBtnCross>(dbCross, d => d.DialogBox = db);
		GameObject medicine = Button("MedicineStart", 0, -2);
		Add<MadicenStart>(medicine, m => m.madicen = madicen);
		GameObject selection = Thing("Selection", 50, 70, active: false);
		GameObject paint = Button("Paint", 0, -4);
		Add<enAblePaintingGame>(paint, e => { e.home = home; e.seletPainting = selection; });
		Frames();
		Tap(listButton);
		Assert.True(list.activeSelf);
		Tap(listCross);
		Assert.False(list.activeSelf);
		Tap(dbCross);
		Assert.False(db.activeSelf);
		Tap(medicine);
		Assert.True(madicen.activeSelf);
		Tap(paint);
		Assert.True(selection.activeSelf);
		Assert.False(home.activeSelf);

		db.SetActive(true);
		// SendMessage goes to the script right after Add, and its OnAnimEnd must hide the dialog.
		Add<dbScript>(Thing("DbAnim", 50, 80), d => d.mainDb = db).SendMessage("OnAnimEnd");
		Assert.False(db.activeSelf);
	}
}

public class CleaningTests : GameTest
{
	[Fact]
	public void TheBroomClearsTheGarbageOnceTapsResumeItAndItsEndMarksTask0()
	{
		ShowParticles fx = Effects();
		GameObject item = Thing("Item", 50, 0), bar = Thing("Bar", 50, 10, active: false), hint = Thing("Hint", 50, 20, active: false);
		GameObject broom = Thing("Broom", 50, 30);
		// The broom animator starts at speed 0 so that the button setting it to 1 can be seen.
		broom.GetComponent<Animator>().speed = 0;
		GameObject koor = Button("Koor", 0, 0, Thing("KoorParent", 0, 0));
		Add<KoorAnimScript>(koor, k => { k.bar = bar; k.otherItemToActive = new[] { item }; k.hint = hint; });
		GameObject button = Button("Koora", 0, -3);
		Add<btnKoora>(button, b => { b.ItemToDeactive = new[] { item }; b.broom = broom; b.hint = hint; });
		Animator anim = koor.GetComponent<Animator>();
		Frames();
		// Before the button is pressed, a tap on the garbage leaves it paused and the hint hidden.
		koor.SendMessage("SetSpeed_0");
		Tap(koor);
		Assert.Equal(0, anim.speed);
		Assert.False(hint.activeSelf);

		Tap(button);
		Assert.False(item.activeSelf);
		Assert.True(hint.activeSelf);
		Assert.Equal(1, broom.GetComponent<Animator>().speed);
		// Once sweeping has begun, a tap resumes the animation at speed 1 and hides the hint, and
		// SetSpeed_0 pauses it again and shows the hint.
		Tap(koor);
		Assert.Equal(1, anim.speed);
		Assert.False(hint.activeSelf);
		koor.SendMessage("SetSpeed_0");
		Assert.Equal(0, anim.speed);
		Assert.True(hint.activeSelf);

		// AnimEnd hides the garbage, shows the bar, the item and the cheer, and marks task 0.
		koor.SendMessage("AnimEnd");
		Assert.False(koor.activeSelf);
		Assert.True(bar.activeSelf && item.activeSelf && fx.celebration.activeSelf);
		Assert.True(checkDoneStatus.checkDone[0]);
		// The button no longer hides the item after the end, so the clearing happens only once.
		Tap(button);
		Assert.True(item.activeSelf);
	}

	[Fact]
	public void TheClothWipesEachMudPatchPerHalfSecondAndTheLastOneMarksTask3()
	{
		ShowParticles fx = Effects();
		GameObject cloth = Button("Cloth", 0, -3);
		Add<clothDraging>(cloth);
		GameObject hint = Thing("Hint", 50, 0);
		GameObject[] patches = { Button("Mud0", 1.5f, 2), Button("Mud1", -1.5f, 2) };
		foreach (GameObject patch in patches)
			Add<mudScript>(patch, m => { m.cloth = cloth; m.Hint = hint; m.totalItem = 2; m.wipes = 2; });
		Frames();
		Assert.False(hint.activeSelf);
		// The touch begins 0.2 off the cloth's center, still inside its one-unit box. Moving to
		// (1.7, 2) is expected to place the cloth on the patch's center, (1.5, 2).
		Touch(new Vector3(0.2f, -3, 0), TouchPhase.Began);
		Touch(new Vector3(1.7f, 2, 0), TouchPhase.Moved);
		At(1.5f, 2, cloth);
		Assert.True(hint.activeSelf);
		// 32 moved frames, about half a second at the 60 frames a second that Seconds assumes,
		// halve the patch's alpha. Another 32 remove it, matching wipes = 2.
		for (int i = 0; i < 32; i++) Touch(new Vector3(1.7f, 2, 0), TouchPhase.Moved);
		Assert.Equal(0.5f, Alpha(patches[0]), 3);
		for (int i = 0; i < 32; i++) Touch(new Vector3(1.7f, 2, 0), TouchPhase.Moved);
		Assert.False(patches[0].activeSelf);
		Touch(new Vector3(1.7f, 2, 0), TouchPhase.Ended);
		// With totalItem 2, the first patch must not mark task 3, and 25 frames after release the
		// cloth is back at (0, -3).
		Frames(25);
		At(0, -3, cloth);
		Assert.False(checkDoneStatus.checkDone[3]);

		// The drag lasts 1 + 5 + 66 + 1 frames, enough to wipe the second patch, which marks task
		// 3 and starts the cheer.
		Drag(new Vector3(0, -3, 0), new Vector3(-1.5f, 2, 0), hold: 66);
		Assert.False(patches[1].activeSelf);
		Assert.True(checkDoneStatus.checkDone[3] && fx.celebration.activeSelf);
	}

	[Fact]
	public void ThePipeHosesTheMudThenGivesWayToTheBroomThatSweepsTheWaterForTask2()
	{
		ShowParticles fx = Effects();
		GameObject bar = Thing("Bar", 50, 0), barItem = Thing("BarItem", 50, 10), waterBarItem = Thing("WaterBarItem", 50, 20, active: false);
		GameObject particles = Thing("WaterParticles", 50, 30, active: false), hint = Thing("Hint", 50, 40), water = Thing("Water", 50, 50);
		// The water starts fully transparent so that its rise to alpha 0.5 can be measured.
		water.GetComponent<SpriteRenderer>().color = Color.clear;
		GameObject broom = Button("Broom", 0, -3, active: false);
		Thing("Bristles", 0, -3, broom);
		Add<WaterBroom>(broom, w => w.bar = bar);
		GameObject pipe = Button("Pipe", 0, -3);
		GameObject spray = Thing("Spray", 0, -3, pipe);
		Add<PipeScript>(pipe, p => { p.bar = bar; p.wateerCleamer = broom; p.barItem = barItem; p.WaterBarItem = waterBarItem; });
		GameObject mud = Button("Mud", 1.5f, 2), puddle = Button("Puddle", -1.5f, 2);
		Add<mudOnGround>(mud, m => { m.pipe = pipe; m.Hint = hint; m.waterParticles = particles; m.water = water; m.totalItem = 1; m.wipes = 2; });
		Add<waterOnGround>(puddle, w => { w.waterBroom = broom; w.Hint = hint; w.totalItem = 1; w.wipes = 1; });
		Frames();
		Assert.False(spray.activeSelf || pipe.GetComponent<SpriteRenderer>().enabled);
		// The pipe is dropped short and grabbed again 5 frames later while sliding back. After 25
		// more frames, it must be at its start.
		Drag(new Vector3(0, -3, 0), new Vector3(0, -1, 0));
		Frames(5);
		Tap(pipe);
		Frames(25);
		Assert.True(pipe.transform.position == new Vector3(0, -3, 0), "a grab during the slide back keeps the pipe's place");

		Touch(new Vector3(0, -3, 0), TouchPhase.Began);
		Assert.True(spray.activeSelf && pipe.GetComponent<SpriteRenderer>().enabled);
		Assert.False(bar.activeSelf);
		// 33 moved frames halve the mud and bring the water up to half. 32 more and the release
		// remove the mud and bring on the particles, cheer and bar.
		for (int i = 0; i < 33; i++) Touch(new Vector3(1.5f, 2, 0), TouchPhase.Moved);
		Assert.Equal(0.5f, Alpha(mud), 3);
		Assert.Equal(0.5f, Alpha(water), 3);
		for (int i = 0; i < 32; i++) Touch(new Vector3(1.5f, 2, 0), TouchPhase.Moved);
		Touch(new Vector3(1.5f, 2, 0), TouchPhase.Ended);
		Assert.False(mud.activeSelf);
		Assert.True(particles.activeSelf && fx.celebration.activeSelf && bar.activeSelf);
		Frames(25);
		// 25 frames later the pipe must have given way to the broom, and 38 frames after that
		// (Seconds(0.6f)) the particles are off.
		Assert.False(pipe.activeSelf || barItem.activeSelf);
		Assert.True(broom.activeSelf && waterBarItem.activeSelf);
		Seconds(0.6f);
		Assert.False(particles.activeSelf);

		// With wipes = 1, a 33-frame hold on the puddle clears it and marks task 2.
		Drag(new Vector3(0, -3, 0), new Vector3(-1.5f, 2, 0), hold: 33);
		Assert.False(puddle.activeSelf);
		Assert.True(checkDoneStatus.checkDone[2]);
	}

	[Fact]
	public void TheTowelFadesTheDustThenTheBabyStopsCrying()
	{
		// The towel at (0.5, 0) overlaps the dust at (0, 0), since both boxes are one unit wide.
		GameObject towel = Button("Towel", 0.5f, 0), tick = Thing("Tick", 50, 0, active: false), particle = Thing("Particle", 50, 10, active: false);
		GameObject face = Thing("Face", 50, 20), face1 = Thing("Face1", 50, 30);
		face.GetComponent<Animator>().SetBool("weaping", true);
		GameObject[] hair = Things("Hair", 2), shades = Things("Shade", 2, active: false);
		Sprite[] sp = { Picture("a"), Picture("b") }, sp1 = { Picture("c"), Picture("d") };
		GameObject dust = Button("Dust", 0, 0);
		Add<DustClear>(dust, d => { d.tawal = towel; d.expression = face; d.expression1 = face1; d.tic = tick; d.partical = particle; d.sp = sp; d.sp1 = sp1; d.babyHair = hair; d.whiteBlack = shades; });
		Assert.True(shades[0].activeSelf);
		// Both hair sprites must come from the same index of their arrays.
		Assert.Equal(System.Array.IndexOf(sp, hair[0].GetComponent<SpriteRenderer>().sprite), System.Array.IndexOf(sp1, hair[1].GetComponent<SpriteRenderer>().sprite));
		// Fifty frames halve the dust's alpha. After 101 frames in all, dust and towel are gone
		// and the crying is cleared.
		Frames(50);
		Assert.Equal(0.5f, Alpha(dust), 3);
		Frames(51);
		Assert.False(dust.activeSelf || towel.activeSelf);
		Assert.True(tick.activeSelf && particle.activeSelf);
		Assert.False(face.GetComponent<Animator>().GetBool("weaping"));
	}
}

public class BathTests : GameTest
{
	[Fact]
	public void SoapRaisesTheLatherAndTheShowerWashesItAndTheMudAwayThenBubblesCome()
	{
		GameObject point = Thing("Point", 50, 0, active: false);
		GameObject soap = Button("Soap", 1, 0, active: false), shower = Button("Shower", 1, 1.5f, active: false);
		GameObject bubbles = Thing("Bubbles", 50, 10, active: false);
		GameObject soapButton = Button("SoapButton", -2, -4), showerButton = Button("ShowerButton", 0, -4);
		Add<Shawer>(soapButton, s => { s.active = soap; s.point = point; s.isSoap = true; });
		Add<Shawer>(showerButton, s => { s.active = shower; s.point = point; });
		GameObject lather = Button("Lather", 1, 0), mud = Button("Mud", 1, 1.5f);
		// Only the lather has jhag set. The mud gets just the shower, so it is only washed away.
		Add<JhaagAppear>(lather, j => { j.soap = soap; j.shawer = shower; j.bubble = bubbles; j.jhag = true; });
		Add<JhaagAppear>(mud, j => { j.shawer = shower; });
		Frames();
		Tap(soapButton);
		Assert.True(soap.activeSelf && point.activeSelf);
		float before = Alpha(lather);
		// The soap sits on the lather at (1, 0), and 10 frames raise the lather's alpha by 0.5.
		Frames(10);
		Assert.Equal(before + 0.5f, Alpha(lather), 3);
		Tap(soapButton);
		Assert.False(soap.activeSelf);
		float lathered = Alpha(lather);
		Tap(showerButton);
		Assert.True(shower.activeSelf);
		// The shower sits on the mud at (1, 1.5). After 50 frames the mud is gone and the lather
		// has faded, and 15 frames later the bubbles appear.
		Frames(50);
		Assert.False(mud.activeSelf);
		Assert.True(Alpha(lather) < lathered);
		Assert.False(bubbles.activeSelf);
		Frames(15);
		Assert.True(bubbles.activeSelf);
	}

	[Fact]
	public void WhenEveryBubbleIsGoneTheTickComesASecondLater()
	{
		GameObject tick = Thing("Tick", 50, 0, active: false), particle = Thing("Particle", 50, 10, active: false);
		GameObject bubbles = Thing("Bubbles", 0, 0);
		GameObject[] each = Things("Bubble", 15, bubbles);
		Add<Bubblez>(bubbles, b => { b.game = bubbles; b.tic = tick; b.partical = particle; });
		// With 14 of 15 bubbles hidden, 122 frames pass with no tick. Once the last is hidden, 65
		// frames (50 then 15) bring the tick.
		for (int i = 0; i < 14; i++) each[i].SetActive(false);
		Seconds(2);
		Assert.False(tick.activeSelf);
		each[14].SetActive(false);
		Frames(50);
		Assert.False(tick.activeSelf);
		Frames(15);
		Assert.True(tick.activeSelf && particle.activeSelf);
		Assert.False(bubbles.activeSelf);
	}

	[Fact]
	public void TheHairDryerGoesBackUntilTheTargetIsFadedThenCelebrates()
	{
		ShowParticles fx = Effects();
		AppController.isReadyToPaint = false;
		GameObject tick = Thing("Tick", 50, 0, active: false), wet = Thing("Wet", 0, 2);
		GameObject dryer = Button("Dryer", 0, -3);
		Add<hairDrag>(dryer, h => { h.tick = tick; h.otherCollider = wet; });
		// The collider is added to the wet target after the dryer is wired up.
		wet.AddComponent<BoxCollider2D>();
		Frames();
		// A drag with a 40-frame hold leaves the dryer back at its start and the target partly
		// faded. A 60-frame hold finishes it.
		Drag(new Vector3(0, -3, 0), new Vector3(0, 2, 0), hold: 40);
		At(0, -3, dryer);
		Assert.InRange(Alpha(wet), 0.4f, 0.7f);
		Drag(new Vector3(0, -3, 0), new Vector3(0, 2, 0), hold: 60);
		Assert.False(dryer.activeSelf);
		Assert.True(tick.activeSelf && fx.celebration.activeSelf);
	}
}

public class LetterAndTableTests : GameTest
{
	[Fact]
	public void TheLetterOpensOnceTakesAStickerAndItsCrossMarksTask1()
	{
		Effects();
		GameObject letter = Thing("Letter", 50, 0), bar = Thing("Bar", 50, 10), home = Thing("Home", 50, 20), letterBar = Thing("LetterBar", 50, 30, active: false);
		GameObject dialog = Thing("LetterDialog", 0, 0, active: false);
		GameObject cross = Button("Cross", 2, 4, dialog);
		Add<btnCrossLeter>(cross, c => { c.dlgLeterBox = dialog; c.Letter = letter; c.btnHome = home; });
		GameObject sticker = Thing("Sticker", 0, 1, dialog);
		GameObject stickerButton = Thing("StickerButton", 0, -2, dialog);
		Sprite heart = Picture("heart");
		stickerButton.AddComponent<Image>().sprite = heart;
		var choose = Add<leterSorySelection>(stickerButton, l => l.textSory = sticker);
		GameObject anim = Thing("LetterAnim", 0, 0, dialog);
		Add<letterAnimScrript>(anim, l => l.bar = letterBar);
		GameObject open = Button("Open", 0, -4);
		Add<btnLeterScript>(open, b => { b.leterDialog = dialog; b.letter = letter; b.bar = bar; });
		Frames();
		Tap(open);
		Assert.True(dialog.activeSelf);
		Assert.False(letter.activeSelf || bar.activeSelf || home.activeSelf);
		// OnClick is called directly, because the sticker button has an Image and no collider to
		// tap.
		choose.OnClick();
		Assert.Same(heart, sticker.GetComponent<SpriteRenderer>().sprite);
		// The first ActiveBar event must not show the bar, and only the second does.
		anim.SendMessage("ActiveBar");
		Assert.False(letterBar.activeSelf);
		anim.SendMessage("ActiveBar");
		Assert.True(letterBar.activeSelf);
		Tap(cross);
		Assert.False(dialog.activeSelf);
		Assert.True(letter.activeSelf && home.activeSelf);
		Assert.True(checkDoneStatus.checkDone[1]);

		letter.SetActive(false);
		// With the static IsLeterOpen set, tapping Open again must not reopen the dialog.
		btnLeterScript.IsLeterOpen = true;
		Tap(open);
		Assert.False(dialog.activeSelf);
	}

	[Fact]
	public void TheNewTableFliesOntoTheOldOneInAbout20FramesAndMarksTask4()
	{
		ShowParticles fx = Effects();
		GameObject target = Thing("AnimTable123", 1, 2);
		GameObject targetTop = Thing("TargetTop", 1, 2, target);
		// The prefab sits under an inactive parent, so only its clone is live.
		GameObject prefab = Thing("AnimTable", 0, 0, Thing("Prefabs", 50, 0, active: false));
		GameObject top = Thing("Top", 0, 0, prefab);
		Add<tableAnim>(prefab);
		GameObject button = Button("Table", -1, -3);
		Add<tableClick>(button, t => t.AnimTable = prefab);
		Frames();
		Tap(button);
		// The clone is found by the "(Clone)" suffix Unity gives instantiated objects, and it must
		// start from the button's position.
		GameObject copy = GameObject.Find("AnimTable(Clone)");
		Assert.Equal(new Vector3(-1, -3, 0), copy.GetComponent<tableAnim>().startPosition);
		// After 9 frames the clone must be near x 0, midway between -1 and 1. After 12 more it is
		// destroyed, which makes the Unity object test false.
		Frames(9);
		Assert.InRange(copy.transform.position.x, -0.5f, 0.5f);
		Frames(12);
		Assert.False(copy);
		Assert.Same(prefab.GetComponent<SpriteRenderer>().sprite, target.GetComponent<SpriteRenderer>().sprite);
		Assert.Same(top.GetComponent<SpriteRenderer>().sprite, targetTop.GetComponent<SpriteRenderer>().sprite);
		Assert.True(checkDoneStatus.checkDone[4] && fx.celebration.activeSelf);
	}
}
