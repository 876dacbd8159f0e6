/*
 * Lets the player reveal or erase a sprite by touching it with a brush shape. On enable it copies
 * the sprite's texture into an editable ARGB32 texture, fully transparent for APPEAR, and swaps a
 * sprite built on that copy into the SpriteRenderer. Update hit-tests the touch against this
 * object's collider and hands screen points to PaintIt: once per press in CLICK mode, or along the
 * interpolated path between successive move positions in DRAG mode. PaintIt maps each point into
 * texture pixels through rectPositionMin and the brush size, then either copies original pixels
 * back (APPEAR) or overwrites alpha with newAlphaVelue (DISAPPEAR). StartAction must run before
 * any painting, since it builds the mask texture and the screen offset.
 */
using UnityEngine;

public class AppearDisapear : MonoBehaviour
{
	public enum ACTION{APPEAR,DISAPPEAR}
	public enum  WORK_ON {CLICK,DRAG}
	/// <summary>
	/// Its alpha channel is the brush shape; GetPixels in StartAction and PaintIt requires this
	/// texture to be readable.
	/// </summary>
	public Texture2D brushTexture = null;
	public ACTION action = ACTION.DISAPPEAR;
	public WORK_ON workOn = WORK_ON.CLICK;
	public Sprite originalSprite;
	/// <summary>
	/// Unchanged source pixels; the APPEAR branch of PaintIt copies from here back into the mask.
	/// </summary>
	Texture2D originalSpriteTexture;
	/// <summary>
	/// The texture actually shown; PaintIt writes into it, and the writes become visible only after
	/// Apply.
	/// </summary>
	Texture2D maskedSpriteTexture = null;
	Color colorPixel = new Color (0f, 0f, 0f, 0f);
	Color maskCOlor = new Color(0f, 0f, 0f, 0f);
	/// <summary>
	/// Pixel spacing between brush stamps along a drag segment. Larger values stamp fewer times but
	/// can leave gaps, and it must be positive for the interpolation loops in Update to end.
	/// </summary>
	public int stepSize = 1;
	/// <summary>
	/// Screen-space lower-left corner of the sprite's area, subtracted from every touch point to
	/// get a position relative to the sprite.
	/// </summary>
	Vector2 rectPositionMin;
	Vector2 touchPos;
	Color spritecolor;
	/// <summary>
	/// Alpha that the DISAPPEAR branch of PaintIt writes: 0 for DISAPPEAR and 1 for APPEAR, set in
	/// StartAction.
	/// </summary>
	float newAlphaVelue;
	public GameObject  bar;
	/// <summary>
	/// Previous in-collider drag position in screen pixels; each new move draws a segment from it
	/// to the current pointer.
	/// </summary>
	Vector3 lastTouchMovePosition;
	/// <summary>
	/// True once a drag stroke has its first point; it is cleared on touch end so the next stroke
	/// does not join the previous one.
	/// </summary>
	bool started;
	Color[] brushTextureColor1D;
	Color[,] brushTextureColor  ;
	Color maskColor = new Color(0f, 0f, 0f, 0f);
	bool isMaskColor = false;
	/// <summary>
	/// Set when the current touch hit this object; in CLICK mode it blocks further paints until the
	/// touch ends or no touch remains.
	/// </summary>
	bool detected;
	/// <summary>
	/// Seconds of finger movement, accumulated across touches.
	/// </summary>
	float timeCount;
	Color color = new Color (0f, 0f, 0f, 0f);

