/*
 * Sizes the orthographic camera once at startup so a 320x480 reference area, multiplied by a
 * platform factor, fits the current screen. It then stretches the three background sprites in
 * world units to cover the screen. On screens narrower than 800 pixels, the top and bottom strips
 * are first moved to fixed heights.
 */
using UnityEngine;

public class Cs_BgOrthographicCamera4 : MonoBehaviour {
	public Camera mCam;
	public UISprite bgSpritetop;
	public UISprite bgSpritebottom;
	public UISprite bgSpritebg;
	Vector3 top;
	Vector3 bottom;
	
	float scale_v = 1.7f;
	// Use this for initialization
	void Start () 
	{
		// iPhone builds use a larger factor, which gives a larger orthographic size.
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			scale_v = 2.0f;
		}
		
		if(Screen.width < 800)
		{
			Vector3 top;
			top = bgSpritetop.transform.position;
			top.y = 1.002125f;
			bgSpritetop.transform.position = top;
			
			Vector3 bottom;
			bottom = bgSpritebottom.transform.position;
			bottom.y = -1.002125f;
			bgSpritebottom.transform.position = bottom;
		}
		
		//iPhone 기준 
		float sizeX = scale_v * 320f / Screen.width;
		float sizeY = scale_v * 480f / Screen.height;
		
		// 높이넓이 중에 월등히 긴쪽으로 세팅 
		float scale = sizeX>sizeY?sizeX:sizeY;
		// The larger ratio wins, so the reference area fits along both axes; for example, 640x960
		// off iPhone gives 0.85 for both.
		mCam.orthographicSize = scale;
		Debug.Log("Screen.width = " + Screen.width + "/" + Screen.height + "/" + scale);
		Debug.Log("mCam.orthographicSize :" + mCam.orthographicSize);
			
		if(bgSpritetop != null){
			// The top and bottom strips span the full width but only one eighth of the height.
			bgSpritetop.transform.localScale = 
									new Vector3(
										Screen.width * scale, 
										Screen.height * scale/ 8f, 
										1);
		}
		
		if(bgSpritebottom != null){
			bgSpritebottom.transform.localScale = 
									new Vector3(
										Screen.width * scale, 
										Screen.height * scale/ 8f, 
										1);
		}
		
		if(bgSpritebg != null){
			bgSpritebg.transform.localScale = 
									new Vector3(
										Screen.width * scale, 
										Screen.height * scale, 
										1);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{	
	}
}
