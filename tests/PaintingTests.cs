/*
 * Tests check painting components on a 40 by 40 sprite. Each test builds an inactive canvas,
 * attaches a component with its fields set, activates it and runs frames. It then drives touches
 * and reads texture pixels back. World x maps to pixel x as (x + 0.2) * 100, so world 0 is pixel
 * 20, and a stroke at y 0 lands on row 20.
 */
using UnityEngine;
using Xunit;

/// <summary>Colouring a picture, and scratching to reveal or erase.</summary>
public class PaintingTests : GameTest
{
	/// <summary>
	/// Assertions compare pixels to these colours with ==, and check transparency through alpha
	/// alone.
	/// </summary>
	static readonly Color red = new Color(1, 0, 0, 1), green = new Color(0, 1, 0, 1);

	/// <summary>A 40 by 40 pixel picture at the origin (0.4 units at 100 pixels per unit), opaque
	/// where x is below clearFrom.</summary>
	static GameObject Canvas(string name, Color colour, int clearFrom = 40)
	{
		var texture = new Texture2D(40, 40) { name = name };
		for (int x = 0; x < clearFrom; x++)
			for (int y = 0; y < 40; y++) texture.SetPixel(x, y, colour);
		// The object stays inactive until its component's fields are set, so Awake and OnEnable
		// see those values when the test activates it.
		GameObject go = Thing(name, 0, 0, active: false);
		go.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texture, new Rect(0, 0, 40, 40), new Vector2(0.5f, 0.5f), 100);
		go.AddComponent<BoxCollider2D>();
		return go;
	}

	static Texture2D Brush()
	{
		var brush = new Texture2D(4, 4);
		// The source array only fixes the count, 16 pixels for a 4 by 4 brush; every entry becomes
		// white.
		brush.SetPixels(System.Array.ConvertAll(new Color[16], c => Color.white));
		return brush;
	}

	static Color Pixel(GameObject go, int x, int y) { return go.GetComponent<SpriteRenderer>().sprite.texture.GetPixel(x, y); }

	/// <summary>A stroke with two samples, from x0 to x1 (world units) at y 0.</summary>
	static void Stroke(float x0, float x1)
	{
		Touch(new Vector3(x0, 0, 0), TouchPhase.Began);
		Touch(new Vector3(x0, 0, 0), TouchPhase.Moved);
		Touch(new Vector3(x1, 0, 0), TouchPhase.Moved);
		Touch(new Vector3(x1, 0, 0), TouchPhase.Ended);
	}

	[Fact]
	public void TheChosenColourIsPaintedAlongTheDragOnlyInsideTheBoundary()
	{
		AppController.isRemover = false;
		// The boundary is opaque only for pixel x below 26, so a stroke from -0.1 to 0.1 (pixels
		// 10 to 30) should colour up to about 26 and leave pixel 28 clear.
		GameObject boundary = Canvas("Boundary", Color.white, 26);
		GameObject picture = Canvas("Picture", Color.white);
		picture.transform.SetParent(Thing("Page", 1, 0).transform);
		Add<newColoringRJ>(picture, n => { n.brushTexture = Brush(); n.boundary = boundary; n.isColor = true; n.colorValue = new[] { red, green }; n.action = newColoringRJ.ACTION.APPEAR; n.workOn = newColoringRJ.WORK_ON.DRAG; });
		picture.SetActive(true);
		// colorNumber 1 picks index 1 of colorValue, which is green, the colour the assertions
		// expect after the click.
		var colour = Add<leterColorSelecton>(Thing("Green", 50, 0), l => l.colorNumber = 1);
		Frames();
		colour.OnClick();
		Stroke(-0.1f, 0.1f);
		Assert.True(Pixel(picture, 11, 20) == green);
		Assert.True(Pixel(picture, 20, 20) == green, "the gap between the two samples is filled");
		Assert.True(Pixel(picture, 24, 19) == green);
		// The white picture ends transparent off the stroke, so painting is expected to start from
		// a cleared texture.
		Assert.Equal(0, Pixel(picture, 28, 20).a);
		Assert.Equal(0, Pixel(picture, 20, 10).a);
	}

	/// <summary>The game fixes the camera at 9:16; on a taller phone a screen pixel spans more of
	/// the world across than up. A camera wider than the stand-in's 9:16 screen does the same.</summary>
	static void TallScreen() { Camera.main.aspect = 0.75f; }

	[Fact]
	public void TheRemoverErasesUnderTheBrushAndTheLineBoxPaintsItsPalette()
	{
		TallScreen();
		AppController.isRemover = false;
		GameObject picture = Canvas("Picture", Color.white);
		Add<newColoringRJ>(picture, n => { n.brushTexture = Brush(); n.boundary = picture; n.removingchk = true; n.action = newColoringRJ.ACTION.APPEAR; n.workOn = newColoringRJ.WORK_ON.DRAG; });
		picture.SetActive(true);
		Frames();
		// The stroke covers pixels 20 to 25, so pixel 20 is erased while pixel 10 keeps alpha 1.
		Stroke(0, 0.05f);
		Assert.Equal(0, Pixel(picture, 20, 20).a);
		Assert.Equal(1, Pixel(picture, 10, 20).a);
		Object.Destroy(picture);
		AppController.isRemover = false;

		GameObject box = Canvas("Box", Color.white, 26);
		Add<AppearDisappearSpirite_Line_Box>(box, b => { b.brushTexture = Brush(); b.isColor = true; b.colorValue = new[] { red }; b.action = AppearDisappearSpirite_Line_Box.ACTION.APPEAR; b.workOn = AppearDisappearSpirite_Line_Box.WORK_ON.DRAG; });
		box.SetActive(true);
		AppController.isReadyToPaint = true;
		AppController.paintColorSelected = 0;
		Frames();
		Stroke(-0.1f, 0.1f);
		Assert.True(Pixel(box, 20, 20) == red);
		Assert.Equal(0, Pixel(box, 28, 20).a);
		Assert.Equal(0, Pixel(box, 20, 10).a);
		// Widening the collider to 0.5 units lets a touch at -0.24 (pixel -4) still hit the box,
		// so the stroke from pixel 10 runs past the edge.
		box.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
		Stroke(-0.1f, -0.24f);
		Assert.True(Pixel(box, 1, 20) == red, "a stamp past the picture's edge is skipped, not the stroke");
	}

	[Fact]
	public void ATouchRevealsOrErasesThePixelsUnderTheBrushAndNothingElse()
	{
		TallScreen();
		GameObject hidden = Canvas("Hidden", red);
		Add<AppearDisapear>(hidden, a => { a.brushTexture = Brush(); a.action = AppearDisapear.ACTION.APPEAR; });
		hidden.SetActive(true);
		// Activation alone must already hide the red picture.
		Assert.Equal(0, Pixel(hidden, 20, 20).a);
		Frames();
		Tap(Vector3.zero);
		Assert.True(Pixel(hidden, 20, 20) == red);
		Assert.Equal(0, Pixel(hidden, 10, 20).a);
		Object.Destroy(hidden);

		GameObject dirt = Canvas("Dirt", red);
		GameObject sponge = Button("Sponge", 0, 0);
		// The sponge sits at z -1, nearer the camera than the dirt.
		sponge.transform.position = new Vector3(0, 0, -1);
		Add<AppearDisappearSpirite>(dirt, a => { a.dummyTexture = Brush(); a.spounge = sponge; a.workOn = AppearDisappearSpirite.WORK_ON.CLICK; });
		dirt.SetActive(true);
		Frames();
		Tap(Vector3.zero);
		Assert.Equal(0, Pixel(dirt, 20, 20).a);
		// Only the brush area around pixel 20 is erased; pixel 10 keeps its red.
		Assert.True(Pixel(dirt, 10, 20) == red);
	}
}
