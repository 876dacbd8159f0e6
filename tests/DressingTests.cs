using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Bag shop, hat, caps and ribbons, wardrobe, key with a torch.</summary>
public class DressingTests : GameTest
{
	/// <summary>
	/// Builds the sprite name from the two digits, so Bag(1, 0) loads "bag10"; Assert.Same below
	/// depends on Resources.Load giving back the same instance for the same name.
	/// </summary>
	static Sprite Bag(int colour, int texture) { return Resources.Load<Sprite>("bag" + colour + texture); }

	[Fact]
	public void TheBagShownPairsTheLastColourWithTheLastTextureAndTheCrossTakesItOnce()
	{
		ShowParticles fx = Effects();
		GameObject view = Thing("BagView", 50, 0, active: false), menu = Thing("Menu", 0, 0);
		GameObject shop = Button("Shop", 0, -4, menu);
		Add<ActiveBagShoping>(shop, a => a.bagShow = view);
		GameObject bag = Thing("Bag", 0, 2);
		var colours = new GameObject[2];
		// Colour button i holds colour i in both textures and texture chooser i holds texture i in
		// both colours, so the bag shown is the last colour's entry at the last texture's index.
		var textures = new changeBagTexture[2];
		for (int i = 0; i < 2; i++)
		{
			int index = i;
			colours[i] = Button("Colour" + i, -2 + 4 * i, 0, view);
			Add<changeBagColor>(colours[i], c => { c.index = index; c.bag = bag; c.allBags = new[] { Bag(index, 0), Bag(index, 1) }; });
			textures[i] = Add<changeBagTexture>(Thing("Texture" + i, 50, 10, view), t => { t.index = index; t.bag = bag; t.allbags = new[] { Bag(0, index), Bag(1, index) }; });
		}
		// Zeroes the statics so that the final assertion counts only this test's cross taps.
		AppController.colorNumber = AppController.textureSelected = 0;
		AppController.SafiItemCount = 0;
		Frames();
		Tap(shop);
		Assert.True(menu.GetComponent<Animator>().GetBool("go"));
		Seconds(1);
		Assert.True(view.activeSelf);
		Assert.False(menu.activeSelf);
		// Checks the x scale against 1 to three decimal places, after the shop button's tap.
		Assert.Equal(1, shop.transform.localScale.x, 3);

		// Trace: colour 1 at texture 0 gives bag10, texture 1 then gives bag11, colour 0 keeps
		// texture 1 and gives bag01, and texture 0 gives bag00.
		Tap(colours[1]);
		Assert.Same(Bag(1, 0), bag.GetComponent<SpriteRenderer>().sprite);
		textures[1].NewBag();
		Assert.Same(Bag(1, 1), bag.GetComponent<SpriteRenderer>().sprite);
		Tap(colours[0]);
		Assert.Same(Bag(0, 1), bag.GetComponent<SpriteRenderer>().sprite);
		textures[0].NewBag();
		Assert.Same(Bag(0, 0), bag.GetComponent<SpriteRenderer>().sprite);

		// These start inactive, so the assertions after the cross show that the tap turned them
		// on.
		GameObject worn = Thing("Worn", 50, 20, active: false), scroller = Thing("Scroller", 50, 30, active: false), tick = Thing("Tick", 50, 40, active: false);
		GameObject cross = Button("Cross", 2, 4, view);
		Add<bagCrossClicked>(cross, b => { b.bag = worn; b.newBag = bag; b.itemScroller = scroller; b.tick = tick; });
		Frames();
		Tap(cross);
		Assert.Same(Bag(0, 0), worn.GetComponent<SpriteRenderer>().sprite);
		Assert.True(worn.activeSelf && tick.activeSelf && scroller.activeSelf && fx.celebration.activeSelf);
		Assert.False(view.activeSelf);
		// Reopening the view and tapping the cross a second time must leave SafiItemCount at 1,
		// not 2.
		view.SetActive(true);
		Frames();
		Tap(cross);
		Assert.Equal(1, AppController.SafiItemCount);
	}

