// Stand-in for the platform plug-in (ads, Game Center and the app store are not rebuilt here): each
// request is logged with its data, and a request with a callback gets the store's answer, "false"
// (unpaid). Only a test's own call sets mbStorePaid to make it answer "true".
using UnityEngine;

public enum eEXTERNAL_REQ_TYPE
{
	E_REQ_MOP_UP_OPEN,
	E_REQ_LEVEL_STARTED,
	E_REQ_LEVEL_ENDED_QUIT,
	E_REQ_SUBMIT_SCORE,
	SHOW_GAMECENTER_REQUEST,
	IN_APP_REQUEST,
	eEXTERNAL_REQ_SHOW_AD,
	eEXTERNAL_REQ_GET_POWER_UP,
	eEXTERNAL_REQ_REMOVE_ADS = IN_APP_REQUEST
}

public class ExternalInterfaceHandler
{
	public delegate void ReceivedCallBack(eEXTERNAL_REQ_TYPE type, string data, string result);

	public static readonly ExternalInterfaceHandler Instance = new ExternalInterfaceHandler();

	internal bool mbStorePaid;

	public void SendRequest(eEXTERNAL_REQ_TYPE type, string data = "", ReceivedCallBack callback = null)
	{
		Debug.Log("platform request: " + type + " \"" + data + "\"");
		if (callback != null)
		{
			callback(type, data, mbStorePaid ? "true" : "false");
		}
	}
}
