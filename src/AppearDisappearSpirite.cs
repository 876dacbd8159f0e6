/*
 * Copies the attached sprite's texture into an editable RGBA32 texture, shows that copy instead,
 * and then reveals or erases pixels of the copy wherever a touch lands, using the opaque pixels of
 * dummyTexture as a stamp. Awake builds the copy and records the sprite's lower-left screen
 * corner, which EatIt needs to map screen pixels into texture pixels. Update reads the first touch
 * through Utility: in CLICK mode one press over the spounge collider stamps once, and in DRAG mode
 * every move over it stamps again. The detected flag limits CLICK mode to one stamp per press and
 * is cleared on release or when no touch is present.
 */
using UnityEngine;

public class AppearDisappearSpirite : MonoBehaviour {
	public Texture2D dummyTexture;
	public WORK_ON workOn;
	
	public enum WORK_ON { CLICK, DRAG }
	
	public enum ACTION { APPEAR, DISAPPEAR };
	public ACTION action = ACTION.DISAPPEAR;
	
	public GameObject spounge;
	
	Sprite originalSprite;
	Texture2D originalSpriteTexture;
	Texture2D maskedSpriteTexture;
	Color colorPixel;
	Color maskCOlor;
	Vector2 rectPositionMin;
	Vector2 touchPos;
	
	int pixelCount = 0;
	
	Color spritecolor;
	Color color = new Color(0, 0, 0, 0);
	float newAlphaVelue;
	Color maskColor;
	bool isMaskColor;
	
	bool detected = false;
	