	[Fact]
	public void TheHatButtonOpensTheHatsOnceAHatIsPutOnAndTheCrossCheers()
	{
		ShowParticles fx = Effects();
		GameObject hat = Thing("Hat", 0, 2, active: false), scroller = Thing("HatScroller", 0, 0, active: false), tick = Thing("Tick", 50, 0, active: false), bar = Thing("Bar", 0, 0);
		GameObject open = Button("OpenHats", 0, -4, bar);
		Add<enableHat>(open, e => { e.hat = hat; e.hatScroller = scroller; e.tick = tick; });
		Sprite crown = Picture("crown");
		var choice = Add<changeHat>(Thing("Crown", 50, 10, scroller), c => { c.hat = hat; c.newHat = crown; c.index = 3; });
		GameObject cross = Button("HatCross", 2, 4, scroller);
		Add<hatScrollercrossclicked>(cross, h => h.mainItemBar = bar);
		AppController.SafiItemCount = 0;
		Frames();
		Tap(open);
		Assert.False(bar.activeSelf);
		// The hat, scroller and tick appear only after this delay, while the bar is hidden at
		// once.
		Seconds(0.2f);
		Assert.True(hat.activeSelf && scroller.activeSelf && tick.activeSelf);
		// Opening the hats is what raises SafiItemCount from the zero set above.
		Assert.Equal(1, AppController.SafiItemCount);
		choice.ActiveHat();
		Assert.Same(crown, hat.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(3, AppController.hatNumber);
		Tap(cross);
		Assert.True(bar.activeSelf);
		// The celebration is not shown at the tap itself but only after the next 0.2 seconds.
		Assert.False(scroller.activeSelf || fx.celebration.activeSelf);
		Seconds(0.2f);
		Assert.True(fx.celebration.activeSelf);
	}

	[Fact]
	public void AChosenCapFliesInFromTheTapAndOnlyThenTheBarTicks()
	{
		GameObject head = Thing("Head", 0, 2), fly = Thing("Fly", 0, 0, active: false), tick = Thing("Tick", 50, 0, active: false);
		GameObject bar = Thing("CapBar", 0, 0), mainBar = Thing("MainBar", 50, 10, active: false);
		Add<lerpAnim>(fly, l => l.wareAble = head);
		GameObject cap = Thing("Cap", 50, 20);
		Sprite red = Picture("red cap");
		cap.AddComponent<Image>().sprite = red;
		var chooser = Add<capClick>(cap, c => c.AnimObject = fly);
		GameObject done = Button("Done", 2, -4);
		Add<tikforcapRibonBar>(done, t => { t.myParent = bar; t.tic = tick; t.mainBar = mainBar; t.isClipBar = true; });
		// Resets the static flag, since a choice left from another test would change what the done
		// button does.
		capClick.myClick = false;
		Frames();
		// Tapping done before any cap is chosen goes back to the main bar without showing the
		// tick.
		Tap(done);
		Assert.True(mainBar.activeSelf);
		Assert.False(bar.activeSelf || tick.activeSelf);

		bar.SetActive(true);
		// The touch starting at (-1, -3) is where the cap flies from; after 8 frames its y lies
		// between that -3 and the head's 2, so it is on its way.
		Host.Touch(ScreenPoint(new Vector3(-1, -3, 0)), TouchPhase.Began);
		chooser.click();
		Assert.True(fly.activeSelf);
		Frames(8);
		Assert.True(fly.transform.position.y > -3 && fly.transform.position.y < 2);
		Frames(10);
		Assert.Same(red, head.GetComponent<SpriteRenderer>().sprite);
		Frames(15);
		Assert.False(fly.activeSelf);
		// Only now that a cap has been put on does the same done tap show the tick.
		Tap(done);
		Assert.True(tick.activeSelf);
	}

	[Fact]
	public void WardrobeItemsLoadTheirSpritesFlyOnAndTheSameItemTwiceComesOff()
	{
		// Clears the static sprite so nothing chosen by another test is still worn.
		OnClickForTalrorel.damiSprite = null;
		GameObject dress = Thing("Dress", 0, 1, active: false), sparkle = Thing("Sparkle", 50, 0, active: false), fly = Thing("Fly", 0, 0, active: false);
		Add<AnimForTalrorel>(fly, a => { a.wareAble = dress; a.partical = sparkle; a.test = true; });
		var items = new OnClickForTalrorel[2];
		for (int i = 0; i < 2; i++)
		{
			// The item's name is its number: items[1] is named "2", and the assertion below
			// expects it to show "Dress (2)" and to put "DressBig (2)" on.
			GameObject item = new GameObject((i + 1).ToString());
			item.AddComponent<Image>();
			item.AddComponent<AudioSource>();
			items[i] = Add<OnClickForTalrorel>(item, o => { o.path = "Dress"; o.path1 = "DressBig"; o.AnimObject = fly; o.otherObject = dress; });
		}
		Assert.Same(Resources.Load<Sprite>("Dress (2)"), items[1].GetComponent<Image>().sprite);
		Frames();
		items[0].click();
		Frames(20);
		Assert.Same(Resources.Load<Sprite>("DressBig (1)"), dress.GetComponent<SpriteRenderer>().sprite);
		Assert.True(sparkle.activeSelf);
		Frames(12);
		Assert.False(fly.activeSelf);
		items[1].click();
		Frames(30);
		Assert.Same(Resources.Load<Sprite>("DressBig (2)"), dress.GetComponent<SpriteRenderer>().sprite);
		// A second click on the item already worn takes it off, hiding both the dress and the
		// flying copy.
		items[1].click();
		Assert.False(dress.activeSelf || fly.activeSelf);
		// After the dress was taken off, another item puts it back on with its own big sprite.
		items[0].click();
		Frames(30);
		Assert.True(dress.activeSelf);
		Assert.Same(Resources.Load<Sprite>("DressBig (1)"), dress.GetComponent<SpriteRenderer>().sprite);

		GameObject shirt = Thing("Shirt", 0, 1, active: false), mom = Thing("Mom", 50, 10), stars = Thing("Stars", 50, 20, active: false), flyShirt = Thing("FlyShirt", 0, 0, active: false);
		Add<Anim>(flyShirt, a => { a.wareAble = shirt; a.partical = stars; a.an = mom.GetComponent<Animator>(); a.pos = new Vector3(1, 1, 0); });
		GameObject scroll = new GameObject("7");
		scroll.AddComponent<Image>();
		scroll.AddComponent<AudioSource>();
		// Unlike the wardrobe items, these paths already end in " (", and the object named "7"
		// loads "Shirt (7)" and "ShirtBig (7)".
		var choose = Add<BriririoScrool>(scroll, b => { b.path = "Shirt ("; b.path1 = "ShirtBig ("; b.AnimObject = flyShirt; });
		Assert.Same(Resources.Load<Sprite>("Shirt (7)"), scroll.GetComponent<Image>().sprite);
		choose.click();
		Frames(20);
		Assert.True(shirt.activeSelf && stars.activeSelf && mom.GetComponent<Animator>().GetBool("smile"));
		Assert.Same(Resources.Load<Sprite>("ShirtBig (7)"), shirt.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void TheDressDroppedOnItsPlaceDressesAndTheBarCrossTicks()
	{
		GameObject plate = Thing("Plate", 50, 0), lips = Thing("Lips", 50, 10), sparkle = Thing("Sparkle", 50, 20, active: false), hand = Thing("Hand", 50, 30, active: false);
		GameObject place = Button("Place", 0, 2);
		// The place starts with its renderer off, so the assertion after the drop shows that
		// dressing turned it on.
		place.GetComponent<SpriteRenderer>().enabled = false;
		GameObject dress = Button("Dress", -1, -3);
		// The drag script starts disabled, so the first drag leaves the dress where it is; the
		// same drag works only after the DressIn message, which also shows the hand.
		Add<DragItemForTalrorel>(dress, d => { d.colid = place; d.hand = hand; d.plate = plate; d.lips = lips; d.partical = sparkle; d.particalPos = new Vector3(0, 2, 0); d.enabled = false; });
		GameObject events = Thing("Events", 50, 40), scroll = Thing("Scroll", 50, 50, active: false);
		Add<AnimCallForTalrorel>(events, a => { a.chek = true; a.dressIn = dress; a.hand = hand; a.mainScrool = scroll; });
		Frames();
		Drag(new Vector3(-1, -3, 0), new Vector3(0, 2, 0));
		Assert.True(dress.activeSelf);
		events.SendMessage("DressIn");
		Assert.True(hand.activeSelf);
		Frames();
		Drag(new Vector3(-1, -3, 0), new Vector3(0, 2, 0));
		Assert.False(dress.activeSelf || hand.activeSelf);
		Assert.True(plate.GetComponent<Animator>().GetBool("DressIn") && lips.GetComponent<Animator>().GetBool("lips"));
		Assert.True(place.GetComponent<SpriteRenderer>().enabled && sparkle.activeSelf);
		events.SendMessage("dressEnd");
		Assert.True(scroll.activeSelf);
		scroll.SetActive(false);
		events.SendMessage("key");
		Assert.True(scroll.activeSelf);
		Assert.False(events.GetComponent<SpriteRenderer>().enabled);
		events.SendMessage("chest");
		// The chest message is expected to move the scroll's renderer to sorting layer 2.
		Assert.Equal(2, scroll.GetComponent<SpriteRenderer>().sortingLayerID);

		Sprite[] hands = { Picture("h0"), Picture("h1"), Picture("h2") };
		GameObject hint = Thing("Hint", 50, 100), key = Thing("Key", 50, 110, active: false), chest = Thing("Chest", 50, 120);
		GameObject keyEvents = Thing("KeyEvents", 50, 130);
		Add<AnimCallForTalrorel>(keyEvents, a => { a.hand1 = hint; a.sp = hands; a.imp = new[] { key }; a.opn = new[] { chest }; });
		// Right after the script is added, the hint shows h0 or h1, never h2.
		Assert.Contains(System.Array.IndexOf(hands, hint.GetComponent<SpriteRenderer>().sprite), new[] { 0, 1 });
		keyEvents.SendMessage("KeyGameStart");
		Assert.True(key.activeSelf);
		// Starting the key game hides the object that received the message.
		Assert.False(keyEvents.activeSelf);
		keyEvents.SendMessage("impression");
		Assert.False(key.activeSelf);
		Assert.True(chest.GetComponent<Animator>().GetBool("open"));

		GameObject mainBar = Thing("MainBar", 50, 60), p1 = Thing("P1", 50, 70, active: false), p2 = Thing("P2", 50, 80, active: false), dressTick = Thing("DressTick", 50, 90, active: false);
		GameObject panel = Thing("DressBar", 0, 0);
		GameObject cross = Button("Cross", 2, 4);
		Add<BarForTalrorel>(panel, b => { b.mainBar = mainBar; b.cross = cross; b.p1 = p1; b.p2 = p2; b.dressTic = dressTick; b.dressCheck = true; });
		Assert.False(mainBar.activeSelf);
		Frames();
		Tap(cross);
		Assert.True(p1.activeSelf && p2.activeSelf && dressTick.activeSelf);
		At(-8.91f, 0, panel);
		Seconds(1.1f);
		Assert.True(mainBar.activeSelf);
	}

	[Fact]
	public void AfterTheStonesTheTorchIsDraggedOntoATargetAndTheCrossTicks()
	{
		// The level status is set to 4 to match levlNo on the torch button.
		MiniController.setLevelStatus(4);
		GameObject keyGame = Thing("KeyGame", 0, 0, active: false), winIt = Thing("WinIt", 50, 0), bar = Thing("Bar", 0, 0);
		GameObject open = Button("Torch", 0, -4, bar);
		Add<activeTorchMiniGame>(open, a => { a.keyGame = keyGame; a.winItDialog = winIt; a.winIt = winIt; a.levlNo = 4; a.torch = true; });
		GameObject[] stones = Things("Stone", 3, keyGame);
		GameObject target = Button("Key", 0, 3, keyGame), hand = Thing("Hand", 50, 10, keyGame);
		GameObject[] sides = { Button("L", 60, 0, keyGame), Button("R", 61, 0, keyGame), Button("D", 62, 0, keyGame) };
		GameObject torch = Button("TorchItem", -1, -3, keyGame);
		// The torch's collider starts off.
		torch.GetComponent<Collider2D>().enabled = false;
		Add<TourchMiniGame>(torch, t => { t.colid = target; t.cL = sides[0]; t.cR = sides[1]; t.cD = sides[2]; t.hand = hand; t.ston = stones; t.stone = true; t.hand1 = true; });
		Frames();
		Tap(open);
		Assert.False(winIt.activeSelf || bar.activeSelf);
		Seconds(0.2f);
		Assert.True(keyGame.activeSelf);
		Frames();
		// While the stones are still active, a drag onto the key leaves the torch in place; once
		// they are deactivated, the same drag hides the torch and the hand.
		Drag(new Vector3(-1, -3, 0), new Vector3(0, 3, 0));
		Assert.True(torch.activeSelf);
		foreach (GameObject stone in stones) stone.SetActive(false);
		Frames();
		Drag(new Vector3(-1, -3, 0), new Vector3(0, 3, 0));
		Assert.False(torch.activeSelf || hand.activeSelf);

		GameObject scroller = Thing("Scroller", 50, 20, active: false), tick = Thing("Tick", 50, 30, active: false);
		GameObject cross = Button("Cross", 2, 4, keyGame);
		Add<crossClickedKeyFinding>(cross, c => { c.mainItemScroller = scroller; c.tic = tick; });
		Frames();
		Tap(cross);
		Assert.True(scroller.activeSelf && tick.activeSelf);
		Assert.False(keyGame.activeSelf);
	}

	[Fact]
	public void EveryDragItemIsTakenOnlyFromUnderTheTouchAndGoesHomeWhenDroppedElsewhere()
	{
		// The drop target lies far from every item, so no drop can succeed and each item must
		// return to where it started.
		GameObject far = Button("Far", 60, 60);
		var items = new GameObject[4];
		// The four items sit in a row at y -3, at x -2.4, -0.8, 0.8 and 2.4, one for each drag
		// script.
		for (int i = 0; i < 4; i++) items[i] = Button("Item" + i, -2.4f + 1.6f * i, -3);
		Add<DragItemForTalrorel>(items[0], d => { d.colid = far; d.hand = far; });
		Add<DragItemsForTalrorel>(items[1], d => d.colid = far);
		Add<TourchMiniGame>(items[2], t => { t.colid = far; t.cL = far; t.cR = far; t.cD = far; });
		Add<MadicenItemDrag>(items[3], m => m.colid = far);
		foreach (GameObject item in items)
		{
			Vector3 home = item.transform.position;
			// The cover sits at the item's point but at z -1, and the drag starting there must not
			// move the item beneath it.
			GameObject cover = Button("Cover", home.x, home.y);
			cover.transform.position = new Vector3(home.x, home.y, -1);
			Frames();
			Drag(home, new Vector3(0, 2, 0));
			Assert.True(home == item.transform.position, item.name + " was taken from under another");
			Object.Destroy(cover);
			Frames();
			// With the cover gone, touching the item's own point and moving up to y 2 lifts it
			// above y 1.
			Touch(home, TouchPhase.Began);
			Touch(new Vector3(0, 2, 0), TouchPhase.Moved);
			Assert.True(item.transform.position.y > 1, item.name + " was not taken");
			Touch(new Vector3(0, 2, 0), TouchPhase.Ended);
			// Sixty frames after the release the item must be back at its exact starting position.
			Frames(60);
			Assert.True(home == item.transform.position, item.name + " did not go home");
		}
	}
}
