/*
 * Handles clicks on numbered spears, which must be hit in order. A click counts only when the
 * spear's turn matches the shared next-expected number. Once every spear is hit, the stage is
 * marked clear and the remaining-time ratio is turned into a score. That score is saved, keeping
 * the best one per level and stage.
 */
using UnityEngine;

public class Cs_spear3 : MonoBehaviour {

	public int x, y, z;
	public int c; //x,y,z 에 몇대입하고 있는지
	public int n; //차례
	public GameObject cloud_bomb;
	private Cs_GameData3 gd;
	private Cs_LevelMgr3 levelmgr;
	public int starScore;
	public float barstate;
	/// <summary>
	/// Static, so all spears share these values, and each spear's Start overwrites them.
	/// </summary>
	public static int curlevel = 1;public static int curstage;

	// Use this for initialization
	public void Start () {
		gd = GameObject.Find("GameData").GetComponent("Cs_GameData3") as Cs_GameData3;
		levelmgr = Cs_LevelMgr3.getInstance();
		curlevel = levelmgr.getCurLevel();
		curstage = levelmgr.getTargetStage();
	}
	
	// Update is called once per frame
	public void Update () {
		
	}
	
	void OnMouseUp()
	{
		Debug.Log("n=" + n + ", Cs_GameData3.correct_num:" + Cs_GameData3.correct_num);
		// Clicks out of turn are ignored.
		if((n == Cs_GameData3.correct_num))
		{
      Instantiate(cloud_bomb, this.transform.position, this.transform.rotation);
			Destroy(this.gameObject);
			// Destroy takes effect after the frame, so the rest of this method still runs.
			Cs_GameData3.correct_num = Cs_GameData3.correct_num+1;
			if(Cs_GameData3.correct_num == Cs_GameData3.correct_count)  //다맞추면 클리어
			{		
				Cs_GameData3.gamestate = STATE.CLEAR;
				gd.setScore();
				gd.clearStart();
				// For example, 45 remaining of 60 gives 0.75, which lands in the 80 band.
				barstate = (gd.getRemainTime() * 1.0f) / gd.getMaxTime();
				Debug.Log("barstate:" + barstate);
				// Each 0.1 band below 1.0 scores 10 less, and a ratio of zero or below scores 0.
				if(barstate>0.9)
				{
					starScore = 100;
				}
				else if(barstate<=0.9 && barstate>0.8)
				{
					starScore = 90;
				}
				else if(barstate<=0.8 && barstate>0.7)
				{
					starScore = 80;
				}
				else if(barstate<=0.7 && barstate>0.6)
				{
					starScore = 70;
				}
				else if(barstate<=0.6 && barstate>0.5)
				{
					starScore = 60;
				}
				else if(barstate<=0.5 && barstate>0.4)
				{
					starScore = 50;
				}
				else if(barstate<=0.4 && barstate>0.3)
				{
					starScore = 40;
				}
				else if(barstate<=0.3 && barstate>0.2)
				{
					starScore = 30;
				}
				else if(barstate<=0.2 && barstate>0.1)
				{
					starScore = 20;
				}
				else if(barstate<=0.1 && barstate>0.0)
				{
					starScore = 10;
				}
				else
				{
					starScore = 0;
				}
				
				Debug.Log("GT3_starScore : "+ starScore);
				// The key combines level and stage, for example GT3_starscore2-3.
				int score = PlayerPrefs.GetInt("GT3_starscore"+curlevel+"-"+curstage,0);
				// The unsuffixed key always holds the latest score.
				PlayerPrefs.SetInt("GT3_starscore", starScore);
				// The per-stage record changes only on improvement.
				if(score < starScore)
				{
					PlayerPrefs.SetInt("GT3_starscore"+curlevel+"-"+curstage, starScore);
				}
				Debug.Log("sss : " + PlayerPrefs.GetInt("GT3_starscore"+curlevel+"-"+curstage, starScore));
			}
		}
		
	}
}
