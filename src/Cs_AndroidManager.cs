using UnityEngine;

public class Cs_AndroidManager : MonoBehaviour {
	private Cs_CubeManager cubeMng;
	
	public string androidLog = "No Log";
	
	// Use this for initialization
	void Start () {
		cubeMng = Cs_CubeManager.getInstance();
		// "test" remains unless the host later calls SetDeviceModel.
		cubeMng.device_model = "test";
		
		AndroidCall ();

	}

	void AndroidCall(){
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		cubeMng.activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		// Hands the host the name "Cs_AndroidManager". The public one-string methods below are the
		// calls the host makes back.
		cubeMng.activity.Call ("initActivity", "Cs_AndroidManager");
	}

	/// <summary>
	/// Android Call Method
	/// </summary>
	/// <param name="newAndroidLog">New android log.</param>
	public void AndroidLog(string newAndroidLog){
		androidLog = newAndroidLog;
	}

	/// <summary>
	/// Sets the country code.
	/// </summary>
	/// <param name="code">Code.</param>
	public void SetCountryCode(string code){
		// Called from the host; the value lands on the shared cube manager.
		cubeMng.country_code = code;
	}

	/// <summary>
	/// Sets the device ID.
	/// </summary>
	/// <param name="did">Device ID.</param>
	public void SetDeviceID(string did){
		cubeMng.device_id = did;
	}

	
	/// <summary>
	/// Sets the device model.
	/// </summary>
	/// <param name="dModel">Device model.</param>
	public void SetDeviceModel(string dModel){
		cubeMng.device_model = dModel;
	}
	
}
