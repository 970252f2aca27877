using System;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using UnityEngine;
using Xunit;

public class DeviceTests
{
	[Fact]
	public void AndroidBridgeLandsTheDeviceValuesOnTheCubeManager ()
	{
		G.Load ("menu");
		Cs_CubeManager m = Cs_CubeManager.getInstance ();
		Assert.Equal ("Cs_AndroidManager", AndroidActivity.current.receiver);
		Assert.Equal (RegionInfo.CurrentRegion.TwoLetterISORegionName, m.country_code);
		Assert.Equal (Environment.MachineName, m.device_id);
		Assert.Equal (RuntimeInformation.OSDescription, m.device_model);
		Host.Find ("Cs_AndroidManager").SendMessage ("AndroidLog", "last line");
		Assert.Equal ("last line", G.Get<Cs_AndroidManager> ("Cs_AndroidManager").androidLog);
	}

	[Fact]
	public void UserIdIsAskedOnFirstLaunchOnlyAndKept ()
	{
		G.Load ("menu");
		long id = long.Parse (PlayerPrefs.GetString ("UserSeq"));
		Host.Load ("menu");
		Host.Frame ();
		Assert.Equal (id.ToString (), PlayerPrefs.GetString ("UserSeq"));
		Assert.Equal (id + 1, (long)Cs_CubeManager.getInstance ().POSTJson ("user", "getid", null).data ["id"]);
	}

	[Fact]
	public void ServerTestSceneGetsAnIdSeedsTheGridBillsUnpaidReportsAndAlerts ()
	{
		G.Load ("menu");
		Cs_ServerTestScence test = new GameObject ("ServerTest").AddComponent<Cs_ServerTestScence> ();
		test.lblUserID = new GameObject ("UserID").AddComponent<UILabel> ();
		test.lblBillingResult = new GameObject ("Billing").AddComponent<UILabel> ();
		test.lblAlertMessage = new GameObject ("Alert").AddComponent<UILabel> ();
		test.lblAlertMessage.text = "hello";
		Host.Frame ();
		string user = test.lblUserID.text;
		test.OnClickGetUserID ();
		Assert.Equal (long.Parse (user) + 1, long.Parse (test.lblUserID.text));
		test.OnBilling ();
		Assert.Contains ("not paid", G.Get<Cs_AndroidManager> ("Cs_AndroidManager").androidLog);
		test.billingFinished ("icube_coin_01");
		Assert.Equal ("icube_coin_01", test.lblBillingResult.text);
		Assert.Contains (GameServer.billings, b => b.Contains ("icube_coin_01") && b.Contains ("\"" + user + "\""));
		test.OnAlert ();
		Assert.Equal ("hello", AndroidActivity.current.alert);
		test.OnClickSetTestValue ();
		Host.Load ("loadgameEx");
		Host.Frame ();
		Cs_loadgameclick stage5 = Host.InScene<Cs_loadgameclick> ().Single (c => c.targetstage == 5);
		Assert.Equal (11, Host.InScene<Cs_loadgameclick> ().Count ());
		Assert.Equal ("favorites_selected_50", stage5.image_03.spriteName);
	}
}
