/*
 * Paints this object's own sprite with brushTexture by editing an RGBA32 copy of its texture, in
 * the same way as the sponge variant, and fills the gap between drag samples. Awake caches the
 * brush into a 2D array, reads the source textures before CreateDummySprite swaps the sprite, and
 * records the sprite's lower-left screen corner. In DRAG mode, each move joins the previous and
 * current mouse positions with a stepped line of PaintIt calls. PaintIt's APPEAR path copies whole
 * blocks of either the original art or a selected palette colour, clipped to the texture and to
 * the shape of the sprite's alpha. changeTexture re-reads the source textures from whatever sprite
 * the renderer holds when it is called.
 */
using UnityEngine;

public class AppearDisappearSpirite_Line_Box : MonoBehaviour {
	public Texture2D brushTexture;
	public GameObject activator;
	public WORK_ON workOn;

	public enum WORK_ON { CLICK, DRAG }

	public enum ACTION { APPEAR, DISAPPEAR };
	public ACTION action = ACTION.DISAPPEAR;

	Sprite originalSprite;
	public Texture2D originalSpriteTexture;
	Texture2D maskedSpriteTexture;
	Color colorPixel;
	Color maskCOlor;
	Vector2 rectPositionMin;
	Vector2 touchPos;

	Color spritecolor;
	Color color = new Color(0, 0, 0, 0);
	float newAlphaVelue;

	public GameObject nug;
	Texture2D nugTexture;
	public int stepSize = 1;

	public bool isColor;
	public Color[] colorValue;
	Vector3 lastTouchMovePosition;
	bool started = false;

	Color[] brushTextureColor1D;
	Color[,] brushTextureColor;
	Color maskColor;
	bool isMaskColor;

	bool detected = false;

	/// <summary>
	/// Both textures must be read here, before CreateDummySprite. Afterwards the renderer holds the
	/// copy, and reading it would yield the copy itself. This also overwrites any inspector value
	/// of originalSpriteTexture.
	/// </summary>
	void Awake () {
		originalSpriteTexture = GetComponent<SpriteRenderer>().sprite.texture;
		nugTexture = GetComponent<SpriteRenderer>().sprite.texture;
		
		// GetPixels returns rows bottom-up, row-major, so (x, y) sits at y*width + x. For example,
		// with width 4, pixel (1, 2) is at index 9.
		brushTextureColor1D = brushTexture.GetPixels ();
		brushTextureColor = new Color[brushTexture.width, brushTexture.height];
		for (int y = 0; y < brushTexture.height; y++) {
			for (int x = 0; x < brushTexture.width; x++) {
				brushTextureColor[x, y] = brushTextureColor1D[y * brushTexture.width + x];
			}
		}

		CreateDummySprite ();

		Vector3 screenPos = Camera.main.WorldToScreenPoint (transform.position);
		Vector2 rectPosition = new Vector2 (screenPos.x, screenPos.y);

		rectPositionMin = new Vector2 (rectPosition.x - AppController.getMWidth(maskedSpriteTexture.width) /2, rectPosition.y - AppController.getMHeight(maskedSpriteTexture.height) /2);

		switch (action) {
		case ACTION.APPEAR:
			newAlphaVelue = 1;
			break;

		case ACTION.DISAPPEAR :
			newAlphaVelue = 0;
			break;
		}
	}

	/// <summary>
	/// This can be called again to rebuild the copy from the renderer's current sprite. The size
	/// comes from originalSpriteTexture, but the pixels come from the sprite's own texture.
	/// </summary>
	public void CreateDummySprite () {
		originalSprite = GetComponent<SpriteRenderer>().sprite;

		int textureWidth = originalSpriteTexture.width;
		int textureHeight = originalSpriteTexture.height;
		maskedSpriteTexture = new Texture2D (textureWidth, textureHeight, TextureFormat.RGBA32, false);

		Color[] pixels = originalSprite.texture.GetPixels
			(0, 
			 0, 
			 textureWidth, 
			 textureHeight);

		// With APPEAR, the copy keeps the colours but starts fully transparent.
		if (action == ACTION.APPEAR) {
			for (int pixelCount = 0; pixelCount < pixels.Length; pixelCount++) {
				pixels[pixelCount].a = 0;
			}
		}
		
		maskedSpriteTexture.SetPixels (pixels);
		maskedSpriteTexture.Apply ();

		GetComponent<SpriteRenderer>().sprite = Sprite.Create (maskedSpriteTexture, originalSprite.rect, new Vector2 (0.5F, 0.5F));
	}

