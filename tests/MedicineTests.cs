/*
 * Drives the medicine scene components through taps, drags, raw touches, sent messages and elapsed
 * frames. It then checks which objects are active, which colliders are enabled and which Animator
 * bools are set. Each test builds its objects with the GameTest helpers and fills a component's
 * fields in the Add callback. It runs frames before any input so the component's setup comes
 * first. Several tests run two or three stages in a row and reuse objects from an earlier stage,
 * such as the mouth, the medicine bar and the tick, so a later component meets the state the
 * earlier one left.
 */
using UnityEngine;
using Xunit;

/// <summary>Mouth germs and medicine, syrup and spoon, cutter.</summary>
public class MedicineTests : GameTest
{
	/// <summary>
	/// The germ round, then the spoon round. Tapping the mouth starts the scanner, and
	/// GermsInsideMouth swaps the scanner and main bar for the germs. Only the fifth germ tap opens
	/// the medicine bar and hides the germs.
	/// </summary>
	[Fact]
	public void FiveGermsOpenTheMedicineThatSwapsTheLipsAndItsCrossTicks()
	{
		GameObject scanner = Thing("Scanner", 50, 0, active: false), mainBar = Thing("MainBar", 50, 10), germs = Thing("Germs", 0, 0, active: false);
		GameObject medicineBar = Thing("MedicineBar", 0, 0, active: false), tick = Thing("Tick", 50, 20, active: false);
		GameObject mouth = Button("Mouth", 0, 3);
		Add<clickMouthScanner>(mouth, c => { c.mouthScanner = scanner; c.mainBar = mainBar; c.germsDb = germs; });
		// germcount is static, so it is reset here; a count left over from another test would
		// change which tap opens the medicine bar.
		clickGerm.germcount = 0;
		var germList = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// The germs sit at x = -2 to 2 under the germs object, which stays inactive until
			// GermsInsideMouth, so none can be tapped before that message.
			germList[i] = Button("Germ" + i, -2 + i, 0, germs);
			GameObject splash = Thing("Splash" + i, 50, 30, active: false), alive = Thing("Alive" + i, 50, 40);
			Add<clickGerm>(germList[i], g => { g.splash = splash; g.killgerm = alive; g.germsDb = germs; g.medicineBar = medicineBar; });
		}
		Frames();
		Tap(mouth);
		Assert.True(scanner.activeSelf);
		// The first tap switches the mouth's collider off, so a second tap can't restart the
		// scanner.
		Assert.False(mouth.GetComponent<Collider2D>().enabled);
		mouth.SendMessage("GermsInsideMouth");
		Assert.False(scanner.activeSelf || mainBar.activeSelf);
		Assert.True(germs.activeSelf);
		// Four kills (germs 0 to 3) must leave the medicine bar closed; each killed germ shows its
		// splash and loses its alive object, as checked for germ 0.
		for (int i = 0; i < 4; i++) Tap(germList[i]);
		Assert.False(medicineBar.activeSelf);
		Assert.True(GameObject.Find("Splash0") && !GameObject.Find("Alive0"));
		Tap(germList[4]);
		Assert.True(medicineBar.activeSelf);
		Assert.False(germs.activeSelf);
		// The counter is back at 0 after the fifth kill, so a later round starts from zero.
		Assert.Equal(0, clickGerm.germcount);

