/*
 * Snaps a horizontally scrolling camera to evenly spaced stage slots after a swipe or mouse drag
 * ends. The input handlers record the start and latest x of the drag and set isMove on release.
 * Update then finds the nearest slot, moves the camera toward it at 0.7 units per second and stops
 * within 0.015 units. In loadgame1 the background follows the slot; in loadgame2 it is picked once
 * from the saved level.
 */
using UnityEngine;
using Prime31;


public class Cs_DageStageMagnet : MonoBehaviour {
	
	public Camera viewCamera;
	private SpringPosition sp;

	private bool isMove;
	private float PrevPoint;
	private float stageOld;
	private float CurrPoint;
	public string SceneName;
	public UIAtlas[] lvlatlas;
	public UISprite mainSprite;
	public float scale = 400f;  // = cam.transform.position.x value
	public float spaceWidth = 145f;  // 1stage:145
	public int stageMax = 2;  // stage max : lv 1- 36, lv 4- 8, lv 5,6- 1
	private float baseLeft = 75f;  // scale * camera.transform.position.x(into Sprite position)

	void Start () {

		Debug.Log("scale = "+scale+" / spaceWidth = "+spaceWidth);
		
		// Slot 0 lies at the camera's starting x, so every slot position is measured from there.
		baseLeft = viewCamera.transform.position.x * scale;
		Debug.Log("baseLeft = "+baseLeft);

		if(this.SceneName == "loadgame2"){
			int level = PlayerPrefs.GetInt ("SelectedLevel",1);
			mainSprite.atlas = lvlatlas[level-1];
			mainSprite.spriteName = "bg"+level;
		}
		
	}

	void Update () {
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer )
		{
			InputTouch();
		}
		if(Application.platform == RuntimePlatform.WindowsPlayer)
		{
			InputMouse();
		}
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			InputMouse();
		}
	
			if(isMove == true){				
        		// For example, with scale 400, baseLeft 75 and spaceWidth 145, camera x 0.55 gives
        		// (220 - 75) / 145 = 1, so slot 1 and target 0.55. The slot is clamped to 0 ..
        		// stageMax - 1.
        		float slot = Mathf.Round((viewCamera.transform.position.x*scale - baseLeft)/spaceWidth);
				if(slot<0)slot = 0;
        		else if(slot >= stageMax) slot = stageMax -1;  // change stage max

				float target = (slot *spaceWidth+ baseLeft)/scale;
				float dist = Mathf.Abs(viewCamera.transform.position.x - target);
	
				if(dist < 0.015){
					viewCamera.transform.position = new Vector3(target , viewCamera.transform.position.y, 0);
					stageOld = slot;
					isMove = false;

				}else{
					// While the nearest slot is still the one last settled on, a drag of over 100
					// pixels aims at the neighboring slot instead. Dragging left moves to the next
					// slot, and dragging right to the previous one.
					if(stageOld == slot && Mathf.Abs(CurrPoint - PrevPoint) > 100){
						if(CurrPoint < PrevPoint) slot++;
						else if(CurrPoint > PrevPoint) slot--;
						
						if(slot<0)slot = 0;
       				 	else if(slot >= stageMax) slot = stageMax -1;  // change stage max
						
						 target = (slot *spaceWidth+ baseLeft)/scale;
					}
					
				if(viewCamera.transform.position.x > target){
					viewCamera.transform.Translate(Vector3.left * Time.deltaTime * 0.7f);
					if(this.SceneName == "loadgame1"){
						mainSprite.atlas = lvlatlas[(int)slot];
        				mainSprite.spriteName = "bg"+ (slot+1);
					}
				} 
				else{
					viewCamera.transform.Translate(Vector3.right * Time.deltaTime * 0.7f);
					if(this.SceneName == "loadgame1"){
						mainSprite.atlas = lvlatlas[(int)slot];
        				mainSprite.spriteName = "bg"+ (slot+1);
					}
				}
					
				}
				
				if(dist < 0.015){
					isMove = false;
				}
				
		}

	}
	
	private void InputTouch(){
		if(Input.touchCount == 1){
			if(Input.GetTouch(0).phase == TouchPhase.Began){
				PrevPoint = Input.GetTouch(0).position.x;
			}else if(Input.GetTouch(0).phase == TouchPhase.Moved){
				CurrPoint = Input.GetTouch(0).position.x;
			}
		}else {
			// With no finger down this runs every frame, so on mobile the snap stays active
			// whenever the screen isn't touched.
			InputUp_Check();
		}
		
	}
	
	private void InputMouse(){
		if (Input.GetMouseButtonDown(0))
		{
		    Debug.Log("Pressed left click."); 
			PrevPoint = Input.mousePosition.x;
		}
		
		if (Input.GetMouseButtonUp (0)) {
			
			InputUp_Check();
			CurrPoint = Input.mousePosition.x;
			}
			

		
	}

	private void InputUp_Check(){
		isMove = true;
	}
	
}
