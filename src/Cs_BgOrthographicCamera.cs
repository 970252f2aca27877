/*
 * Fits an orthographic background camera to the screen once at startup, then stretches the top,
 * bottom and full background sprites to match.
 */
using UnityEngine;

public class Cs_BgOrthographicCamera : MonoBehaviour {

	public Camera	mCam;
	
	public UISprite bgSpritetop;
	public UISprite bgSpritebottom;
	public UISprite bgSpritebg;
	
	Vector3 top;
	Vector3 bottom;
	 float scale_v = 1.7f;
	
	void Start () {

		// On iPhone a larger factor enlarges the camera size.
		if(Application.platform==RuntimePlatform.IPhonePlayer)
			scale_v = 2f;
		
		if(Screen.width < 800)
		{
			Vector3 temp = bgSpritetop.transform.position;
			temp.y = 1.002125f;
			bgSpritetop.transform.position = temp;
			
			temp = bgSpritebottom.transform.position;
			temp.y = -1.002125f;			
			bgSpritebottom.transform.position = temp;
		}
		
		// Each rate is the size needed to cover a 320x480 layout scaled by scale_v, and the larger
		// one keeps both axes covered; at 640x960 with 1.7 both give 0.85.
		float hRate = 320 * scale_v / Screen.width; 
		float vRate = 480 * scale_v / Screen.height;
		
		float fScale = (hRate>vRate)?hRate:vRate;
		
		mCam.orthographicSize = fScale;
		        
		Debug.Log ("Screen.width = " + Screen.width + "/" + Screen.height + "/" + fScale);
        Debug.Log("mCam.orthographicSize :"+mCam.orthographicSize);
	
		if(bgSpritetop != null)
		{
			// Top and bottom strips get one eighth of the screen height.
			bgSpritetop.transform.localScale = new Vector3( Screen.width * fScale, Screen.height * fScale / 8 ,1);
		}
		
		if(bgSpritebottom != null)
		{
			bgSpritebottom.transform.localScale = new Vector3( Screen.width * fScale, Screen.height * fScale / 8 ,1);
		}
		
		if(bgSpritebg != null)
		{
			bgSpritebg.transform.localScale = new Vector3( Screen.width * fScale, Screen.height * fScale , 1);
		}
        
	}
	
	void Update () {
		
	}  
}
