/*
 * Shows the stage-clear panel. Start adds all the bonuses to the saved total at once, marks the
 * stage cleared and sets the star sprites. Update only animates the labels, stepping through
 * index: it counts the time bonus up, fills the one-shot and no-hint labels once, then writes the
 * total every frame.
 */
using UnityEngine;
using Facebook.MiniJSON;
using Prime31;

public class Cs_ClearStart : MonoBehaviour {

	public GameObject ClearPanel;
	public UILabel stagebonus_score, timebonus_score, oneshotbonus_score, total_score, nohint_score;
	public UISprite image_01, image_02, image_03, image_04, image_05;
	private Cs_LevelMgr levelmgr;
	private GameData gd;
	private int stagescore, timescore, oneshotscore, nohintscore, curstage, curlevel, starscore;
	private UISprite[] star = new UISprite[5];
	private int index = 1;
	void Start () {
	ClearPanel.SetActive (true);
	
	levelmgr = Cs_LevelMgr.getInstance ();
	curlevel = levelmgr.getCurLevel ();
	curstage = levelmgr.getTargetStage ();
	gd = GameObject.Find ("GameData").GetComponent("GameData") as GameData;
	
	// Bonuses scale with the stage number, and the time bonus with the remaining time. For
	// example, stage bonus 10, stage 3, timer bonus 5 and 20 seconds left give 30 + 100 = 130,
	// before the optional one-shot and no-hint parts.
	int score_temp = levelmgr.getStageBonus() * curstage +
		levelmgr.getTimerBonus() * gd.getRemainTime ();
		
		if(GameData.oneshot){
			score_temp += levelmgr.getOneshotBonus() * curstage;
		}
		if(GameData.NoHint){
			score_temp += levelmgr.getNoHintBonus() * curstage;
		}
	
	gd.increaseScore (score_temp);
	PlayerPrefs.SetInt("totalscore",gd.getTotalScore());
	
	levelmgr.clearStage (curstage);
	// The stage score starts at its full value and index starts at 1, so the stage label is shown
	// complete and counting begins with the time bonus.
	stagescore = levelmgr.getStageBonus() * curstage;
	stagebonus_score.text = (levelmgr.getStageBonus() * curstage) +"";
	starscore = PlayerPrefs.GetInt("starscore");
	cal_StarScore();
	
	Debug.Log("playPrefs get");
	}

	// Update is called once per frame
	void Update () {
		if(index == 0){
			cal_StageScore();
		} else if(index == 1){
			cal_TimeScore();
		} else if(index == 2){
			cal_OneShotBonusAndNohint();
		} else if(index == 3){
			cal_TotalScore();
		}
	}
	
	private void cal_StageScore(){
		if(stagescore < levelmgr.getStageBonus() * curstage){
				stagescore += 2;
				stagebonus_score.text = string.Empty + stagescore;
		} else {
			index = 1;
		}
	}
	
	private void cal_TimeScore(){
		// For example, with a target of 300 the score steps by 3 up to 100 (integer division), by
		// 2 up to 200, then by 1.
		if(timescore < levelmgr.getTimerBonus() * gd.getRemainTime()) {
			
			// Steps of 3 below a third of the target, 2 below two thirds, then 1, never past the target.
			if(timescore < levelmgr.getTimerBonus() * gd.getRemainTime() / 3){
				timescore = Mathf.Min(timescore + 3, levelmgr.getTimerBonus() * gd.getRemainTime());
				timebonus_score.text = string.Empty + timescore;
			} else if(timescore < levelmgr.getTimerBonus() * gd.getRemainTime() / 1.5f){
				timescore = Mathf.Min(timescore + 2, levelmgr.getTimerBonus() * gd.getRemainTime());
				timebonus_score.text = string.Empty + timescore;
			} else {
				timescore = Mathf.Min(timescore + 1, levelmgr.getTimerBonus() * gd.getRemainTime());
				timebonus_score.text = string.Empty + timescore;
			}
		} else {
			index = 2;
		}
	}
	private void cal_OneShotBonusAndNohint(){
		Debug.Log ("GameData.oneshot:" + GameData.oneshot);
		if(GameData.oneshot)
		{
			oneshotbonus_score.text = (levelmgr.getOneshotBonus () * curstage) + "";
			oneshotscore = levelmgr.getOneshotBonus () * curstage;
		Debug.Log ("oneshotscore:" + oneshotscore);
		}
		if(GameData.NoHint){
			nohint_score.text = (levelmgr.getNoHintBonus() * curstage) + "";
			nohintscore = levelmgr.getNoHintBonus() * curstage;
		}

		index = 3;
	}

	private void cal_TotalScore(){
	// This runs every frame once index reaches 3; oneshotscore and nohintscore stay 0 when their
	// flag is off.
	total_score.text = (stagescore + timescore + oneshotscore + nohintscore) + "";
	}
	
	private void cal_StarScore(){
	
		star[0] = image_01;
		star[1] = image_02;
		star[2] = image_03;
		star[3] = image_04;
		star[4] = image_05;
		
		// Each 20 points light one star, up to five, and the last lit star is half when the
		// remainder is 1 to 10. For example, 50 lights three stars with the third one half, 55
		// lights three full stars, and 0 leaves the sprites unchanged.
		if(starscore > 0){
			for(int i = 0; i < star.Length; i++){
				if(i > (starscore - 1) / 20){
					break;
				}
				if(i == starscore / 20 && starscore % 20 > 0 && starscore % 20 <= 10){
					star[i].spriteName = "halfstar";
				} else {
					star[i].spriteName = "fullstar";
				}
			}
		}
		
	Debug.Log("starScore:" + starscore);
	}
}
