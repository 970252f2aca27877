using UnityEngine;

/// <summary>
/// Test scene for fetching the user id, seeding easy progress, buying an item and raising a native
/// alert.
/// </summary>
public class Cs_ServerTestScence : MonoBehaviour {
	
	public UILabel lblUserID;
	public UILabel lblBillingResult;
	public UILabel lblAlertMessage;

	private Cs_CubeManager cubeMng;
	private string UserSeq;

	// Use this for initialization
	void Start () {

		cubeMng = Cs_CubeManager.getInstance ();
		// UserSeq is read once at start, so an id fetched by OnClickGetUserID is shown but not
		// used by billingFinished.
		UserSeq = PlayerPrefs.GetString ("UserSeq");
		lblUserID.text = UserSeq;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClickGetUserID(){
		
		WWWResult wwwresult = cubeMng.POSTJson("user", "getid", null);
		long id = (long)wwwresult.data["id"];
		lblUserID.text = id + string.Empty;

		
	}
	public void OnClickSetTestValue(){
		// Seeds easy mode with ten cleared stages and scores rising by 10 from stage 1 to 10, for
		// testing the stage grid.
		PlayerPrefs.SetString ("Difficulty", "E");
		PlayerPrefs.SetInt ("EasyClearStage", 10);
		PlayerPrefs.SetInt ("easy_stage1", 10);
		PlayerPrefs.SetInt ("easy_stage2", 20);
		PlayerPrefs.SetInt ("easy_stage3", 30);
		PlayerPrefs.SetInt ("easy_stage4", 40);
		PlayerPrefs.SetInt ("easy_stage5", 50);
		PlayerPrefs.SetInt ("easy_stage6", 60);
		PlayerPrefs.SetInt ("easy_stage7", 70);
		PlayerPrefs.SetInt ("easy_stage8", 80);
		PlayerPrefs.SetInt ("easy_stage9", 90);
		PlayerPrefs.SetInt ("easy_stage10", 100);
		
	}

	public void OnBilling(){

		cubeMng.billing ("icube_coin_01");

	}

	/// <summary>
	/// Receives the purchased item name and reports it to the server under the stored user id.
	/// </summary>
	public void billingFinished(string item_name) {

		lblBillingResult.text = item_name;
		cubeMng.setBilling (UserSeq, item_name);
	}
	
	public void OnAlert(){

		
		cubeMng.NativeAlert (lblAlertMessage.text);
	}

}
