/*
 * Paints or erases a sprite by editing a runtime copy of its texture. awake caches the brush
 * pixels and builds maskedSpriteTexture from the sprite. In APPEAR mode without removingchk that
 * copy starts fully transparent. awake also swaps the copy onto the SpriteRenderer and records the
 * sprite's lower-left screen corner. Update hit-tests the pointer against this collider: CLICK
 * mode stamps once per press, and DRAG mode stamps along the segment from the previous pointer
 * position to the current one. PaintIt converts each screen point to texture pixels and writes
 * brush-shaped pixels clipped by the boundary sprite. AppController's isReadyToPaint, isRemover
 * and paintColorSelected are shared with the colour buttons.
 */
using UnityEngine;

public class newColoringRJ : MonoBehaviour {
	public Texture2D brushTexture;
	/// <summary>
	/// Holds the sprite found in CreateDummySprite. Its rect sizes every sprite rebuilt from
	/// maskedSpriteTexture.
	/// </summary>
	Sprite originalSprite;
	/// <summary>
	/// Supplies the source pixels for revealing and the size limits. awake and changeTexture
	/// overwrite it from tempSprite.
	/// </summary>
	public Texture2D originalSpriteTexture;
	/// <summary>
	/// The editable RGBA32 copy that the renderer shows. Strokes write here and become visible only
	/// after Apply.
	/// </summary>
	Texture2D maskedSpriteTexture;
	
	Color colorPixel;//for disappear action
	Color maskCOlor;
	/// <summary>
	/// The sprite's lower-left corner in screen pixels, computed once in awake. Touch points are
	/// measured from it, so it assumes the sprite and camera stay where they were then.
	/// </summary>
	Vector2 rectPositionMin;
	Vector2 touchPos;
	Color spritecolor;
	float newAlphaVelue;
	/// <summary>
	/// When set, awake turns on eraser mode instead of selecting colour 0, and the APPEAR copy
	/// keeps the sprite's original alpha.
	/// </summary>
	public bool removingchk;
	/// <summary>
	/// Boundary texture. Wherever its alpha is 0, PaintIt makes painted pixels transparent. It is
	/// read with the same pixel rectangle as the sprite texture, so it must be at least that large.
	/// </summary>
	Texture2D nugTexture;
	public GameObject boundary;
	/// <summary>
	/// When true, PaintIt writes flat colours from colorValue instead of the original pixels.
	/// </summary>
	public bool isColor;
	/// <summary>
	/// Indexed by AppController.paintColorSelected, so it needs an entry for every colour number
	/// the buttons can select.
	/// </summary>
	public Color[] colorValue;
	public Sprite tempSprite;
	
	/// <summary>
	/// Screen position of the previous stamp in a drag. It is the start of the segment painted on
	/// the next Moved frame.
	/// </summary>
	Vector3 lastTouchMovePosition;
	/// <summary>
	/// False until the first Moved frame of a stroke that hits this collider. Reset when the touch
	/// ends.
	/// </summary>
	bool started;
	public ACTION action = ACTION.DISAPPEAR;
	public WORK_ON workOn;
	/// <summary>
	/// Pixel spacing between stamps along a dragged segment. Larger values space the stamps further
	/// apart.
	/// </summary>
	public int stepSize = 1;
	Color color = new Color(0,0,0,0);
	
	private Color[] brushTextureColor1D;
	/// <summary>
	/// The brush pixels as [x, y], filled in awake and read by EatIt.
	/// </summary>
	private Color[,] brushTextureColor;
	private Color maskColor;
	private bool isMaskColor;
	public GameObject activator;
	/// <summary>
	/// In CLICK mode this blocks further stamps until the touch ends or no touch is present.
	/// </summary>
	bool detected;
	
	public enum WORK_ON {
		CLICK, DRAG
	}
	
	public enum ACTION {
		APPEAR, DISAPPEAR
	}
	void Awake ()
	{
		// Captures the sprite before awake replaces it with the masked copy.
		tempSprite = GetComponent<SpriteRenderer>().sprite;
		awake();
	}
	