		GameObject lips = Thing("Lips", 50, 50), lipsOpen = Thing("LipsOpen", 50, 60, active: false), madicen = Thing("Madicen", 50, 70, active: false);
		GameObject spoon = Button("Spoon", -1, -3, medicineBar);
		Add<MadicenDrag>(spoon, m => { m.mouth = mouth; m.madicen = madicen; m.lips = lips; m.lips1 = lipsOpen; });
		// The scanner tap left the mouth's collider off, and the spoon's drop at (0, 3) is
		// expected to land on it, so it is switched back on.
		mouth.GetComponent<Collider2D>().enabled = true;
		GameObject cross = Button("Cross", 2, -4, medicineBar);
		Add<crossMadicenBar>(cross, c => { c.tic = tick; c.mainBar = mainBar; });
		Frames();
		// A drag that ends at (-1, -1), short of the mouth, must put the spoon back at its start,
		// (-1, -3).
		Drag(new Vector3(-1, -3, 0), new Vector3(-1, -1, 0));
		At(-1, -3, spoon);
		Drag(new Vector3(-1, -3, 0), new Vector3(0, 3, 0));
		Assert.False(spoon.activeSelf || lips.activeSelf);
		Assert.True(lipsOpen.activeSelf && madicen.activeSelf);
		// The cross closes the medicine bar and brings back the main bar together with its tick.
		Tap(cross);
		Assert.False(medicineBar.activeSelf);
		Assert.True(mainBar.activeSelf && tick.activeSelf);
	}

	/// <summary>
	/// Sends animation-event messages to MaskAnimationStop one after another and checks the state
	/// after each. Breath must arrive twice before the tick shows and the mask hides. babyTv first
	/// leaves the parent panel active, and the second call hides it and shows tick5.
	/// </summary>
	[Fact]
	public void TheMaskAndBabyTvEventsShowTheirTicks()
	{
		GameObject tick = Thing("Tick", 50, 0, active: false), tick4 = Thing("Tick4", 50, 10, active: false), tick5 = Thing("Tick5", 50, 20, active: false);
		GameObject lips = Thing("Lips", 50, 30, active: false), lipsOpen = Thing("LipsOpen", 50, 40);
		GameObject parent = Thing("Panel", 0, 0);
		GameObject mask = Thing("Mask", 0, 0, parent);
		Add<MaskAnimationStop>(mask, m => { m.animatoroff = true; m.lips = lips; m.lips1 = lipsOpen; m.tic = tick; m.tic4 = tick4; m.tic5 = tick5; });
		// With animatoroff set, the Animator is already disabled right after Add, before any frame
		// runs.
		Assert.False(mask.GetComponent<Animator>().enabled);
		mask.SendMessage("bellyCream");
		Assert.True(tick4.activeSelf);
		mask.SendMessage("Breath");
		Assert.False(tick.activeSelf);
		mask.SendMessage("Breath");
		Assert.True(tick.activeSelf);
		Assert.False(mask.activeSelf);
		mask.SendMessage("babyTv");
		// parent is the mask's parent Panel; it is still active after the first babyTv.
		Assert.True(parent.activeSelf);
		mask.SendMessage("babyTv");
		Assert.False(parent.activeSelf);
		Assert.True(tick5.activeSelf);
		GameObject eating = Thing("Eating", 0, 0);
		// A second MaskAnimationStop on its own object, given only the lips, handles madicenaEat:
		// closed lips on, open lips off and its own object hidden.
		Add<MaskAnimationStop>(eating, m => { m.lips = lips; m.lips1 = lipsOpen; }).SendMessage("madicenaEat");
		Assert.True(lips.activeSelf);
		Assert.False(lipsOpen.activeSelf || eating.activeSelf);

		// The probe starts at (2, 2), away from the belly at the origin, so BabyTvWork must leave
		// the TV off until the two overlap.
		GameObject belly = Button("Belly", 0, 0), tv = Thing("BabyTv", 50, 50, active: false), probe = Button("Probe", 2, 2);
		Add<BabyTvWork>(probe, b => { b.colidOnBelly = belly; b.babTv = tv; });
		Frames();
		Assert.False(tv.activeSelf);
		// At x = 0.5 the probe overlaps the belly, and the TV is expected on after the next
		// frames.
		probe.transform.position = new Vector3(0.5f, 0, 0);
		Frames();
		Assert.True(tv.activeSelf);
	}

	/// <summary>
	/// Activating the shelf shows the hand with madicen set, and SyrupSelection gives each of the
	/// three chosen slots one sprite from its own range of sp. Only the bottle matching that sprite
	/// gets its collider enabled. With every bottle collider off, run turns on for next between 2.5
	/// and 3.5 seconds after activation.
	/// </summary>
	[Fact]
	public void UsingEverySyrupRunsTheNextStepAndTheSpoonMakesItDrinkOnce()
	{
		var sp = new Sprite[8];
		var bottles = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			sp[i] = Picture("syrup" + i);
			bottles[i] = Button("syrup" + i, 50 + i, 0);
			// Every bottle collider starts off, so the checks below see only what SyrupSelection
			// enables.
			bottles[i].GetComponent<Collider2D>().enabled = false;
		}
		GameObject hand = Thing("Hand", 50, 10, active: false), shelf = Thing("Shelf", 0, 0, active: false);
		GameObject[] chosen = Things("Chosen", 3, shelf);
		GameObject next = Thing("Next", 50, 20);
		Add<SyrupSelection>(shelf, s => { s.check = true; s.hand = hand; s.sp = sp; s.activeScript = bottles; s.an = next.GetComponent<Animator>(); });
		shelf.SetActive(true);
		Assert.True(hand.activeSelf && hand.GetComponent<Animator>().GetBool("madicen"));
		// Slot c may only show sp[starts[c]] to sp[ends[c] - 1]. For slot 1 that is sprite 3, 4 or
		// 5, and within 3 to 5 only the bottle with the shown sprite may have its collider on.
		int[] starts = { 0, 3, 6 }, ends = { 3, 6, 8 };
		for (int c = 0; c < 3; c++)
		{
			int index = System.Array.IndexOf(sp, chosen[c].GetComponent<SpriteRenderer>().sprite);
			Assert.InRange(index, starts[c], ends[c] - 1);
			for (int i = starts[c]; i < ends[c]; i++) Assert.Equal(i == index, bottles[i].GetComponent<Collider2D>().enabled);
		}
		Seconds(1);
		foreach (GameObject bottle in bottles) bottle.GetComponent<Collider2D>().enabled = false;
		// The total is 2.5 s here, still too early for run; the next second brings it to 3.5 s,
		// when run must be set.
		Seconds(1.5f);
		Assert.False(next.GetComponent<Animator>().GetBool("run"));
		Seconds(1);
		Assert.True(next.GetComponent<Animator>().GetBool("run"));

		// AnimActionForTalrorel picks one sprite at setup and copies it to the spoon and to the
		// last drop1. Every sprite array gets the same sol, so the pick can be found with a single
		// Contains.
		Sprite[] sol = { Picture("s0"), Picture("s1"), Picture("s2") };
		GameObject spoon = Button("Spoon", 1, 1, active: false), collar = Thing("Collar", 50, 30, active: false), colid = Thing("Colid", 50, 40, active: false);
		GameObject[] drops = Things("Drop", 3, active: false), drops1 = Things("Drop1", 3, active: false);
		GameObject bottleTop = Button("BottleTop", 1, 1);
		Add<AnimActionForTalrorel>(bottleTop, a => { a.solution = true; a.drinkMadicen = true; a.sol = sol; a.sol1 = sol; a.sol2 = sol; a.spon = sol; a.spoon = spoon; a.collar = collar; a.colid = colid; a.drop = drops; a.drop1 = drops1; });
		Sprite picked = bottleTop.GetComponent<SpriteRenderer>().sprite;
		Assert.Contains(picked, sol);
		Assert.Same(picked, spoon.GetComponent<SpriteRenderer>().sprite);
		Assert.Same(picked, drops1[2].GetComponent<SpriteRenderer>().sprite);
		// madicen stays false while the spoon is inactive, turns true once it is active, and the
		// Lion event clears it again.
		Frames();
		Assert.False(bottleTop.GetComponent<Animator>().GetBool("madicen"));
		spoon.SetActive(true);
		Frames();
		Assert.True(bottleTop.GetComponent<Animator>().GetBool("madicen"));
		bottleTop.SendMessage("Lion");
		Frames();
		Assert.False(bottleTop.GetComponent<Animator>().GetBool("madicen"));
		// torch1 shows colid, collar and the first two drops, puts drops[0] at (1.27, -3.27) and
		// hides the bottle top.
		bottleTop.SendMessage("torch1");
		Assert.True(colid.activeSelf && collar.activeSelf && drops[0].activeSelf && drops[1].activeSelf);
		At(1.27f, -3.27f, drops[0]);
		Assert.False(bottleTop.activeSelf);
	}

	/// <summary>
	/// MadicenDragItems sends a loose item dropped on the target back to its start. MadicenItemDrag
	/// dropped on the target hides the hand, itself and the target's collider and shows its
	/// animation.
	/// </summary>
	[Fact]
	public void AMedicineDroppedOnItsTargetShowsItsAnimationOnceAndLooseItemsReturn()
	{
		GameObject target = Button("Target", 0, 2), anim = Thing("Anim", 50, 0, active: false), hand = Thing("Hand", 50, 10);
		GameObject bottle = Button("Bottle", -1, -3), loose = Button("Loose", 1, -3);
		Add<MadicenItemDrag>(bottle, m => { m.colid = target; m.animObject = anim; m.hand = hand; m.hand1 = true; });
		Add<MadicenDragItems>(loose, m => m.colid = target);
		Frames();
		Drag(new Vector3(1, -3, 0), new Vector3(0, 2, 0));
		// Sixty frames give the loose item time to travel back to (1, -3).
		Frames(60);
		At(1, -3, loose);
		// The drag starts 0.4 above the bottle's centre and ends 0.4 above the target, close
		// enough to count as a drop on each.
		Drag(new Vector3(-1, -2.6f, 0), new Vector3(0, 2.4f, 0));
		Assert.False(hand.activeSelf || bottle.activeSelf || target.GetComponent<Collider2D>().enabled);
		Assert.True(anim.activeSelf);
		// Though hidden after the drop, the bottle is still expected back at its start, (-1, -3).
		At(-1, -3, bottle);
	}

	/// <summary>
	/// After five frames the cutter is at scale 0.6. A touch that starts on it and moves shows the
	/// hand with cutter set and scales it to 1. Releasing it while the target is inactive hides the
	/// hand within 60 frames. Once the target is active, a drop on it hides the cutter, sets run on
	/// the target and shows the tick.
	/// </summary>
	[Fact]
	public void TheCutterDroppedOnceRunsItsTargetAndTicksThenTheCutFires()
	{
		GameObject target = Button("Target", 0, 2, active: false), hand = Thing("Hand", 50, 0, active: false), tick = Thing("Tick", 50, 10, active: false);
		GameObject cutter = Button("Cutter", -1, -3);
		Add<DragItemsForTalrorel>(cutter, d => { d.colid = target; d.hand = hand; d.tick = tick; d.hand1 = true; });
		Frames(5);
		// Precision 3 compares the scale with 0.6 to three decimal places, which absorbs float
		// rounding.
		Assert.Equal(0.6f, cutter.transform.localScale.x, 3);
		// Raw touch phases are used instead of Drag so the state can be checked in the middle of
		// the drag.
		Touch(new Vector3(-1, -3, 0), TouchPhase.Began);
		Touch(new Vector3(-1, -1, 0), TouchPhase.Moved);
		Assert.True(hand.activeSelf && hand.GetComponent<Animator>().GetBool("cutter"));
		Assert.Equal(1f, cutter.transform.localScale.x);
		Touch(new Vector3(-1, -1, 0), TouchPhase.Ended);
		Frames(60);
		Assert.False(hand.activeSelf);
		target.SetActive(true);
		Drag(new Vector3(-1, -3, 0), new Vector3(0, 2, 0));
		Assert.False(cutter.activeSelf);
		Assert.True(target.activeSelf && target.GetComponent<Animator>().GetBool("run") && tick.activeSelf);

		// Moving the knife to x = 0.5 overlaps the rope at the origin. CutterGame then shows the
		// cut, sets cut on the knife's parent Animator and hides the point and the rope.
		GameObject rope = Button("Rope", 0, 0, Thing("RopeParent", 0, 0)), point = Thing("Point", 50, 20), cut = Thing("Cut", 50, 30, active: false);
		GameObject knife = Button("Knife", 2, 2, Thing("KnifeParent", 0, 0));
		Add<CutterGame>(knife, c => { c.other = rope; c.AnimCutter = cut; c.point = point; });
		Frames();
		Assert.False(cut.activeSelf);
		knife.transform.position = new Vector3(0.5f, 0, 0);
		Frames();
		Assert.True(cut.activeSelf && knife.transform.parent.GetComponent<Animator>().GetBool("cut"));
		Assert.False(point.activeSelf || rope.activeSelf);

		GameObject[] stars = Things("Star", 6, active: false);
		GameObject weeping = Thing("Weeping", 50, 40), cutAnim = Thing("CutAnim", 50, 50), thing = Thing("Thing", 50, 60), partical = Thing("Partical", 50, 70, active: false);
		// Every star collider starts off so the check below proves AnimCal enables them.
		foreach (GameObject star in stars) star.AddComponent<BoxCollider2D>().enabled = false;
		// The CutterGame message to AnimCal shows the particles and stars and enables their
		// colliders. It hides thing and its own object and sets weaping on the character and the
		// stars.
		Add<AnimCal>(cutAnim, a => { a.star = stars; a.thing = thing; a.cherecter = weeping; a.partical = partical; }).SendMessage("CutterGame");
		Assert.True(partical.activeSelf && stars[0].activeSelf && stars[5].GetComponent<Collider2D>().enabled);
		Assert.False(thing.activeSelf || cutAnim.activeSelf);
		Assert.True(weeping.GetComponent<Animator>().GetBool("weaping") && stars[1].GetComponent<Animator>().GetBool("weaping"));
	}
}
