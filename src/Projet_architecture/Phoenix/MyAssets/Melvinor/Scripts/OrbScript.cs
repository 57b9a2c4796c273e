/*
 * Orb that, when hit by a "Black" or "White" player piece, disables its collider, plays a blast,
 * and passes its colour with 0.1 to SetLifeVal on the PlayerScript two parents up. The blast
 * halves the orb, swaps in the texture of the other colour, and scales it back over 0.2s. It then
 * deactivates the orb after a 0.3s delay, using action components on two new GameObjects.
 */
using UnityEngine;

public class OrbScript : MonoBehaviour 
{
	public Texture2D _BlackBlast;
	public Texture2D _WhiteBlast;
	public Orbtype _eOrbType;
	GameObject actionObj1;
	GameObject actionObj2;
	void OnTriggerEnter(Collider col)
	{
		GameObject go = col.gameObject;
		if(go.name == "Black" || go.name == "White") 
		{
			// The collider is switched off first, so later contacts raise no more triggers and the
			// orb reports to the player once.
			gameObject.collider.enabled=false;
			if(_eOrbType == Orbtype.BLACK)
			{
				ExplodeOrb(0);
				// Black orbs send 0 and white orbs send 1, each with 0.1.
				go.transform.parent.transform.parent.GetComponent<PlayerScript>().SetLifeVal(0, 0.1f);
			}
			else
			{
				ExplodeOrb(1);
				go.transform.parent.transform.parent.GetComponent<PlayerScript>().SetLifeVal(1, 0.1f);
			}
		}
	}	
	void ExplodeOrb(int ch)
	{
		actionObj1=new GameObject();
		actionObj2=new GameObject();
		if(ch==0)
		{
			Vector3 dimension=gameObject.transform.localScale;
			dimension.x=dimension.x/2;
			dimension.y=dimension.y/2;
			gameObject.transform.localScale=dimension;
			gameObject.renderer.material.mainTexture=_WhiteBlast;
			dimension.x=dimension.x*2;
			dimension.y=dimension.y*2;
			CScaleTo ScaleAction=actionObj1.AddComponent<CScaleTo>();
			ScaleAction.actionWith(gameObject,new Vector2(dimension.x,dimension.y),0.2f);
			ScaleAction.runAction();

			CDelayTime DelayAction=actionObj2.AddComponent<CDelayTime>();
			DelayAction.actionWithDuration(0.3f);

			CCallFunc CallFun=actionObj2.AddComponent<CCallFunc>();
			CallFun.actionWithCallBack(DestroyOrb);
			CSequence Sequence=actionObj2.AddComponent<CSequence>();
			Sequence.actionWithActions(DelayAction,CallFun);
			Sequence.runAction();
		}
		else
		{
			Vector3 dimension=gameObject.transform.localScale;
			dimension.x=dimension.x/2;
			dimension.y=dimension.y/2;
			gameObject.transform.localScale=dimension;
			gameObject.renderer.material.mainTexture=_BlackBlast;
			dimension.x=dimension.x*2;
			dimension.y=dimension.y*2;
			CScaleTo ScaleAction=actionObj1.AddComponent<CScaleTo>();
			ScaleAction.actionWith(gameObject,new Vector2(dimension.x,dimension.y),0.2f);
			ScaleAction.runAction();
			
			CDelayTime DelayAction=actionObj2.AddComponent<CDelayTime>();
			DelayAction.actionWithDuration(0.3f);
			
			CCallFunc CallFun=actionObj2.AddComponent<CCallFunc>();
			CallFun.actionWithCallBack(DestroyOrb);
			CSequence Sequence=actionObj2.AddComponent<CSequence>();
			Sequence.actionWithActions(DelayAction,CallFun);
			Sequence.runAction();
		}
		
	
	}
	/// <summary>
	/// The check skips the call if the orb's GameObject was destroyed before the sequence fires.
	/// Otherwise the orb is only deactivated, so it stays in the scene.
	/// </summary>
	void DestroyOrb()
	{
		if(gameObject )
		{
			gameObject.SetActive(false);
		}
	}
}