	void OnEnable () 
	{
		StartAction ();
	}
	/// <summary>
	/// Builds the brush lookup, the mask sprite and the screen offset, then picks the alpha that
	/// DISAPPEAR painting writes.
	/// </summary>
	public void StartAction () {
		brushTextureColor1D = brushTexture.GetPixels ();
		// Copies the row-major GetPixels array into an [x,y] grid using index = y*width + x; for
		// example, with a brush 4 pixels wide, (1,2) reads index 9.
		brushTextureColor = new Color[brushTexture.width, brushTexture.height];
		for (int y = 0; y < brushTexture.height; y ++)
		{
			for (int x = 0; x < brushTexture.width ; x ++)
			{
				brushTextureColor[x,y] = brushTextureColor1D [y * brushTexture.width + x];
			}
		}
		// The mask texture must exist before the offset below reads its size.
		CreateDummySprite ();
		// Converting objectPosition to Screen Position So That This Position could be Compared with touchPos
		Vector3 screenPosition = Camera.main.WorldToScreenPoint (transform.position);
		Vector2 objectScreenPosition = new Vector2 (screenPosition.x, screenPosition.y);
		// Subtracts half the size that AppController.getMWidth/getMHeight give for the texture
		// from the object's screen centre, yielding the sprite's lower-left screen corner.
		rectPositionMin = new Vector2(objectScreenPosition.x - AppController.getMWidth(maskedSpriteTexture.width) / 2, objectScreenPosition.y - AppController.getMHeight(maskedSpriteTexture.height) / 2);
		switch (action)
		{
		case ACTION.APPEAR:
			newAlphaVelue = 1.0f;
			break;
		case ACTION.DISAPPEAR:
			newAlphaVelue = 0.0f;
			break;
		}
	}

