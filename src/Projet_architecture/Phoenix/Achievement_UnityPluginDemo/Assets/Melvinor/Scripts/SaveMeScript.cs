/*
 * Save-me popup with a countdown. Once the entry animation completes, Update shrinks two progress
 * bars each frame, and when time runs out it reports the close to GameMenuScript. BtnSaveMe spends
 * one life if any remain, writes both "LifeCountInt" and "LifeCount", and closes; with no lives it
 * loads the buy popup instead. The chosen callBack runs only after the exit animation, and only
 * once mbCallBack is set.
 */
using UnityEngine;

public class SaveMeScript : GUIItemsManager 
{
	public GameObject _goGameMenu;
	
	public delegate void callBackDelegate();
	public callBackDelegate callBack;
	bool mbCallBack;

	

	GameObject mgoProgressBarWhite,mgoProgressBarBlack;
	Vector3 vectScaleProgressBarWhite,vectPositionprogressBarWhite;
	Vector3 vectScaleProgressBarBlack,vectPositionprogressBarBlack;
	/// <summary>
	/// False until OnEntryAnimationCompleted, so the countdown starts only after the popup has
	/// fully appeared. Spending a life sets it back to false, which stops the countdown.
	/// </summary>
	bool mbUpdate=false;
	/// <summary>
	/// Read only when an ImgSaveMe child holds a txtLife label. Without that label it stays 0, and
	/// BtnSaveMe always opens the buy popup.
	/// </summary>
	int miLife;
	
	
	
	void Start()
	{
		mbCallBack=false;
		Init();
		vectScaleProgressBarWhite=new Vector3(0.18f , 0.025f , 1.1f);
		vectPositionprogressBarWhite=new Vector3(0.41f , 0.125f , 1.1f);
		
		vectScaleProgressBarBlack=new Vector3(0.18f , 0.025f , 1.1f);
		vectPositionprogressBarBlack=new Vector3(0.59f , 0.125f , 1.1f);
		
		foreach(Transform child in transform) 
		{
			GameObject go=child.gameObject;

			if(go.name == "ProgressBarWhite")
			{
				mgoProgressBarWhite = go;
			}
			else if(go.name == "ProgressBarBlack")
			{
				mgoProgressBarBlack = go;
			}
			
			if(go.name=="ImgSaveMe")
			{
				foreach(Transform child1 in go.transform)
				{
					GameObject t=child1.gameObject;
					if(t.name=="txtLife")
					{
						t.GetComponent<GUIText>().material.color = Color.white;
						miLife=DataHandlerScript.GetDataInt("LifeCountInt");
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
			if(item.name == "BtnSaveMe")
			{
				if(miLife>0)
				{
					mbUpdate=false;
					miLife--;
					DataHandlerScript.SetData("LifeCountInt",miLife);
					DataHandlerScript.SetData("LifeCount",miLife.ToString());

					setTabButtonActive(0,true);
					_screenManager.closeScreenManager();
					callBack=OnSaveMeBtnClick;
					mbCallBack=true;
				}
				else
				{
					mbCallBack=true;
					_screenManager.LoadScreen("BuyPopUp");
					callBack=OnBuyPopUp;
				}
				}
		}
	}

	void Update () 
	{
		if(mbUpdate)
		{
			// Each frame the width drops by 0.001 while the position moves by 0.0005, half as
			// much, so position plus half the width stays fixed. The white bar runs from 0.32 to
			// 0.50 at the start and still ends at 0.50. After about 180 frames the width reaches 0
			// and the timeout fires.
			vectScaleProgressBarWhite.x=vectScaleProgressBarWhite.x-0.001f;
			vectPositionprogressBarWhite.x=vectPositionprogressBarWhite.x+0.0005f;
			
			vectScaleProgressBarBlack.x=vectScaleProgressBarBlack.x-0.001f;
			vectPositionprogressBarBlack.x=vectPositionprogressBarBlack.x-0.0005f;
			
			if(vectScaleProgressBarWhite.x>0)
			{
				mgoProgressBarWhite.transform.localScale = vectScaleProgressBarWhite;
				mgoProgressBarWhite.transform.position = vectPositionprogressBarWhite;
				
				mgoProgressBarBlack.transform.localScale = vectScaleProgressBarBlack;
				mgoProgressBarBlack.transform.position = vectPositionprogressBarBlack;
			}
			else 
			{
				mbUpdate=false;
				OnCloseBtnClick();
			}
		}
	}
	public override void OnExitAnimationCompleted()
	{
		if(mbCallBack)
		{
			callBack();
		}
		
	}
	public override void OnEntryAnimationCompleted()
	{
		mbUpdate=true;
	}
	public void OnSaveMeBtnClick()
	{
		_goGameMenu.GetComponent<GameMenuScript>().OnSaveMeBtnClick();
	}
	public void OnCloseBtnClick()
	{
		_goGameMenu.GetComponent<GameMenuScript>().OnSaveMeClose();
	}
	public void OnBuyPopUp()
	{
		_goGameMenu.GetComponent<GameMenuScript>().OnBuyPopUp();
	}
}
