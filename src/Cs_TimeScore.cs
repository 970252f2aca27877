/*
 * Drains a timer bar while the game is in the START state. Each frame the slider foreground's
 * x-scale shrinks by speed times elapsed seconds, and at zero the foreground sprite is hidden.
 */
using UnityEngine;

public class Cs_TimeScore : MonoBehaviour
{
	private UISlider _slider;
	private float _varWidth;
	private float speed;

	private Cs_LevelMgr levelmgr;
	public	GameObject p_GameOver;

	void Awake()
	{
		_slider = GetComponent<UISlider>();
		
		if (_slider == null)
		{
			Debug.LogError ("Could not find the UISlider Component!");
			return;
		}
		_varWidth = _slider.foreground.localScale.x;

		levelmgr = Cs_LevelMgr.getInstance();
		// If there is no level manager, speed stays 0 and the bar never drains.
		if(levelmgr != null)
			speed = levelmgr.getTimebarspeed();

	}
	
	void Update ()
	{
		if(GameData.gamestate != STATE.START)
			return;
		
		// With a starting width of 1 and a speed of 0.1, the bar empties after 10 seconds of play.
		_varWidth = _varWidth - Time.deltaTime * speed;
		if(_varWidth>0){
			_slider.foreground.localScale = new Vector3(_varWidth, _slider.foreground.localScale.y, _slider.foreground.localScale.z);
		}else{
			UISprite sp = _slider.foreground.GetComponent("UISprite") as UISprite;
			sp.enabled = false;
			return;
		}
	}

}