	/// <summary>
	/// CreateDummySprite must run before the corner is computed, because the corner uses the copy's
	/// size. Camera.main must exist. The corner is the sprite's screen centre minus half the
	/// texture size as scaled by AppController; for example, a centre x of 400 and a scaled width
	/// of 200 give a min x of 300.
	/// </summary>
	void Awake () {
		pixelCount = 0;
		CreateDummySprite ();
		
		Vector3 screenPos = Camera.main.WorldToScreenPoint (transform.position);
		Vector2 rectPosition = new Vector2 (screenPos.x, screenPos.y);
		
		rectPositionMin = new Vector2 (rectPosition.x - AppController.getMWidth(maskedSpriteTexture.width) /2, rectPosition.y - AppController.getMHeight(maskedSpriteTexture.height) /2);
		
		// Only the DISAPPEAR branch of EatIt reads this alpha. For APPEAR it is 1 and for
		// DISAPPEAR it is 0.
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
	/// Reading pixels requires the source texture to be CPU-readable. The copy always spans the
	/// whole texture, while the new sprite keeps the original sprite's rect and uses a centred
	/// pivot.
	/// </summary>
	void CreateDummySprite () {
		originalSprite = GetComponent<SpriteRenderer>().sprite;
		originalSpriteTexture = originalSprite.texture;
		
		int textureWidth = originalSpriteTexture.width;
		int textureHeight = originalSpriteTexture.height;
		maskedSpriteTexture = new Texture2D (textureWidth, textureHeight, TextureFormat.RGBA32, false);
		
		Color[] pixels = originalSprite.texture.GetPixels
			(0, 
			 0, 
			 textureWidth, 
			 textureHeight);
		
		// With APPEAR, the copy keeps the colours but starts fully transparent, so the sprite is
		// invisible until stamped.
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
			// Only touch 0's phase is checked. The press must also begin while detected is false.
			if (Utility.getTouched_Phase2D(0) == TouchPhase.Began && workOn == WORK_ON.CLICK && !detected) {
				
				Collider2D[] sharpBoardTouch = Physics2D.OverlapPointAll(touchPos);
				
				for(int i =0 ; i < sharpBoardTouch.Length ; i++)
				{	
				    if(sharpBoardTouch[i] == spounge.GetComponent<Collider2D>())
					{
						// A stamp needs the sprite's and the sponge's collider bounds to overlap.
						// detected is set even when they do not, so the press is still used up.
						if(GetComponent<Collider2D>().bounds.Intersects(spounge.GetComponent<Collider2D>().bounds)){
							
							// EatIt gets the screen-pixel mouse position rather than touchPos.
							EatIt (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
						} 
						
						detected = true;
						break;
						
					}
										
				}

			} else if (Utility.getTouched_Phase2D(0) == TouchPhase.Moved && workOn == WORK_ON.DRAG) {

				// DRAG mode does not check detected, so each Moved frame over the sponge stamps
				// again.
				Collider2D[] sharpBoardTouch = Physics2D.OverlapPointAll(touchPos);
				
				for(int i =0 ; i < sharpBoardTouch.Length ; i++)
				{	
					if(sharpBoardTouch[i] == spounge.GetComponent<Collider2D>())
					{
						EatIt (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
						
						detected = true;
						break;
						
					}
				}
			} else if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended || Utility.getTouched_Phase2D(0) == TouchPhase.Canceled) {
				if (detected) {
					detected = false;
				}
			}
		} else {
			detected = false;
		}
	}
	
	/// <summary>
	/// For each brush pixel (x, y), the target is the scaled touch point minus half the brush plus
	/// (x, y). For example, with a 32x32 brush and a scaled point of (100, 50), brush pixel (0, 0)
	/// lands on (84, 34). Only brush pixels with alpha exactly 1 are used, and only targets
	/// strictly inside the texture, which excludes row 0 and column 0. Targets are rounded up with
	/// CeilToInt.
	/// </summary>
	void EatIt (Vector2 touchPos) {
		switch (action) {
		case ACTION.APPEAR:
			// Both actions convert the screen position into coordinates relative to the sprite's
			// corner.
			Vector2 newTouchPos = new Vector2 (touchPos.x - rectPositionMin.x, touchPos.y - rectPositionMin.y);
			for (int x = 0; x < dummyTexture.width; x++) {
				for (int y = 0; y < dummyTexture.height; y++) {
					Vector2 pointAfterPaint = new Vector2 (AppController.getRWidth(newTouchPos.x) - dummyTexture.width / 2 + x, AppController.getRHeight(newTouchPos.y) - dummyTexture.height / 2 + y);
					if (dummyTexture.GetPixel (x, y).a == 1 && 
					    pointAfterPaint.x < maskedSpriteTexture.width && pointAfterPaint.x > 0 && 
					    pointAfterPaint.y < maskedSpriteTexture.height && pointAfterPaint.y > 0) {
						// When isMaskColor is false, the colour comes from the original texture
						// and is compared with the copy's current pixel. Otherwise maskColor is
						// used.
						if (!isMaskColor) {
							colorPixel = originalSpriteTexture.GetPixel (Mathf.CeilToInt (pointAfterPaint.x), Mathf.CeilToInt (pointAfterPaint.y));
							maskCOlor = maskedSpriteTexture.GetPixel (Mathf.CeilToInt (pointAfterPaint.x), Mathf.CeilToInt (pointAfterPaint.y));
						} else {
							colorPixel = maskColor;
						}
						// A pixel is written only if the original is not transparent and the copy
						// differs from it. pixelCount counts each such write.
						if (colorPixel.a != 0 && maskCOlor != colorPixel) {
							pixelCount++;
							
							maskedSpriteTexture.SetPixel (Mathf.CeilToInt (pointAfterPaint.x), Mathf.CeilToInt (pointAfterPaint.y), colorPixel);
						}
					}
				}
			}
			// Apply uploads every SetPixel change to the GPU at once, after the loop.
			maskedSpriteTexture.Apply ();
			break;
			
		case ACTION.DISAPPEAR :
			newTouchPos = new Vector2 (touchPos.x - rectPositionMin.x, touchPos.y - rectPositionMin.y);
			for (int x = 0; x < dummyTexture.width; x++) {
				for (int y = 0; y < dummyTexture.height; y++) {
					Vector2 pointAfterPaint = new Vector2 (AppController.getRWidth(newTouchPos.x) - dummyTexture.width / 2 + x, AppController.getRHeight(newTouchPos.y) - dummyTexture.height / 2 + y);
					if (dummyTexture.GetPixel (x, y).a == 1 && 
					    pointAfterPaint.x < maskedSpriteTexture.width && pointAfterPaint.x > 0 && 
					    pointAfterPaint.y < maskedSpriteTexture.height && pointAfterPaint.y > 0) {
						if (!isMaskColor) {
							colorPixel = maskedSpriteTexture.GetPixel (Mathf.CeilToInt (pointAfterPaint.x), Mathf.CeilToInt (pointAfterPaint.y));
						} else {
							colorPixel = maskColor;
						}
						// Only the alpha changes and the RGB is kept. Pixels already at the target
						// alpha are skipped and not counted.
						if (colorPixel.a != newAlphaVelue) {
							pixelCount++;
							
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
}
