/*
 * Drives the puzzle object's intro spin and its later view switching through one state number,
 * anim. After Start records the time and builds the right (y 90) and top (x -90) orientations,
 * Update spins the object for 2 seconds. It then eases to front, right and top for 1, 1 and 1.5
 * seconds, fading in each matching panel after half a second. Finally it turns off selfCamera's
 * camera, shows the hint button and spins freely. Public calls then pick a fixed view (7 to 9),
 * resume spinning (6) or freeze the object (11).
 */
using UnityEngine;

public class Cs_Correct_rotation : MonoBehaviour {
	private float startTime;
	private float startTime2, startTime3, startTime4;
	public GameObject lb_ready, lb_start, IB_hint;
	public UIPanel p_front, p_right, p_top;
	private float xDeg;  //카메라 회전량 저장
	private float yDeg;
	public GameObject selfCamera;
	public GameObject touchPanel;
	private Cs_HintMove hintMove;
    private bool allStop = false;
	public GameObject hint_button;

	//starting anim
	private int anim = 1;
	private Quaternion Right = Quaternion.identity;
	private Quaternion Top = Quaternion.identity;

	void Start () {
		startTime = Time.time;
		
		Right.eulerAngles = new Vector3 (0, 90, 0);
		Top.eulerAngles = new Vector3 (-90, 0, 0);
		Debug.Log(startTime);
		hintMove = touchPanel.GetComponent<Cs_HintMove>();
		
	}

	void Update () {
		if(anim == 1){
			if(Time.time - startTime > 2){
				startTime2 = Time.time;
				anim = 2;
			}
			selfRotation();
		} else if(anim == 2){
			if(Time.time - startTime2 > 1){
				startTime3 = Time.time;
				anim = 3;
			}
			// Slerp by Time.deltaTime * 5 covers a fixed share of the remaining angle each frame
			// (about 8% at 60 fps), so the rotation eases in and only approaches the target.
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.identity, Time.deltaTime * 5);
			if(Time.time - startTime2 > 0.5){
				p_front.GetComponent<TweenAlpha>().enabled = true;
			}
		} else if(anim == 3){
			if(Time.time - startTime3 > 1){
				startTime4 = Time.time;
				anim = 4;
			}
			transform.rotation = Quaternion.Slerp(transform.rotation, Right, Time.deltaTime * 5);
			if(Time.time - startTime3 > 0.5){
				p_right.GetComponent<TweenAlpha>().enabled = true;
			}
		} else if(anim == 4){
			if(Time.time - startTime4 > 1.5){
				anim = 5;
			}
			transform.rotation = Quaternion.Slerp(transform.rotation, Top, Time.deltaTime * 5);
			if(Time.time - startTime4 > 0.5){
				p_top.GetComponent<TweenAlpha>().enabled = true;
			}
		} else if(anim == 5){
			selfCamera.camera.enabled = false;
			hint_button.SetActive(true);
			anim = 6;
		} else if(anim == 6){
			selfRotation();
		} else if(anim == 7){
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.identity, Time.deltaTime * 5);
		} else if(anim == 8){
			transform.rotation = Quaternion.Slerp(transform.rotation, Right, Time.deltaTime * 5);
		} else if(anim == 9){
			transform.rotation = Quaternion.Slerp(transform.rotation, Top, Time.deltaTime * 5);
		}		
	}

	public void setFront(){
		// Views can't be chosen during the intro; any later state is accepted, including the
		// stopped state 11.
		if(anim < 6){
			return;
		}
		hintMove.updateStop();
		anim = 7;
	}
	public void setRight(){
		if(anim < 6){
			return;
		}
		hintMove.updateStop();
		anim = 8;
	}
	public void setTop(){
		if(anim < 6){
			return;
		}
		hintMove.updateStop();
		anim = 9;
	}
	public bool getRotationState(){
		return this.allStop;
	}
	public void StartRotation(){
		anim = 6;
        this.allStop = false;
		hintMove.updateStart();
	}
	public void StopRotation(){
		Debug.Log("stoprotation");
		// State 11 matches no branch of Update, so the object holds its current rotation.
		anim = 11;
	}
    public void StopRotationAll(){
        anim = 11;
		hintMove.updateStop();
		allStop = true;    
    }
	public int getAnimCount(){
		return this.anim;
	}
	public void changeLabel(){
		lb_start.SetActive(true);
	}
	private void selfRotation(){
        this.allStop = false;
		// Spins 120 degrees per second about world up and about world left, both through the
		// object's own position.
		transform.RotateAround(transform.position, Vector3.up, Time.deltaTime * 120); 			
		transform.RotateAround(transform.position, Vector3.left, Time.deltaTime * 120);    
    }
	
	public void TouchStart(){
    Debug.Log("panel start");
  }
	public void ShowHint(){
    Debug.Log("show hint");
    GameData.NoHint = false;
  }
}
