// Static access to the native bridge and analytics (the ExternalInterface global object).
using UnityEngine;

public static class ExternalInterfaceUtil
{
	/// <summary>
	/// Resolves the bridge through getGameObjectValue, which may recreate the global object;
	/// returns null when the object can't be found or has no ExternalInterface.
	/// </summary>
	static ExternalInterface GetExternalInterface()
	{
		GameObject go = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_JAVADATA);
		if (go == null)
		{
			return null;
		}
		return go.GetComponent<ExternalInterface>();
	}

	public static void Pay(string sid, string subject, string body, string price, string productid, string serviceid, string showid, string out_trade_no)
	{
		ExternalInterface ei = GetExternalInterface();
		// Each wrapper does nothing when the bridge is absent, so callers need no null check and
		// the call is simply dropped.
		if (ei != null) ei.Pay(sid, subject, body, price, productid, serviceid, showid, out_trade_no);
	}

	public static void InstallApk(string path)
	{
		ExternalInterface ei = GetExternalInterface();
		if (ei != null) ei.InstallApk(path);
	}

	public static void PageBegin(string pageName)
	{
		ExternalInterface ei = GetExternalInterface();
		if (ei != null) ei.PageBegin(pageName);
	}

	public static void PageEnd(string pageName)
	{
		ExternalInterface ei = GetExternalInterface();
		if (ei != null) ei.PageEnd(pageName);
	}

	/// <summary>
	/// Event and label strings are passed on unchanged; any naming scheme is up to the callers.
	/// </summary>
	public static void TrackEventWithLabel(string eventName, string labelName)
	{
		ExternalInterface ei = GetExternalInterface();
		if (ei != null) ei.TrackEventWithLabel(eventName, labelName);
	}
}
