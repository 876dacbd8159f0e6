/*
 * Drives four feeding mini-games through the GameTest helpers: bottle feeding, a wished toffee,
 * juice making and item matching. Each test builds its objects, wires script fields through Add,
 * plays a frame, then acts through screen touches (Tap, Drag) and animation events sent with
 * SendMessage. It asserts on active flags, animator parameters, sprites and positions. Static
 * counters and flags on the game scripts are reset by hand before use, because statics outlive a
 * test and tests run one after another.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Bottle feeding, toffee, juice, matching game.</summary>
public class FeedingTests : GameTest
{
	[Fact]
	public void BottleFeedingTapsStartTheAnimationsAndTheirEventsLeadToThreeStars()
	{
		GameObject point = Thing("Point", 50, 0);
		GameObject water = Button("Water", -2, -4), milk = Button("Milk", 0, -4), nipple = Button("Nipple", 2, -4);
		// The three buttons share one FeedMiniGame, and each tap must set the "water" bool on the
		// tapped button's own animator.
		Add<FeedMiniGame>(Thing("Feed", 50, 10), f => { f.water = water.GetComponent<Animator>(); f.milk = milk.GetComponent<Animator>(); f.nipple = nipple.GetComponent<Animator>(); f.point = point; });
		Frames();
		foreach (GameObject tap in new[] { water, milk, nipple })
		{
			Tap(tap);
			Assert.True(tap.GetComponent<Animator>().GetBool("water"));
		}
		Assert.False(point.activeSelf);

		GameObject thing = Button("Bottle", 50, 20), character = Thing("Baby", 50, 30, active: false), partical = Thing("Stars", 50, 40, active: false), tick = Thing("Tick", 50, 50, active: false);
		// The collider starts disabled so that DryMilkActive can be seen turning it back on.
		thing.GetComponent<Collider2D>().enabled = false;
		GameObject[] stars = Things("Star", 3, active: false);
		GameObject feeding = Thing("Feeding", 0, 0);
		// pos is (1, 1), which is where the baby is expected to stand after DryMilkActive.
		Add<AnimCal>(feeding, a => { a.thing = thing; a.cherecter = character; a.partical = partical; a.tic = tick; a.star = stars; a.pos = new Vector2(1, 1); });
		feeding.SendMessage("DryMilkActive");
		Assert.True(thing.GetComponent<Collider2D>().enabled && character.activeSelf);
		At(1, 1, character);
		feeding.SendMessage("feeder");
		Assert.False(thing.activeSelf || character.activeSelf);
		// Star 0 is switched on by hand so the test can see feeder1 swap it for star 1.
		stars[0].SetActive(true);
		feeding.SendMessage("feeder1");
		Assert.True(partical.activeSelf && stars[1].activeSelf);
		Assert.False(stars[0].activeSelf);

		partical.SetActive(false);
		stars[1].SetActive(false);
		// Each round reactivates the feeding object, because newThing is expected to hide it, and
		// hides the bottle again afterwards so the next round's reappearance shows. For example,
		// round 0 shows star 0 and brings the bottle back. Round 2 shows star 2 and, instead of
		// the bottle, the tick, particles and baby.
		for (int round = 0; round < 3; round++)
		{
			feeding.SetActive(true);
			feeding.SendMessage("newThing");
			Assert.False(feeding.activeSelf);
			Assert.True(stars[round].activeSelf);
			Assert.Equal(round < 2, thing.activeSelf);
			Assert.Equal(round == 2, tick.activeSelf && partical.activeSelf && character.activeSelf);
			thing.SetActive(false);
		}
	}

	[Fact]
	public void OnlyTheWishedToffeeClosesTheThoughtAndTheFourthThoughtEndsTheTask()
	{
		// There are 21 sprites, so every value in the 0 to 20 range of thinkCandy.randomNum
		// indexes one of them.
		var candies = new Sprite[21];
		for (int i = 0; i < candies.Length; i++) candies[i] = Picture("candy" + i);
		GameObject thought = Thing("Thought", 50, 0), cloud = Thing("Cloud", 50, 10);
		Add<thinkCandy>(thought, t => { t.candyInThought = candies; t.thoughtCandy = cloud; });
		// randomNum is static and is picked while Add activates the thought.
		Assert.InRange(thinkCandy.randomNum, 0, 20);
		Assert.Same(candies[thinkCandy.randomNum], cloud.GetComponent<SpriteRenderer>().sprite);

		GameObject mouth = Button("Mouth", 0, 2);
		GameObject[] toffees = { Button("Wrong", -1, -3), Button("Wished", 1, -3) };
		for (int i = 0; i < 2; i++)
		{
			GameObject icon = Thing("Icon" + i, 50, 20 + i);
			icon.AddComponent<Image>();
			// Toffee 1 carries the wished number and toffee 0 the next one modulo 21, so the two
			// never match. For example, if the wish is 20, the wrong toffee gets 0.
			int number = i == 1 ? thinkCandy.randomNum : (thinkCandy.randomNum + 1) % 21;
			Add<dragTofee>(toffees[i], d => { d.mytofee = icon; d.thinkCloud = thought; d.tofeeObj = mouth; d.tofeeObjSpr = candies[number]; d.mynum = number; });
		}
		GameObject tick = Thing("Tick", 50, 30, active: false), mainBar = Thing("MainBar", 50, 40, active: false), toffeeBar = Thing("ToffeeBar", 50, 50);
		GameObject[] lips = Things("Lips", 5);
		Add<mouthTofeeAnim>(mouth, m => { m.thinkCloud = thought; m.tic = tick; m.mainBar = mainBar; m.tofeeBar = toffeeBar; m.lips = lips; });
		dragTofee.countthoughts = 0;
		Frames();
		// Dropping the wrong toffee on the mouth sets "doit" but leaves the thought open, and the
		// toffee is expected back at (-1, -3).
		Drag(new Vector3(-1, -3, 0), new Vector3(0, 2, 0));
		Assert.True(mouth.GetComponent<Animator>().GetBool("doit"));
		Assert.True(thought.activeSelf);
		At(-1, -3, toffees[0]);
		Drag(new Vector3(1, -3, 0), new Vector3(0, 2, 0));
		Assert.False(thought.activeSelf);

		// ChangeBool is sent four times in all. The first three each reopen the thought with
		// "doit" cleared and no tick. The fourth shows the tick, the main bar and lips 0, and
		// returns the static counter to 0.
		for (int i = 0; i < 3; i++)
		{
			thought.SetActive(false);
			mouth.SendMessage("ChangeBool");
			Assert.True(thought.activeSelf);
			Assert.False(mouth.GetComponent<Animator>().GetBool("doit") || tick.activeSelf);
		}
		mouth.SendMessage("ChangeBool");
		Assert.True(tick.activeSelf && mainBar.activeSelf && lips[0].activeSelf);
		Assert.False(toffeeBar.activeSelf || lips[2].activeSelf);
		Assert.Equal(0, dragTofee.countthoughts);
	}

	[Fact]
	public void JuiceFromTheHintedFruitsMilkAndShakingIsDraggedToTheMouth()
	{
		var fruits = new Sprite[6];
		for (int i = 0; i < 6; i++) fruits[i] = Picture("fruit" + i);
		GameObject hint = Thing("Hint", 50, 0, active: false);
		GameObject[] items = Things("Item", 3, hint);
		GameObject inJug = Thing("JuiceInJug", 50, 10), inGlass = Thing("JuiceInGlass", 50, 20);
		Sprite[] glassJuice = { Picture("g0"), Picture("g1"), Picture("g2") }, jugJuice = { Picture("j0"), Picture("j1"), Picture("j2") };
		fruitHint.hintcount = 0;
		// Activating the hint must put fruits[2] on the first item and the first jug sprite in the
		// jug.
		var hints = Add<fruitHint>(hint, h => { h.fruitForHint = fruits; h.juiceInglass = glassJuice; h.juiceInJug = jugJuice; h.item1 = items[0]; h.item2 = items[1]; h.item3 = items[2]; h.Juiceinjug = inJug; h.juiceinglass = inGlass; });
		hint.SetActive(true);
		Assert.Same(fruits[2], items[0].GetComponent<SpriteRenderer>().sprite);
		Assert.Same(jugJuice[0], inJug.GetComponent<SpriteRenderer>().sprite);

		GameObject jug = Button("Jug", 0, 2);
		GameObject[] inJugFruits = Things("InJug", 3, active: false);
		GameObject glassShake = Thing("GlassShake", 50, 30), jugShake = Thing("JugShake", 50, 40), umbrella = Thing("Umbrella", 50, 50, active: false);
		GameObject[] slush = Things("Slush", 2, active: false);
		GameObject juiceDb = Thing("JuiceDb", 50, 60), mouth = Button("MouthCol", 0, 4, active: false), mom = Thing("Mom", 50, 70, active: false), mainBar = Thing("MainBar", 50, 80, active: false);
		GameObject drinking = Thing("Drinking", 50, 90, active: false);
		GameObject[] lips = Things("Lips", 5);
		Add<AnimCal>(drinking, a => a.lips = lips);
		GameObject glass = Button("Glass", 2, 0);
		Add<tikforcapRibonBar>(glass);
		Add<juiceGlassDrag>(glass, j => { j.mouth = mouth; j.drinking = drinking; j.enabled = false; });
		var shaker = Add<jugAnim>(jug, j => { j.glassShake = glassShake; j.jugShake = jugShake; j.f1 = inJugFruits[0]; j.f2 = inJugFruits[1]; j.f3 = inJugFruits[2]; j.umbrella = umbrella; j.slush1 = slush[0]; j.slush2 = slush[1]; j.MainJuicedb = juiceDb; j.iconGlass = glass; j.mouthCol = mouth; j.chracter = mom; j.mainbar = mainBar; });
		float[] xs = { -2, -1, 1, 2 };
		// Pieces 0 to 2 carry fruit kinds 2, 5 and 0, which the jug accepts. Piece 3, at x 2,
		// carries kind 1 and must be refused.
		int[] kinds = { 2, 5, 0, 1 };
		var pieces = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			pieces[i] = Button("Fruit" + i, xs[i], -3);
			pieces[i].GetComponent<SpriteRenderer>().sprite = fruits[kinds[i]];
			Add<fruitDrag>(pieces[i], f => { f.jug = jug; f.hint = hints; f.jugFruits = shaker; });
		}
		Frames();
		fruitDrag.f1done = fruitDrag.f2done = fruitDrag.f3done = false;
		// The refused piece stays active and returns to (2, -3).
		Drag(new Vector3(2, -3, 0), new Vector3(0, 2, 0));
		Assert.True(pieces[3].activeSelf);
		At(2, -3, pieces[3]);
		// Each accepted piece disappears and its sprite appears on the in-jug slot with the same
		// index, in drop order.
		for (int i = 0; i < 3; i++)
		{
			Drag(new Vector3(xs[i], -3, 0), new Vector3(0, 2, 0));
			Assert.False(pieces[i].activeSelf);
			Assert.True(inJugFruits[i].activeSelf);
			Assert.Same(fruits[kinds[i]], inJugFruits[i].GetComponent<SpriteRenderer>().sprite);
		}
		Assert.True(fruitDrag.f1done && fruitDrag.f2done && fruitDrag.f3done);

		GameObject milkAnim = Thing("MilkAnim", 50, 100), milkPack = Button("MilkPack", -2, 2), arrow = Thing("Arrow", 50, 110, active: false), lid = Thing("Lid", 50, 120);
		GameObject milk = Button("Milk", 0, -4.5f);
		// Both objects get a milkDrag with the same fields. ismilkAnimObj is true only on the
		// animation object, which receives the animation events.
		foreach (GameObject go in new[] { milk, milkAnim })
			Add<milkDrag>(go, m => { m.milkForAnim = milkAnim; m.milkpack = milkPack; m.jugArrow = arrow; m.lid = lid; m.ismilkAnimObj = go == milkAnim; });
		Frames();
		Drag(new Vector3(0, -4.5f, 0), new Vector3(-2, 2, 0));
		Assert.False(milk.activeSelf);
		Assert.True(milkAnim.GetComponent<Animator>().GetBool("milkin"));
		milkAnim.SendMessage("lidMovIn");
		Assert.True(lid.GetComponent<Animator>().GetBool("lidin"));
		// EndMilkAnim must clear all three static fruit flags, show the jug arrow and reset
		// "milkin".
		milkAnim.SendMessage("EndMilkAnim");
		Assert.False(fruitDrag.f1done || fruitDrag.f2done || fruitDrag.f3done);
		Assert.True(arrow.activeSelf);
		Assert.False(milkAnim.GetComponent<Animator>().GetBool("milkin"));

		GameObject hand = Thing("Hand", 50, 130), point = Thing("Point", 50, 140, active: false);
		GameObject lidButton = Button("LidButton", 2, 4);
		Add<lidBtn>(lidButton, l => { l.lid = lid; l.hand = hand; l.point = point; l.jug = jug; });
		Frames();
		// The first tap starts shaking and swaps the hand for the point. A second, immediate tap
		// keeps shaking. After Seconds(2), which is 122 frames, a third tap stops it and clears
		// "lidin" and the point.
		Tap(lidButton);
		Assert.True(jug.GetComponent<Animator>().GetBool("jugshak") && point.activeSelf);
		Assert.False(hand.activeSelf);
		Tap(lidButton);
		Assert.True(jug.GetComponent<Animator>().GetBool("jugshak"));
		Seconds(2);
		Tap(lidButton);
		Assert.False(jug.GetComponent<Animator>().GetBool("jugshak") || lid.GetComponent<Animator>().GetBool("lidin") || point.activeSelf);

		// The animator is disabled first so that GlassFilling visibly enables it again.
		glassShake.GetComponent<Animator>().enabled = false;
		jug.SendMessage("GlassFilling");
		Assert.True(glassShake.GetComponent<Animator>().enabled);
		jug.SendMessage("JugShakeUnFill");
		Assert.False(jugShake.activeSelf);
		jug.SendMessage("FruitDisable");
		Assert.False(inJugFruits[0].GetComponent<SpriteRenderer>().enabled || inJugFruits[2].GetComponent<Animator>().enabled);
		jug.SendMessage("JugBack");
		Assert.True(umbrella.activeSelf && mouth.activeSelf && mom.activeSelf && mainBar.activeSelf);
		// Exactly one of the two slush objects must be shown.
		Assert.True(slush[0].activeSelf != slush[1].activeSelf);
		Assert.False(juiceDb.activeSelf || glass.GetComponent<tikforcapRibonBar>().enabled);
		Frames();
		// A short drag leaves the glass back at (2, 0). Only a drop on the mouth at (0, 4), whose
		// collider JugBack turned on, starts drinking.
		Drag(new Vector3(2, 0, 0), new Vector3(-1, 0, 0));
		At(2, 0, glass);
		Drag(new Vector3(2, 0, 0), new Vector3(0, 4, 0));
		Assert.False(glass.activeSelf);
		Assert.True(drinking.activeSelf);
		drinking.SendMessage("Juice");
		Assert.False(drinking.activeSelf || lips[0].activeSelf || lips[4].activeSelf);
		Assert.True(lips[3].activeSelf);
	}

	[Fact]
	public void TheMatchingItemDroppedOnTheTargetShowsTheMatch()
	{
		Sprite[] things = { Picture("t0"), Picture("t1"), Picture("t2"), Picture("t3") };
		GameObject[] items = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// The items are spaced 1.6 apart from x -2.4 (-2.4, -0.8, 0.8, 2.4) and start
			// inactive.
			items[i] = Button("Item" + i, -2.4f + 1.6f * i, -3, active: false);
			items[i].GetComponent<SpriteRenderer>().sprite = things[i];
			Add<ItemsDrag>(items[i]);
		}
		GameObject animThing = Thing("AnimThing", 50, 0, active: false);
		GameObject target = Button("Target", 0, 2);
		target.GetComponent<BoxCollider2D>().isTrigger = true;
		Add<GenraterThings>(target, g => { g.things = things; g.DragItem = items; g.AnimThing = animThing; });
		// The index of the item that matches is recovered from the sprite the generator put on the
		// target.
		int shown = System.Array.IndexOf(things, target.GetComponent<SpriteRenderer>().sprite);
		// Exactly three of the four items get shown, and the match is always one of them.
		Assert.Equal(3, System.Array.FindAll(items, i => i.activeSelf).Length);
		Assert.True(items[shown].activeSelf);
		Frames();
		GameObject wrong = System.Array.Find(items, i => i.activeSelf && i != items[shown]);
		Drag(wrong.transform.position, new Vector3(0, 2, 0));
		Assert.True(wrong.activeSelf && target.activeSelf);
		// After 60 frames, the matching item must still lie in its row, below y -2.9. It is then
		// dragged from wherever it is.
		Frames(60);
		Assert.True(items[shown].transform.position.y < -2.9f);
		Drag(items[shown].transform.position, new Vector3(0, 2, 0));
		Assert.False(items[shown].activeSelf || target.activeSelf);
		Assert.True(animThing.activeSelf);
		Assert.Same(things[shown], animThing.GetComponent<SpriteRenderer>().sprite);
	}
}
