/*
 * Obstacle that, when hit by a "Black" or "White" player piece, picks an explosion type from the
 * piece's progress-bar completion. It then starts the save-me step on the PlayerScript two parents
 * up.
 */
using UnityEngine;

public class ObstacleScript : MonoBehaviour {

	Vector3 mvecPlayerPos;
	void OnTriggerEnter(Collider col)
	{
		GameObject go = col.gameObject;
				if(go.name == "Black" || go.name == "White") 
		{
			mvecPlayerPos = go.transform.position;
			
			float completion = go.GetComponent<ProgrssbarScript>()._Completion;
			float opositeCompletion = 1.0f - completion;
			
			gameObject.collider.enabled = false;
			
			// For example, 0.95 gives type 1, 0.05 gives type 2 (opposite 0.95), and 0.5 gives
			// type 3.
			if(completion >= 0.9f)
			{
				go.transform.parent.transform.parent.GetComponent<PlayerScript>().PlayerExplode(1, go.transform.position);
			}
			else if(opositeCompletion >= 0.9f)
			{
				go.transform.parent.transform.parent.GetComponent<PlayerScript>().PlayerExplode(2, go.transform.position);
			}
			else
			{
				go.transform.parent.transform.parent.GetComponent<PlayerScript>().PlayerExplode(3, go.transform.position);
			}
			go.transform.parent.transform.parent.GetComponent<PlayerScript>().OnSaveMe();
		}
	}
}
