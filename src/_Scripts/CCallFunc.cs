/*
 * Calls the given callback once, when its zero-length run ends; the callback must be set before
 * running.
 */
using UnityEngine;

public class CCallFunc : CAction
{
	public delegate void CallBack();

	private CallBack mCallBack;

	public void actionWithCallBack(CallBack callBack)
	{
		mCallBack = callBack;
	}

	protected override void onDone()
	{
		mCallBack();
	}
}
