/*
 * Receives store replies from the native side and applies them. A bought power-up is credited
 * through the "BuyPopUp(Clone)" object, and removed ads are recorded in "IsAdsRemoved" and hide
 * the "RemoveAdsBtn(Clone)" button.
 */
using UnityEngine;

public class InAppHandler : MonoBehaviour
{
	public static InAppHandler instance;

	void Start ()
	{
		// The static instance is set here, so the XcodeReceiver callback that BuyPopUp passes is
		// reachable only after this Start has run.
		instance=this;
	}
	

	void Update () 
	{
	
	}
	public void PurchasePowerUp(int index)
	{
		Melvinor.PurchsePowerUp(index);
	}
	
	public void IsAdsRemoved(string result)
	{
		if(result=="true")
		{
			DataHandlerScript.SetData("IsAdsRemoved",1);
			
			GameObject.Find("RemoveAdsBtn(Clone)").SetActive(false);
			Debug.Log("\nFrom Unity:AdsRemoved");
		}
		else
		{
			DataHandlerScript.SetData("IsAdsRemoved",0);
			
			Debug.Log("\nFrom Unity:Ads Not Removed");
		}
	}
	public void PurchasedPowerUp(string isPurchased)
	{
		if(isPurchased=="true")
		{
		GameObject.Find("BuyPopUp(Clone)").GetComponent<BuyPopUp>().OnPurchaseSuccess("1");
		}
		else
		{
			Debug.Log("\n From Unity: Power Up not Purchased");
		}
	}
	public void XcodeReceiver(eEXTERNAL_REQ_TYPE type, string index, string result)
	{
		// Any result other than "true" is dropped for every request type.
		if(result == "true")
		{
			switch(type)
			{
			case eEXTERNAL_REQ_TYPE.eEXTERNAL_REQ_GET_POWER_UP:
				PurchasedPowerUp("true");
				break;
			case eEXTERNAL_REQ_TYPE.eEXTERNAL_REQ_REMOVE_ADS:
				IsAdsRemoved("true");
				break;
			}
		}
	}
}
