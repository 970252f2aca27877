/*
 * Turns the object as the player drags. Once the game state becomes START, it also spawns one copy
 * of the cube prefab as a child, with a ground effect below it. Start reads the rotation speed
 * option into a multiplier. Update sends touches (only while isTouch is set) or mouse input to the
 * drag handlers, and lifting the finger or button clears the stored angles.
 */
using UnityEngine;
using Facebook.MiniJSON;
public class Cs_Cube : MonoBehaviour {
	public GameObject cube;  //복사할 큐브 오브젝트
	public GameObject ground_effect;
	private float mobile_speed;
	private int pc_speed =7;//적절한 마우스 속도
	private int friction = 1;//마우스 속도 보정치
	private float xDeg;  //카메라 회전량 저장
	private float yDeg;
	private bool isStart;
	public bool isTouch = false;
	private Vector2 PrevPoint;  //드래그 시작,끝
	public int x,y,z;

	public void setTouchTrue(){
		isTouch = true;
	}
	public void setTouchFalse(){
		isTouch = false;
	}

	void Start () {
		// Options 1 to 4 give 0.2 to 0.8 and any other value gives 1; the default of 3 gives 0.6.
		int speed = PlayerPrefs.GetInt("option_rotation_speed", 3);
		if(speed == 1){
			mobile_speed = 0.2f;
		} else if(speed == 2){
			mobile_speed = 0.4f;
		} else if(speed == 3){
			mobile_speed = 0.6f;
		} else if(speed == 4){
			mobile_speed = 0.8f;
		} else {
           mobile_speed = 1;
        }
	}

	void Update () {
		// isStart makes the spawn happen only once; the copy sits one unit left of and below the
		// template, and the effect one more unit down.
		if(GameData.gamestate == STATE.START && isStart == false){
			GameObject origin = Instantiate(cube, 
				new Vector3(cube.transform.position.x-1, cube.transform.position.y-1, cube.transform.position.z), 
				cube.transform.rotation) as GameObject;
			origin.transform.parent  = this.transform;
			isStart = true;
			Instantiate(ground_effect, new Vector3(cube.transform.position.x-1, cube.transform.position.y-2, cube.transform.position.z), cube.transform.rotation);
		}
		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer )//안드로이드,아이폰플레이어 모바일 터치
		{
			if(!isTouch)
			return;
			InputTouch();
		}else{
			InputMouse();//pc 마우스
		}
		
	}
	
	private void InputTouch(){
		if(Input.touchCount == 1){
			InputDrag_Check_mobile();
		}else if (Input.touchCount == 0){
			InputUp_Check();
		}
		
	}
	private void InputMouse(){
		if (Input.GetMouseButton(0)){
			InputDrag_Check();
		}
		if (Input.GetMouseButtonUp (0)) {
			InputUp_Check();
		}
	}

  	private void InputDrag_Check_mobile(){
		float speed = mobile_speed;
		if(Input.GetTouch(0).phase == TouchPhase.Began){
		PrevPoint = Input.GetTouch(0).position;
		xDeg=0;
		yDeg=0;
		}
		else if(Input.GetTouch(0).phase == TouchPhase.Moved){ 
		Debug.Log(PrevPoint +" -> "+ Input.GetTouch(0).position);
		// Uses the pixel movement since the last frame, so the rotation stops when the finger
		// rests.
		xDeg=-(Input.GetTouch(0).position.x - PrevPoint.x);
		yDeg=Input.GetTouch(0).position.y - PrevPoint.y;
		transform.RotateAround(Vector3.right, yDeg * Time.deltaTime * speed);
        transform.RotateAround(Vector3.up, xDeg * Time.deltaTime * speed);
		
		PrevPoint = Input.GetTouch(0).position;
		
		}


  	}
	//마우스 드래그(o)
	private void InputDrag_Check(){
		// Here the angles accumulate while the button is held, so the object keeps turning even
		// when the mouse stops, until release resets them.
		xDeg -= Input.GetAxis("Mouse X") * pc_speed * friction;
		yDeg += Input.GetAxis("Mouse Y") * pc_speed * friction;
		transform.RotateAround(Vector3.right, yDeg * Time.deltaTime * mobile_speed);
        transform.RotateAround(Vector3.up, xDeg * Time.deltaTime * mobile_speed);
	}
  
  	private void InputUp_Check(){
		gameObject.transform.Translate(0,0,0);

		xDeg=0;
		yDeg=0;
	} 
}