	/// <summary>
	/// With load 0 it allocates a fresh ARGB32 texture and fills it from the sprite, with alpha
	/// zeroed for APPEAR. Any other value keeps maskedSpriteTexture's current pixels and only
	/// re-applies it and rebuilds the sprite, so it needs a mask from an earlier call.
	/// </summary>
	public void CreateDummySprite(int load = 0)
	{
		originalSprite = this.GetComponent<SpriteRenderer> ().sprite;
		originalSpriteTexture = originalSprite.texture;
		int width  = originalSpriteTexture.width;
		int height = originalSpriteTexture.height;
		if (load == 0) {
			maskedSpriteTexture = new Texture2D (width, height, TextureFormat.ARGB32, false);
		}
		// Reads the whole texture rather than just the sprite's rect; Sprite.Create below cuts the
		// same rect out of the copy, so the pixel offsets line up.
		Color[] pixels = originalSprite.texture.GetPixels (0,0,width,height);
		if (action == ACTION.APPEAR) {
			for (int i = 0; i < pixels.Length; i++) {
				pixels [i].a = 0;
			}
		}
		if (load == 0) {
			maskedSpriteTexture.SetPixels (pixels);
		}
		maskedSpriteTexture.Apply ();

		// Pivot at the centre and 100 pixels per unit; the new sprite replaces the original in the
		// renderer, so the painted copy is what the player sees.
		GetComponent<SpriteRenderer>().sprite =  Sprite.Create(maskedSpriteTexture, originalSprite.rect, new Vector2(0.5f, 0.5f), 100);
	}
	/// <summary>
	/// Each frame it reads the first touch's phase from Utility and dispatches. Began paints once
	/// in CLICK mode, Moved paints segments in DRAG mode, and Ended or Canceled closes the stroke.
	/// </summary>
	void Update()
	{
		if (Utility.isTouched ()) {
			if (Utility.getTouched_Phase2D (0) == TouchPhase.Moved) {
				// Only Moved frames count, so holding still does not advance the timer; after 10
				// seconds of movement in total the object hides itself and shows bar.
				timeCount += Time.deltaTime;
				if (timeCount >= 10f) {
					gameObject.SetActive(false);
					bar.SetActive(true);
				}
			}
			touchPos = Utility.getPositionVector2 ();
			if (Utility.getTouched_Phase2D (0) == TouchPhase.Began && workOn == WORK_ON.CLICK && detected == false) {
				// Hit-testing uses Utility's position, while painting uses Input.mousePosition,
				// which is in screen pixels like rectPositionMin.
				Collider2D[] hits = Physics2D.OverlapPointAll (touchPos);
				foreach (Collider2D c in hits) {
					if (c == GetComponent<Collider2D> ()) {
						Debug.Log ("I found you" + transform.name);
						Debug.Log ("2");
						PaintIt (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
						// The APPEAR branch of PaintIt only calls SetPixels, so this Apply uploads
						// the change.
						maskedSpriteTexture.Apply ();
						detected = true;
						break;
					}
				}
			} else 	if (Utility.getTouched_Phase2D (0) == TouchPhase.Moved && workOn == WORK_ON.DRAG) {
				Collider2D[] hits = Physics2D.OverlapPointAll (touchPos);
				foreach (Collider2D c in hits) {
					if (c == GetComponent<Collider2D> ()) {
						// Connects the previous point to the current one so fast moves leave no
						// gaps; a is the rise, b the run and m the slope of that segment.
						if (started == true) {
							float a = Input.mousePosition.y - lastTouchMovePosition.y;
							float b = Input.mousePosition.x - lastTouchMovePosition.x;
							float m = a / b;
							float c1 = Input.mousePosition.y - m * Input.mousePosition.x;
							// A zero run is a vertical segment, walked along y from its lower
							// endpoint.
							if (b == 0) {
								float xCoordinate = lastTouchMovePosition.x;
								float yCoordinate = lastTouchMovePosition.y;
								float toEndX = Input.mousePosition.x;
								float toEndy = Input.mousePosition.y;
								// Swaps the endpoints so the loop always runs upward.
								if (yCoordinate > toEndy) {
									toEndX = lastTouchMovePosition.x;
									toEndy = lastTouchMovePosition.y;
									xCoordinate = Input.mousePosition.x;
									yCoordinate = Input.mousePosition.y;
								}
								PaintIt (new Vector2 (xCoordinate, yCoordinate));
								float newX = xCoordinate;
								for (int newY = (int)yCoordinate + stepSize; newY <= (int)toEndy; newY += stepSize) {
									PaintIt (new Vector2 (newX, newY));
								}
							} else {
								// Shallow slope (|m| < 1): step along x and compute y = m*x + c1.
								// For example, from (0,0) to (20,10), m = 0.5 and c1 = 0, so with
								// stepSize 1 the points (1,0.5) through (20,10) are stamped.
								if (m > -1 && m < 1) {
									float xCoordinate = lastTouchMovePosition.x;
									float yCoordinate = lastTouchMovePosition.y;
									float toEndX = Input.mousePosition.x;
									float toEndy = Input.mousePosition.y;
									if (xCoordinate > toEndX) {
										toEndX = lastTouchMovePosition.x;
										toEndy = lastTouchMovePosition.y;
										xCoordinate = Input.mousePosition.x;
										yCoordinate = Input.mousePosition.y;
									}
									AppController.objectCount++;
									PaintIt (new Vector2 (xCoordinate, yCoordinate));
									float newY = yCoordinate;
									for (int newX = (int)xCoordinate + stepSize; newX <= (int)toEndX; newX += stepSize) {
										newY = m * newX + c1;
										PaintIt (new Vector2 (newX, newY));
									}
								} else {
									float xCoordinate = lastTouchMovePosition.x;
									float yCoordinate = lastTouchMovePosition.y;
									float toEndX = Input.mousePosition.x;
									float toEndy = Input.mousePosition.y;
									if (yCoordinate > toEndy) {
										toEndX = lastTouchMovePosition.x;
										toEndy = lastTouchMovePosition.y;
										xCoordinate = Input.mousePosition.x;
										yCoordinate = Input.mousePosition.y;
									}
									PaintIt (new Vector2 (xCoordinate, yCoordinate));
									float newX = xCoordinate;
									for (int newY = (int)yCoordinate + stepSize; newY <= (int)toEndy; newY += stepSize) {
										newX += (1 / m) * stepSize;
										PaintIt (new Vector2 (newX, newY));
									}
								}
							}
							// Updated only while the pointer is over the collider, so re-entering
							// after leaving draws a segment from the last point that was inside.
							lastTouchMovePosition = Input.mousePosition;
							maskedSpriteTexture.Apply ();
						} else {
							// First point of a stroke: stamp once and remember it as the start of
							// the next segment.
							started = true;
							lastTouchMovePosition = Input.mousePosition;
							PaintIt (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
						}
						detected = true;
						break;
					}
				}
			} else if(Utility.getTouched_Phase2D(0) == TouchPhase.Ended || Utility.getTouched_Phase2D(0) == TouchPhase.Canceled)
			{
				// Clearing started ends the stroke, so the next drag begins fresh instead of
				// joining the old end point.
				if(detected == true)
				{
					started = false;
					detected = false;
				}
			}
		}
		else
		{
			// With no touch at all, the next press is allowed to paint again.
			detected = false;
		}
	} 
	/// <summary>
	/// Stamps the brush centred on a screen point. The point is made relative to rectPositionMin,
	/// converted to texture pixels by AppController.getRWidth/getRHeight, and offset by half the
	/// brush size so the brush centre lands on it.
	/// </summary>
	void PaintIt(Vector2 touchPos)
	{
		switch (action)
		{
		case ACTION.APPEAR:
			// Copies original pixels into the mask inside the brush's bounding box, clipped to the
			// texture.
			Vector2 touchRectPosition = new Vector2(touchPos.x - rectPositionMin.x, touchPos.y - rectPositionMin.y);

			Vector2 paintToBePaintedMinPosition = new Vector2(AppController.getRWidth
				(touchRectPosition.x) - brushTexture.width /2, AppController.getRHeight(touchRectPosition.y) - brushTexture.height /2);
			Vector2 paintToBePaintedMaxPosition = new Vector2(AppController.getRWidth
				(touchRectPosition.x) + brushTexture.width /2, AppController.getRHeight(touchRectPosition.y) + brushTexture.height /2);
			int x = Mathf.RoundToInt(paintToBePaintedMinPosition.x);
			int y = Mathf.RoundToInt(paintToBePaintedMinPosition.y);
			int x1 = x+brushTexture.width;
			int y1 = y+brushTexture.height;
			// Clamp(x, 0, x) acts as max(x, 0), and the two clamps below act as min(x1, texture
			// size); startX/startY skip the brush columns and rows cut off at the left or bottom.
			// For example, a 32-pixel brush centred at texture x = 10 gives x = -6, xClamp = 0,
			// startX = 6, x1 = 26 and widthX = 26.
			int xClamp = Mathf.Clamp (x, 0, x);
			int yClamp = Mathf.Clamp (y, 0, y);
			int xClamp2 = Mathf.Clamp (x1, x1, originalSpriteTexture.width);
			int yClamp2 = Mathf.Clamp (y1, y1, originalSpriteTexture.height);
			int startX = xClamp - x;
			int startY = yClamp - y;
			int widthX = xClamp2 - xClamp;
			int heightY = yClamp2 - yClamp;
			// A stamp lying entirely off the texture has no area, so GetPixels is never called
			// with a zero or negative size.
			if (widthX <= 0 || heightY <= 0) break;
			Color [] paintPortion = originalSpriteTexture.GetPixels(xClamp,yClamp,widthX, heightY);
			Color [] mainPortion = maskedSpriteTexture.GetPixels(xClamp,yClamp,widthX, heightY);
			Color [] brushPortion = brushTexture.GetPixels (startX, startY, widthX, heightY);
			// Where the brush is fully transparent the mask keeps its current pixel; any other
			// brush alpha reveals the original pixel.
			for (int i = 0; i < paintPortion.Length; i++) {
				if (brushPortion [i].a == 0f) {
					paintPortion [i] = mainPortion[i];
				}
			}
			maskedSpriteTexture.SetPixels(xClamp,yClamp,widthX,heightY,paintPortion);
			break;
		// For each brush pixel with alpha exactly 1, sets the alpha of the mask pixel under it to
		// newAlphaVelue. Brush pixels with partial alpha are skipped, and targets must lie
		// strictly between 0 and the texture size.
		case ACTION.DISAPPEAR:
			touchRectPosition = new Vector2(touchPos.x - rectPositionMin.x, touchPos.y - rectPositionMin.y);
			for (int i = 0; i < brushTexture.width; i++)
			{
				for (int j = 0; j < brushTexture.height; j++)
				{
					Vector2 pixelToCompare = new Vector2(AppController.getRWidth(touchRectPosition.x) - brushTexture.width /2 + i, AppController.getRHeight(touchRectPosition.y) - brushTexture.height /2 + j);
					if (brushTexture.GetPixel(i,j).a == 1.0f && pixelToCompare.x < maskedSpriteTexture.width && pixelToCompare.x > 0 && pixelToCompare.y < maskedSpriteTexture.height && pixelToCompare.y > 0)
					{
						if(!isMaskColor)
						{
							colorPixel = maskedSpriteTexture.GetPixel(Mathf.CeilToInt(pixelToCompare.x), Mathf.CeilToInt(pixelToCompare.y));
						}
						else
						{
							colorPixel = maskColor;
						}
						// Pixels already at the target alpha are left alone, which skips redundant
						// SetPixel calls.
						if(colorPixel.a != newAlphaVelue)
						{
							colorPixel.a = newAlphaVelue;
							maskedSpriteTexture.SetPixel(Mathf.CeilToInt(pixelToCompare.x),Mathf.CeilToInt(pixelToCompare.y),colorPixel);
						}
					}
				}
			}
			// This branch uploads its own changes once per stamp, unlike APPEAR.
			maskedSpriteTexture.Apply();
			break;
		}
	}

	void EatIt(Vector2 touchPos) 
	{
		switch (action)
		{
		case ACTION.APPEAR:
			Vector2 touchRectPosition = new Vector2(touchPos.x - rectPositionMin.x, touchPos.y - rectPositionMin.y);
			for (int i = 0; i < brushTexture.width; i++)
			{
				for (int j = 0; j < brushTexture.height; j++)
				{
					Vector2 pixelToCompare = new Vector2(AppController.getRWidth(touchRectPosition.x) - brushTexture.width /2 + i, AppController.getRHeight(touchRectPosition.y) - brushTexture.height /2 + j);
					if (brushTextureColor [i, j].a == 1.0f && pixelToCompare.x < maskedSpriteTexture.width && pixelToCompare.x > 0.0f && pixelToCompare.y < maskedSpriteTexture.height && pixelToCompare.y > 0.0f) 
					{
						if(!isMaskColor)
						{
							colorPixel = originalSpriteTexture.GetPixel(Mathf.CeilToInt(pixelToCompare.x), Mathf.CeilToInt(pixelToCompare.y));
						maskCOlor = maskedSpriteTexture.GetPixel(Mathf.CeilToInt(pixelToCompare.x), Mathf.CeilToInt(pixelToCompare.y));
						}
						else
						{
							colorPixel = maskColor;
						}
						maskedSpriteTexture.SetPixel(Mathf.CeilToInt(pixelToCompare.x),Mathf.CeilToInt(pixelToCompare.y),colorPixel);
					}
				}
			}
			maskedSpriteTexture.Apply();
			break;
		case ACTION.DISAPPEAR:
			touchRectPosition = new Vector2(touchPos.x - rectPositionMin.x, touchPos.y - rectPositionMin.y);
			for (int i = 0; i < brushTexture.width; i++)
			{
				for (int j = 0; j < brushTexture.height; j++)
				{
					Vector2 pixelToCompare = new Vector2(AppController.getRWidth(touchRectPosition.x) - brushTexture.width /2 + i, AppController.getRHeight(touchRectPosition.y) - brushTexture.height /2 + j);
					if (brushTexture.GetPixel(i,j).a == 1.0f && pixelToCompare.x < maskedSpriteTexture.width && pixelToCompare.x > 0.0f && pixelToCompare.y < maskedSpriteTexture.height && pixelToCompare.y > 0.0f) 
					{
						if(!isMaskColor)
						{
							colorPixel = maskedSpriteTexture.GetPixel(Mathf.CeilToInt(pixelToCompare.x), Mathf.CeilToInt(pixelToCompare.y));
						}
						else
						{
							colorPixel = maskColor;
						}
						if(colorPixel.a != newAlphaVelue)
						{
							colorPixel.a = newAlphaVelue;
							maskedSpriteTexture.SetPixel(Mathf.CeilToInt(pixelToCompare.x),Mathf.CeilToInt(pixelToCompare.y),colorPixel);
						}
					}
				}
			}
			maskedSpriteTexture.Apply();
			break;
		}
	}
}
