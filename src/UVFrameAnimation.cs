/*
 * Plays a flipbook animation by stepping the material's mainTextureOffset across an atlas. Frames
 * are frameX per row, each offsetX wide and offsetY tall, counted from the top row. A new frame is
 * shown every scrollSpeed seconds of level time.
 */
using UnityEngine;

public class UVFrameAnimation : MonoBehaviour 
{
    public float scrollSpeed = 0.5f;
    public float offsetX = 1f;
    public float offsetY = 1f;
    public int frameX = 1;
    public int frameCount = 1;
    public bool autoStart = true;

    public float startOffsetX = 0f;
    public float startOffsetY = 0f;
    public int startFrame = 0;
    public bool oneShot = false;

	int curFrame = 0;
	float curTime = 0;
	bool aniStart = false;
	
	public bool AniStared
	{
		get 
		{
			return aniStart;
		}
	}

    void Start()
    {
        if (autoStart == true)
        {
            StartAnim();            
        }
        else
        {
			renderer.material.mainTextureOffset = new Vector2(startOffsetX, startOffsetY);
			renderer.material.mainTextureScale = new Vector2(offsetX, offsetY);			
        }
    }

    void Update()
    {
        if (aniStart == false)
            return;        	

        // scrollSpeed is seconds per frame; at 0.5, a frame advances only after half a second
        // since the last step.
        if( (Time.timeSinceLevelLoad - curTime) < scrollSpeed)
        {
        	return;
        }

        curTime = Time.timeSinceLevelLoad;
        curFrame++;
        // On wrap, oneShot stops before frame 0 is drawn, so the last frame stays visible.
        if(curFrame >= frameCount)
        {
        	curFrame = 0;
			if (oneShot == true)
			{
				aniStart = false;
				return;
			}
        }

			// With frameX 4 and offsets 0.25, frame 5 gives column 1 (x offset 0.25) and row 1 (y
			// offset 1-0.25-0.25=0.5).
			int x = curFrame % frameX;
			startOffsetX = x * offsetX;
			int y = curFrame / frameX;
			startOffsetY = 1f - offsetY - (y*offsetY);

			gameObject.renderer.material.mainTextureOffset = new Vector2(startOffsetX, startOffsetY);
    }

	public void StartAnim()
	{
		// Update overwrites startOffsetX/Y, so a later StartAnim begins at the last drawn offset;
		// startFrame only affects the next step.
		renderer.material.mainTextureOffset = new Vector2(startOffsetX, startOffsetY);
		renderer.material.mainTextureScale = new Vector2(offsetX, offsetY);
		curTime = Time.timeSinceLevelLoad;
        curFrame = startFrame;
        aniStart = true;
	}

    public void StopAnim()
    {
        aniStart = false;
    }
}
