/*
 * A pure wait: with no target, step only adds time until the duration is reached.
 */
using UnityEngine;

public class CDelayTime : CAction
{
	public void actionWithDuration(float duration)
	{
		mfDuration = duration;
	}
}
