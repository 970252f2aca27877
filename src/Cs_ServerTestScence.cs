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
		// Seeds easy mode with ten cleared stages and star scores rising by 10 from stage 1 to 10
		// of level 1, under the keys the stage grid reads.
		PlayerPrefs.SetString ("Difficulty", "E");
		PlayerPrefs.SetInt ("EasyClearStage", 10);
		PlayerPrefs.SetInt ("starscore1-1", 10);
		PlayerPrefs.SetInt ("starscore1-2", 20);
		PlayerPrefs.SetInt ("starscore1-3", 30);
		PlayerPrefs.SetInt ("starscore1-4", 40);
		PlayerPrefs.SetInt ("starscore1-5", 50);
		PlayerPrefs.SetInt ("starscore1-6", 60);
		PlayerPrefs.SetInt ("starscore1-7", 70);
		PlayerPrefs.SetInt ("starscore1-8", 80);
		PlayerPrefs.SetInt ("starscore1-9", 90);
		PlayerPrefs.SetInt ("starscore1-10", 100);
		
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
