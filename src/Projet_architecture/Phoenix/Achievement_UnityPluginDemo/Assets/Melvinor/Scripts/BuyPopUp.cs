/*
 * Shows the life-purchase popup, turns its five buy buttons into a store request, and credits
 * lives when the purchase succeeds. A buy click stores the button number under "BuyBtnIndex" and
 * sends a power-up request whose reply goes to InAppHandler.XcodeReceiver. On success,
 * InAppHandler finds this popup by name and calls OnPurchaseSuccess, which reads that index back.
 * BtnClose picks the next screen from "BuyOnMainMenu" and the life count, and the chosen callBack
 * runs after the exit animation.
 */
using UnityEngine;

public class BuyPopUp : GUIItemsManager 
{
	public GameObject _goGameMenu;
	public delegate void callBackDelegate();
	public callBackDelegate callBack;
	public AudioClip _audPopUp;
	GameObject mgolifeTxt;
	/// <summary>
	/// Holds the value of "LifeCountInt", while the label shows the separate "LifeCount" string, so
	/// both keys are written together whenever lives change.
	/// </summary>
	int miLife;
	void Start()
	{
		miLife=DataHandlerScript.GetDataInt("LifeCountInt");
		Init();
		foreach(Transform child in transform)
		{
			GameObject go=child.gameObject;
			if(go.name == "ImgBg")
			{
				foreach(Transform child1 in go.transform)
				{
					GameObject t=child1.gameObject;
					if(t.name=="txtLife")
					{
						mgolifeTxt=t;
						t.GetComponent<GUIText>().material.color = Color.black;
						t.GetComponent<GUIText>().text=DataHandlerScript.GetDataString("LifeCount");
					}
				}
			}

		}
		
	}
	public override void OnSelectedEvent (GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.ACTIVE)
		{
			Debug.Log("----- In Derived class event handle : "+item.name);
			// Stays 0 for BtnClose or any unknown item, so those never send a purchase request.
			int index=0;
			if(item.name == "BtnBuy1")
			{
				index=1;
			}
			else if(item.name == "BtnBuy2")
			{
				index=2;
			}
			else if(item.name == "BtnBuy3")
			{
				index=3;
			}
			else if(item.name == "BtnBuy4")
			{
				index=4;
			}
			else if(item.name == "BtnBuy5")
			{
				index=5;
			}
	
			else  if(item.name == "BtnClose")
			{
				Debug.Log("BtnClose");
				// callBack is set before any screen change starts, so OnExitAnimationCompleted has
				// a target.
				callBack=OnCloseBtnClick;
				if(DataHandlerScript.GetDataInt("BuyOnMainMenu")==1)
				{
					callBack=OnHomeBtnClick;
					_screenManager.closeScreenManager();
					if(DataHandlerScript.GetDataInt("Sfx")==0)
					{
						AudioSource.PlayClipAtPoint(_audPopUp,new Vector3(0,0,0));
					}
				}
				else  if(miLife>0)
				{
					_screenManager.LoadScreen("SaveMePop");
					if(DataHandlerScript.GetDataInt("Sfx")==0)
					{
						AudioSource.PlayClipAtPoint(_audPopUp,new Vector3(0,0,0));
					}
				}
				else
				{
					
					_goGameMenu.GetComponent<GameMenuScript>().OnSaveMeClose();
				}	
					}
			DataHandlerScript.SetData("BuyBtnIndex",index);
			if(index!=0)
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.eEXTERNAL_REQ_GET_POWER_UP, index + string.Empty,new ExternalInterfaceHandler.ReceivedCallBack(InAppHandler.instance.XcodeReceiver));
			}
		}
	}
	public void OnPurchaseSuccess(string val)
	{
		// Bundle sizes by button are 1→5, 2→12, 3→20, 4→35 and 5→60, and any other index adds
		// nothing. For example, 3 lives plus BtnBuy4 gives 38.
		int Index=DataHandlerScript.GetDataInt("BuyBtnIndex");
		switch(Index)
		{
			
		case 1:
			miLife+=5;
			break;
		case 2:
			miLife+=12;
			break;
		case 3:
			miLife+=20;
			break;
		case 4:
			miLife+=35;
			break;
		case 5:
			miLife+=60;
			break;
		}
		
		DataHandlerScript.SetData("LifeCountInt",miLife);
		
		DataHandlerScript.SetData("LifeCount",miLife.ToString());
		
		mgolifeTxt.GetComponent<GUIText>().text=DataHandlerScript.GetDataString("LifeCount");
		
	}
	public override void OnExitAnimationCompleted()
	{
		callBack();
	}
	void OnCloseBtnClick()
	{
	}
	void OnHomeBtnClick()
	{
		Application.LoadLevel("GameplayScene");
	}
}