	void Update () {
		if(Utility.isTouched ()){
			touchPos = Utility.getPositionVector2();
			if (Utility.getTouched_Phase2D(0) == TouchPhase.Began && workOn == WORK_ON.CLICK && !detected) {
				Collider2D[] sharpBoardTouch = Physics2D.OverlapPointAll(touchPos);

				for(int i =0 ; i < sharpBoardTouch.Length ; i++)
				{	
					// Here the touch must hit this object's own collider, not a separate tool.
					if(sharpBoardTouch[i] == GetComponent<Collider2D>())
					{
						Debug.Log("I found you" + transform.name);
						
						PaintIt (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
						
						detected = true;
						break;
					}
				}
			} else if (Utility.getTouched_Phase2D(0) == TouchPhase.Moved && workOn == WORK_ON.DRAG) {
				Collider2D[] sharpBoardTouch = Physics2D.OverlapPointAll(touchPos);
				
				for(int i =0 ; i < sharpBoardTouch.Length ; i++)
				{	
					// Dragging paints only while AppController.isReadyToPaint is true.
					if(sharpBoardTouch[i] == GetComponent<Collider2D>() && AppController.isReadyToPaint)
					{
						// The first Moved hit paints a single point and stores it. Later hits draw
						// a line from the stored point to the current one.
						if (started) {
							
							// Float division by zero does not throw; it yields infinity or NaN.
							// The slopW == 0 test below therefore handles vertical moves,
							// including no movement, before slop is used.
							float slopH = Input.mousePosition.y - lastTouchMovePosition.y;
							float slopW = Input.mousePosition.x - lastTouchMovePosition.x;
							
							float slop = slopH / slopW;
							float yIntercept = Input.mousePosition.y - slop * Input.mousePosition.x;
							
							// For a vertical move, the endpoints are ordered by y and the line is
							// painted every stepSize pixels upward along a fixed x. When the two
							// positions are equal, only the start point is painted.
							if(slopW == 0){
								
								float xv = lastTouchMovePosition.x;
								float yv = lastTouchMovePosition.y;
								
								float max_xv = Input.mousePosition.x;
								float max_yv = Input.mousePosition.y;
								
								if(yv > max_yv){
									max_xv = lastTouchMovePosition.x;
									max_yv = lastTouchMovePosition.y;
									
									xv = Input.mousePosition.x;
									yv = Input.mousePosition.y;
								}
								
								
								PaintIt (new Vector2 (xv, yv));
								
								float newX = xv;
								
								for(int step = (int)yv + stepSize ; step <= (int)max_yv ; step += stepSize){
									PaintIt (new Vector2( newX , step));
								}
								
							}else if(slop > -1 && slop < 1){

								float xv = lastTouchMovePosition.x;
								float yv = lastTouchMovePosition.y;
								
								float max_xv = Input.mousePosition.x;
								float max_yv = Input.mousePosition.y;

								if(xv > max_xv){
									max_xv = lastTouchMovePosition.x;
									max_yv = lastTouchMovePosition.y;
									
									xv = Input.mousePosition.x;
									yv = Input.mousePosition.y;
								}

								PaintIt (new Vector2 (xv, yv));

								float newY = yv;
								
								for(int step = (int)xv + stepSize ; step <= (int)max_xv ; step += stepSize){
									
									newY = slop * step + yIntercept;
									
									PaintIt (new Vector2( step , newY));
								}

							}else{
								
								float xv = lastTouchMovePosition.x;
								float yv = lastTouchMovePosition.y;
								
								float max_xv = Input.mousePosition.x;
								float max_yv = Input.mousePosition.y;

								if(yv > max_yv){
									
									max_xv = lastTouchMovePosition.x;
									max_yv = lastTouchMovePosition.y;
									
									xv = Input.mousePosition.x;
									yv = Input.mousePosition.y;
								}

								PaintIt (new Vector2 (xv, yv));

								float newX = xv;
														
								// The (int) casts truncate, so the last step may stop short of the
								// exact endpoint.
								for(int step = (int)yv + stepSize ; step <= (int)max_yv ; step += stepSize){
									
									newX += (1/slop) * stepSize;
									
									PaintIt (new Vector2( newX , step));
								}

							}

							// The stored point becomes the start of the next segment.
							lastTouchMovePosition = Input.mousePosition;
							maskedSpriteTexture.Apply ();
						} else {
							started = true;
							lastTouchMovePosition = Input.mousePosition;
							
							PaintIt (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
						}
						
						detected = true;
						break;
						
					}
				}
			} else if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended || Utility.getTouched_Phase2D(0) == TouchPhase.Canceled) {
				// Clearing started makes the next drag begin with a single point instead of
				// joining it to the previous stroke.
				if (detected) {
					started = false;
					detected = false;
				}
			}
		} else {
			detected = false;
		}
	}

	/// <summary>
	/// Both branches convert the screen position into texture pixels using the corner from Awake
	/// and AppController's scaling.
	/// </summary>
	void PaintIt (Vector2 touchPos) {
		switch (action) {
		case ACTION.APPEAR:
			Debug.Log("rectPositionMin " + rectPositionMin);
			Vector2 newTouchPos = new Vector2 (touchPos.x - rectPositionMin.x, touchPos.y - rectPositionMin.y);
			Vector2 rectMin = new Vector2 (AppController.getRWidth(newTouchPos.x) - brushTexture.width / 2, AppController.getRHeight(newTouchPos.y) - brushTexture.height / 2);
			Vector2 rectMax = new Vector2 (AppController.getRWidth(newTouchPos.x) + brushTexture.width / 2, AppController.getRHeight(newTouchPos.y) + brushTexture.height / 2);
			
			int startX = Mathf.RoundToInt (rectMin.x);
			int startY = Mathf.RoundToInt (rectMin.y);
			int sizeX = startX + brushTexture.width;
			int sizeY = startY + brushTexture.height;
			
			// These clamps act as max(start, 0) and min(end, texture size). For example, a 32-wide
			// brush at startX = -5 becomes x 0 to 27 and reads the brush from column 5. At startX
			// = 490 on a 500-wide texture, it keeps width 10.
			int finalStartX = Mathf.Clamp (startX, 0, startX);
			int finalStartY = Mathf.Clamp (startY, 0, startY);
			int finalSizeX = Mathf.Clamp (sizeX, sizeX, originalSpriteTexture.width);
			int finalSizeY = Mathf.Clamp (sizeY, sizeY, originalSpriteTexture.height);
			int brushStartX = finalStartX - startX;
			int brushStartY = finalStartY - startY;
			int finalWidth = finalSizeX - finalStartX;
			int finalHeight = finalSizeY - finalStartY;
			// A brush lying entirely outside the texture paints nothing.
			if (finalWidth <= 0 || finalHeight <= 0) break;
			
			Color[] originalColor = new Color[finalWidth * finalHeight];
			// The paint is either the original art under the brush or, when isColor is set, the
			// palette entry chosen by AppController.paintColorSelected.
			if (!isColor) {
				originalColor = originalSpriteTexture.GetPixels (finalStartX, finalStartY, finalWidth, finalHeight);
			} else {
				for (int i = 0; i < originalColor.Length; i++) {
					originalColor [i] = colorValue [AppController.paintColorSelected];
				}
			}
			// The three blocks share the same size and row order, so index i refers to the same
			// pixel in each.
			Color[] maskColors = maskedSpriteTexture.GetPixels (finalStartX, finalStartY, finalWidth, finalHeight);
			Color[] brushColor = brushTexture.GetPixels (brushStartX, brushStartY, finalWidth, finalHeight);
			Color[] nugColor = nugTexture.GetPixels (finalStartX, finalStartY, finalWidth, finalHeight);
			for (int i = 0; i < originalColor.Length; i++) {
				// Where the brush is fully transparent, the copy's current colour is kept. Any
				// other brush alpha writes the paint.
				if (brushColor[i].a == 0) {
					originalColor[i] = maskColors[i];
				}
				// Where the source texture is transparent, the result stays transparent, so paint
				// never spills outside the sprite's shape.
				if (nugColor[i].a == 0) {
					originalColor[i].a = 0;
				}
			}
			maskedSpriteTexture.SetPixels (finalStartX, finalStartY, finalWidth, finalHeight, originalColor);
			maskedSpriteTexture.Apply ();
			break;
			
		case ACTION.DISAPPEAR :
			newTouchPos = new Vector2 (touchPos.x - rectPositionMin.x, touchPos.y - rectPositionMin.y);
			// This is the same alpha-only erase as the sponge variant, without counting pixels.
			for (int x = 0; x < brushTexture.width; x++) {
				for (int y = 0; y < brushTexture.height; y++) {
					Vector2 pointAfterPaint = new Vector2 (AppController.getRWidth(newTouchPos.x) - brushTexture.width / 2 + x, AppController.getRHeight(newTouchPos.y) - brushTexture.height / 2 + y);
					if (brushTexture.GetPixel (x, y).a == 1 && 
					    pointAfterPaint.x < maskedSpriteTexture.width && pointAfterPaint.x > 0 && 
					    pointAfterPaint.y < maskedSpriteTexture.height && pointAfterPaint.y > 0) {
						if (!isMaskColor) {
							colorPixel = maskedSpriteTexture.GetPixel (Mathf.CeilToInt (pointAfterPaint.x), Mathf.CeilToInt (pointAfterPaint.y));
						} else {
							colorPixel = maskColor;
						}
						if (colorPixel.a != newAlphaVelue) {
							colorPixel.a = newAlphaVelue;
							maskedSpriteTexture.SetPixel (Mathf.CeilToInt (pointAfterPaint.x), Mathf.CeilToInt (pointAfterPaint.y), colorPixel);
						}
					}
				}
			}
			maskedSpriteTexture.Apply ();
			break;
		}
	}

	/// <summary>
	/// This matches PaintIt's per-pixel variant but reads brush alpha from the cached array. Its
	/// APPEAR branch writes without comparing to the current pixel.
	/// </summary>
	void EatIt (Vector2 touchPos) {
		switch (action) {
		case ACTION.APPEAR:
			Vector2 newTouchPos = new Vector2 (touchPos.x - rectPositionMin.x, touchPos.y - rectPositionMin.y);
			for (int x = 0; x < brushTexture.width; x++) {
				for (int y = 0; y < brushTexture.height; y++) {
					Vector2 pointAfterPaint = new Vector2 (AppController.getRWidth(newTouchPos.x) - brushTexture.width / 2 + x, AppController.getRHeight(newTouchPos.y) - brushTexture.height / 2 + y);
					if (brushTextureColor[x, y].a == 1 && 
					    pointAfterPaint.x < maskedSpriteTexture.width && pointAfterPaint.x > 0 && 
					    pointAfterPaint.y < maskedSpriteTexture.height && pointAfterPaint.y > 0) {
						if (!isMaskColor) {
							colorPixel = originalSpriteTexture.GetPixel (Mathf.CeilToInt (pointAfterPaint.x), Mathf.CeilToInt (pointAfterPaint.y));
							maskCOlor = maskedSpriteTexture.GetPixel (Mathf.CeilToInt (pointAfterPaint.x), Mathf.CeilToInt (pointAfterPaint.y));
						} else {
							colorPixel = maskColor;
						}
				
						maskedSpriteTexture.SetPixel (Mathf.CeilToInt (pointAfterPaint.x), Mathf.CeilToInt (pointAfterPaint.y), colorPixel);
					}
				}
			}
			maskedSpriteTexture.Apply ();
			break;
			
		case ACTION.DISAPPEAR :
			newTouchPos = new Vector2 (touchPos.x - rectPositionMin.x, touchPos.y - rectPositionMin.y);
			for (int x = 0; x < brushTexture.width; x++) {
				for (int y = 0; y < brushTexture.height; y++) {
					Vector2 pointAfterPaint = new Vector2 (AppController.getRWidth(newTouchPos.x) - brushTexture.width / 2 + x, AppController.getRHeight(newTouchPos.y) - brushTexture.height / 2 + y);
					if (brushTexture.GetPixel (x, y).a == 1 && 
					    pointAfterPaint.x < maskedSpriteTexture.width && pointAfterPaint.x > 0 && 
					    pointAfterPaint.y < maskedSpriteTexture.height && pointAfterPaint.y > 0) {
						if (!isMaskColor) {
							colorPixel = maskedSpriteTexture.GetPixel (Mathf.CeilToInt (pointAfterPaint.x), Mathf.CeilToInt (pointAfterPaint.y));
						} else {
							colorPixel = maskColor;
						}
						if (colorPixel.a != newAlphaVelue) {
							colorPixel.a = newAlphaVelue;
							maskedSpriteTexture.SetPixel (Mathf.CeilToInt (pointAfterPaint.x), Mathf.CeilToInt (pointAfterPaint.y), colorPixel);
						}
					}
				}
			}
			maskedSpriteTexture.Apply ();
			break;
		}
	}

	/// <summary>
	/// After CreateDummySprite, the renderer's texture is the editable copy unless another sprite
	/// has been assigned since.
	/// </summary>
	public void changeTexture(){

		nugTexture = GetComponent<SpriteRenderer> ().sprite.texture;
		Debug.Log (nugTexture.name);
		originalSpriteTexture = GetComponent<SpriteRenderer>().sprite.texture;

	}
}
