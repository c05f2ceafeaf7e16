// Stand-in of the billing SDK (not the SDK): nothing is ever paid here. It never reports a pay
// result; only a test's own call to MMSDK's paycode does. The fields are what the SDK would answer.
using System.Collections.Generic;
using UnityEngine;

public class MM
{
	public static string currentPayCode = "";
	public static string apkVersionName;
	public static string appid;
	public static bool migu;
	/// <summary>Every amount reported through SendCostMoney.</summary>
	public static List<int> costsSent = new List<int>();

	public static string getAPKVersionName() { return apkVersionName; }
	public static string getAppid() { return appid; }
	public static bool IsMigu() { return migu; }
	public static void SendCostMoney(int money)
	{
		Debug.Log("MM.SendCostMoney " + money);
		costsSent.Add(money);
	}
}