	/// <summary>
	/// CreateDummySprite copies from whatever sprite the renderer shows at the time. Calling this
	/// again therefore starts from the current painted state.
	/// </summary>
	public void awake ()
	{
		originalSpriteTexture = tempSprite.texture;
		if(removingchk){
			AppController.isRemover = true;
		}
		else
		{
			AppController.isReadyToPaint = true;
			AppController.paintColorSelected = 0;
		}
		nugTexture = boundary.GetComponent<SpriteRenderer>().sprite.texture;
		brushTextureColor1D = brushTexture.GetPixels();
		brushTextureColor = new Color[brushTexture.width,brushTexture.height];
		// GetPixels returns rows from bottom to top, so index j*width+i is column i of row j. For
		// a 4-wide brush, (1,2) comes from index 9.
		for(int j = 0; j < brushTexture.height;j++){
			for(int i =0;i < brushTexture.width;i++){
				brushTextureColor[i,j] = brushTextureColor1D[j*brushTexture.width+i];
			}
		}
		
		CreateDummySprite ();
		Vector3 spritePos = Camera.main.WorldToScreenPoint (transform.position);
		Vector2 spriteUIPos = new Vector2 (spritePos.x, spritePos.y);
		// The screen centre minus half the texture size, scaled by getMWidth and getMHeight. This
		// matches the centred pivot used for the created sprite.
		rectPositionMin = new Vector2 (spriteUIPos.x - AppController.getMWidth(maskedSpriteTexture.width) / 2, spriteUIPos.y - AppController.getMHeight(maskedSpriteTexture.height) / 2);
		
		switch (action) {
		case ACTION.APPEAR:
			newAlphaVelue = 1.0f;
			break;
		case ACTION.DISAPPEAR:
			newAlphaVelue = 0f;
			break;
		}
	}
	
	public void CreateDummySprite ()
	{
		// The renderer's sprite texture is read with GetPixels, which needs a readable texture at
		// least as large as originalSpriteTexture.
		originalSprite = GetComponent<SpriteRenderer> ().sprite;
		int spriteWidth = originalSpriteTexture.width;
		int spriteHeight = originalSpriteTexture.height;
		maskedSpriteTexture = new Texture2D (spriteWidth, spriteHeight, TextureFormat.RGBA32, false);
		Color[] colorsArray = originalSprite.texture.GetPixels (0, 0, spriteWidth, spriteHeight);
		// In APPEAR mode without removingchk, every alpha is zeroed so the sprite starts invisible
		// and is revealed by painting.
		if (action == ACTION.APPEAR) {
			if(!removingchk){
				for (int i = 0; i < colorsArray.Length; i++) {				
					colorsArray [i].a = 0f;
				}
			}
		}
		maskedSpriteTexture.SetPixels (colorsArray);
		maskedSpriteTexture.Apply ();
		// Pivot (0.5, 0.5) and 100 pixels per unit, over the same rect as the old sprite.
		GetComponent<SpriteRenderer>().sprite = Sprite.Create (maskedSpriteTexture, originalSprite.rect, new Vector2 (0.5f, 0.5f), 100);
	}
	
