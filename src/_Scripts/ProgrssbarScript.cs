using UnityEngine;

// The fill of one half of the ball, black or white, from 0 to 1, shown on its renderer.
public class ProgrssbarScript : MonoBehaviour
{
	public float _Completion;

	void Update()
	{
		renderer.material.SetFloat("_Cutoff", _Completion);
	}
}