	void Update ()
	{
		
		if (Utility.isTouched()) {
			touchPos = Utility.getPositionVector2();
			// touchPos, a world point, drives the physics hit test. PaintIt receives
			// Input.mousePosition in screen pixels to match rectPositionMin.
			if(Utility.getTouched_Phase2D(0) == TouchPhase.Began&&workOn == WORK_ON.CLICK&&!detected){
				Collider2D[] targets = Physics2D.OverlapPointAll(touchPos);
				for (int i =0; i < targets.Length; i++){
					if(targets[i] == GetComponent<Collider2D>() ){
						Debug.Log("I found you"+transform.name);
						PaintIt(new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
						// PaintIt's APPEAR branch only calls SetPixels, so this Apply uploads the
						// stamp.
						maskedSpriteTexture.Apply();
						detected = true;
						break;
					}
				}
			}else if(Utility.getTouched_Phase2D(0) == TouchPhase.Moved&&workOn == WORK_ON.DRAG){
				Collider2D[] targets = Physics2D.OverlapPointAll(touchPos);
				for (int i =0; i < targets.Length; i++){
					// && binds tighter than ||, so this reads (hit && isReadyToPaint) || (hit &&
					// isRemover).
					if(targets[i] == GetComponent<Collider2D>()&&AppController.isReadyToPaint||targets[i] == GetComponent<Collider2D>()&&AppController.isRemover){
						if (started) {
							// These are the slope and intercept of the line through the previous
							// and current pointer. If the x values are equal the division gives an
							// infinite or NaN slope, and the vertical branch below takes that case
							// before lineM is used.
							float lineM =(Input.mousePosition.y - lastTouchMovePosition.y)/(Input.mousePosition.x - lastTouchMovePosition.x); 
							float yIntercept=Input.mousePosition.y - lineM*Input.mousePosition.x;
							// Vertical segment: stamps every stepSize pixels from the lower y to
							// the higher y at a fixed x.
							if(Input.mousePosition.x - lastTouchMovePosition.x == 0f){
								float minX=lastTouchMovePosition.x;
								float minY=lastTouchMovePosition.y;
								float maxX=Input.mousePosition.x;
								float maxY=Input.mousePosition.y;
								if(minY > maxY){
									maxX = lastTouchMovePosition.x;
									maxY = lastTouchMovePosition.y;
									minX = Input.mousePosition.x;
									minY = Input.mousePosition.y;
								}
								PaintIt (new Vector2 (minX, minY));
								float newX=minX;
								for (int step = (int)minY+stepSize; step <= (int)(maxY); step+=stepSize) {
									PaintIt (new Vector2 (newX,step));
								}
							}else if(lineM >-1&&lineM<1){
								float minX=lastTouchMovePosition.x;
								float minY=lastTouchMovePosition.y;
								float maxX=Input.mousePosition.x;
								float maxY=Input.mousePosition.y;
								// Swapping the endpoints makes the loop always run upward.
								if(minX > maxX){
									maxX = lastTouchMovePosition.x;
									maxY = lastTouchMovePosition.y;
									minX = Input.mousePosition.x;
									minY = Input.mousePosition.y;
								}
								PaintIt (new Vector2 (minX, minY));
								float newY=minY;
								for (int step = (int)minX + stepSize; step <= (int)(maxX); step+=stepSize) {
									newY = lineM*step+yIntercept;
									PaintIt (new Vector2 (step,newY));
								}
							}else{
								float minX=lastTouchMovePosition.x;
								float minY=lastTouchMovePosition.y;
								float maxX=Input.mousePosition.x;
								float maxY=Input.mousePosition.y;
								if(minY > maxY){
									maxX = lastTouchMovePosition.x;
									maxY = lastTouchMovePosition.y;
									minX = Input.mousePosition.x;
									minY = Input.mousePosition.y;
								}
								PaintIt (new Vector2 (minX, minY));
								float newX=minX;
								for (int step = (int)minY+stepSize; step <= (int)(maxY); step+=stepSize) {
									newX += (1/lineM)*stepSize;
									PaintIt (new Vector2 (newX,step));
								}
							}
							// Updated only while the pointer is over this collider. After leaving
							// and re-entering, the next segment bridges the gap from the last hit.
							lastTouchMovePosition = Input.mousePosition;
							maskedSpriteTexture.Apply();
							// One Apply uploads all stamps of the segment, then the sprite is
							// recreated from the same texture and rect.
							GetComponent<SpriteRenderer>().sprite = Sprite.Create(maskedSpriteTexture, originalSprite.rect, new Vector2 (0.5f, 0.5f), 100);
							
						} else {
							// The first hit of a stroke stamps only the current point and makes it
							// the segment start. This stamp shows at the next Apply.
							started = true;
							lastTouchMovePosition = Input.mousePosition;
							PaintIt (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
						}
						detected = true;
						break;
					}
				}
			}else if(Utility.getTouched_Phase2D(0) == TouchPhase.Ended|| Utility.getTouched_Phase2D(0) == TouchPhase.Canceled){
				if(detected){
					started = false;
					detected = false;
				}
			}
		}else{
			detected = false;
		}
		
	}
	
	/// <summary>
	/// Stamps the brush centred on a screen point; getRWidth and getRHeight turn screen distance
	/// into texture pixels.
	/// </summary>
	private void PaintIt (Vector2 touchPos)
	{
		switch (action) {
		case ACTION.APPEAR:
			// The point is taken relative to the sprite's lower-left corner, converted to texture
			// pixels, and the brush rectangle is centred there.
			Vector2 relativePoint = new Vector2 (touchPos.x - rectPositionMin.x, touchPos.y - rectPositionMin.y);
			
			Vector2 fromPoint = new Vector2 (AppController.getRWidth(relativePoint.x) - brushTexture.width/2, AppController.getRHeight(relativePoint.y) - brushTexture.height/2);
			Vector2 toPoint = new Vector2 (AppController.getRWidth(relativePoint.x) + brushTexture.width/2, AppController.getRHeight(relativePoint.y) + brushTexture.height/2);
			// For a 32×32 brush centred at texture x = 10, the corners are xF = -6 and xT = 26.
			int xF = Mathf.RoundToInt(fromPoint.x);
			int yF = Mathf.RoundToInt(fromPoint.y);
			
			int xT = xF + brushTexture.width;
			int yT = yF + brushTexture.height;
			
			// With min above max, Clamp(xF, 0, xF) only lifts negatives to 0 and Clamp(xT, xT,
			// width) only caps at the width. xF = -6 gives xFClamped = 0, calcX = 6 and calcWidth
			// = 26.
			int xFClamped = Mathf.Clamp(xF, 0, xF);
			int yFClamped = Mathf.Clamp(yF, 0, yF);
			int xTClamped = Mathf.Clamp(xT, xT, originalSpriteTexture.width);
			int yTClamped = Mathf.Clamp(yT, yT, originalSpriteTexture.height);
			
			
			int calcX = xFClamped - xF;
			int calcY = yFClamped - yF;
			int calcWidth = xTClamped - xFClamped;
			int calcHeight = yTClamped - yFClamped;
			// A brush wholly outside the texture paints nothing.
			if(calcWidth <= 0 || calcHeight <= 0) break;
			
			Color[] colors = new Color[calcWidth*calcHeight];
			
			// Eraser mode writes transparent pixels, either original colours or the array's
			// default black. Paint mode writes the original pixels or the selected flat colour.
			if(AppController.isRemover){
				if(!isColor){
					colors = originalSpriteTexture.GetPixels (xFClamped, yFClamped, calcWidth, calcHeight);
					for(int colCount=0;colCount<colors.Length;colCount++){
						colors[colCount].a = 0;
					}
				}else{
					for(int colCount=0;colCount<colors.Length;colCount++){
						colors[colCount].a = 0;
					}
				}
			}else{
				if(!isColor){
					colors = originalSpriteTexture.GetPixels (xFClamped, yFClamped, calcWidth, calcHeight);
				}else{
					for(int colCount=0;colCount<colors.Length;colCount++){
						colors[colCount] = colorValue[AppController.paintColorSelected] ;
					}
				}
			}

			Color[] prevPixelColor = maskedSpriteTexture.GetPixels (xFClamped,yFClamped,calcWidth,calcHeight);
			// calcX and calcY offset into the brush, so a clipped stamp uses the matching part of
			// the brush.
			Color[] tempBrushTexture=brushTexture.GetPixels(calcX, calcY, calcWidth, calcHeight);
			Color[] nugTexturePixel = nugTexture.GetPixels(xFClamped,yFClamped,calcWidth,calcHeight);
			// Brush alpha of exactly 0 keeps the existing pixel, so the brush acts as a stencil.
			// Any nonzero alpha paints fully. Boundary alpha of 0 then forces transparency, even
			// on kept pixels.
			for(int colCount=0;colCount<colors.Length;colCount++){
				if(tempBrushTexture[colCount].a == 0){
					colors[colCount] =  prevPixelColor[colCount];
				}
				if(nugTexturePixel[colCount].a == 0){
					colors[colCount].a = 0;
				}
			}
			
			
			
			// No Apply is made here; Update applies after stamping.
			maskedSpriteTexture.SetPixels (xFClamped,yFClamped,calcWidth,calcHeight,colors);		
			break;
		// Each fully opaque brush texel that falls strictly inside the texture gets newAlphaVelue.
		// Fractional coordinates are checked first and then rounded up with CeilToInt.
		case ACTION.DISAPPEAR:
			relativePoint = new Vector2(touchPos.x - rectPositionMin.x, touchPos.y - rectPositionMin.y);
			
			for (int x = 0; x < brushTexture.width; x++) {
				for (int y = 0; y < brushTexture.height; y++) {
					Vector2 currentPoint = new Vector2(AppController.getRWidth(relativePoint.x) - brushTexture.width/2+x, AppController.getRHeight(relativePoint.y)- brushTexture.height/2+y);
					if (brushTexture.GetPixel (x,y).a == 1 && currentPoint.x < maskedSpriteTexture.width && currentPoint.x > 0 && currentPoint.y < maskedSpriteTexture.height && currentPoint.y > 0) {
						
						
						if(!isMaskColor){
							colorPixel  =  maskedSpriteTexture.GetPixel (Mathf.CeilToInt(currentPoint.x),Mathf.CeilToInt(currentPoint.y));
							
						}else{
							colorPixel = maskColor;
						}
						
						// Skips the write when the pixel already has the target alpha.
						if (colorPixel.a != newAlphaVelue) {
							colorPixel.a = newAlphaVelue; 
							maskedSpriteTexture.SetPixel (Mathf.CeilToInt(currentPoint.x),Mathf.CeilToInt(currentPoint.y),colorPixel);
						}
					}
				}
			}
			// Unlike APPEAR, this branch uploads after every stamp.
			maskedSpriteTexture.Apply();
			break;
		}
	}
	
	/// <summary>
	/// Its APPEAR branch copies the original pixels under the opaque brush texels, using the cached
	/// brushTextureColor array. Its DISAPPEAR branch matches PaintIt's.
	/// </summary>
	private void EatIt (Vector2 touchPos)
	{
		switch (action) {
		case ACTION.APPEAR:
			Vector2 relativePoint = new Vector2(touchPos.x - rectPositionMin.x, touchPos.y - rectPositionMin.y);
			
			for (int x = 0; x < brushTexture.width; x++) {
				for (int y = 0; y < brushTexture.height; y++) {
					Vector2 currentPoint = new Vector2(AppController.getRWidth(relativePoint.x) - brushTexture.width/2+x, AppController.getRHeight(relativePoint.y)- brushTexture.height/2+y);
					if (brushTextureColor [x, y].a == 1 && currentPoint.x < maskedSpriteTexture.width && currentPoint.x > 0 && currentPoint.y < maskedSpriteTexture.height && currentPoint.y > 0) {
						
						
						if(!isMaskColor){
							colorPixel = originalSpriteTexture.GetPixel (Mathf.CeilToInt(currentPoint.x),Mathf.CeilToInt(currentPoint.y));
							maskCOlor  =  maskedSpriteTexture.GetPixel (Mathf.CeilToInt(currentPoint.x),Mathf.CeilToInt(currentPoint.y));
							
						}else{
							colorPixel = maskColor;
						}
						
						maskedSpriteTexture.SetPixel (Mathf.CeilToInt(currentPoint.x),Mathf.CeilToInt(currentPoint.y),colorPixel);
					}
				}
			}
			maskedSpriteTexture.Apply();
			break;
		case ACTION.DISAPPEAR:
			relativePoint = new Vector2(touchPos.x - rectPositionMin.x, touchPos.y - rectPositionMin.y);
			
			for (int x = 0; x < brushTexture.width; x++) {
				for (int y = 0; y < brushTexture.height; y++) {
					Vector2 currentPoint = new Vector2(AppController.getRWidth(relativePoint.x) - brushTexture.width/2+x, AppController.getRHeight(relativePoint.y)- brushTexture.height/2+y);
					if (brushTexture.GetPixel (x,y).a == 1 && currentPoint.x < maskedSpriteTexture.width && currentPoint.x > 0 && currentPoint.y < maskedSpriteTexture.height && currentPoint.y > 0) {
						
						
						if(!isMaskColor){
							colorPixel  =  maskedSpriteTexture.GetPixel (Mathf.CeilToInt(currentPoint.x),Mathf.CeilToInt(currentPoint.y));
							
						}else{
							colorPixel = maskColor;
						}
						
						if (colorPixel.a != newAlphaVelue) {
							colorPixel.a = newAlphaVelue; 
							maskedSpriteTexture.SetPixel (Mathf.CeilToInt(currentPoint.x),Mathf.CeilToInt(currentPoint.y),colorPixel);
						}
					}
				}
			}
			maskedSpriteTexture.Apply();
			break;
		}
	}
	
	private void DontDisAppearPreviousColour(){
		originalSprite = GetComponent<SpriteRenderer> ().sprite;
		int spriteWidth = originalSpriteTexture.width;
		int spriteHeight = originalSpriteTexture.height;
		maskedSpriteTexture = new Texture2D (spriteWidth, spriteHeight, TextureFormat.RGBA32, false);
		Color[] colorsArray = originalSprite.texture.GetPixels (0, 0, spriteWidth, spriteHeight);
		if (action == ACTION.APPEAR) {
			for (int i = 0; i < colorsArray.Length; i++) {				
				colorsArray [i].a = 0f;
			}
		}
		GetComponent<SpriteRenderer>().sprite = Sprite.Create (maskedSpriteTexture, originalSprite.rect, new Vector2 (0.5f, 0.5f), 100);
	}
	
	/// <summary>
	/// Re-reads the boundary texture and the renderer's current sprite, so later strokes read from
	/// the sprites shown at this call. maskedSpriteTexture is not rebuilt.
	/// </summary>
	public void changeTexture(){
		nugTexture = boundary.GetComponent<SpriteRenderer>().sprite.texture;
		Debug.Log(nugTexture.name);
		tempSprite = GetComponent<SpriteRenderer> ().sprite;
		originalSpriteTexture = tempSprite.texture;
	}
}
