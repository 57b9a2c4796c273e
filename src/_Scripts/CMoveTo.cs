/*
 * Slides the target's world position in a straight line from where it is at runAction to the goal;
 * halfway through the duration, it is midway.
 */
using UnityEngine;

public class CMoveTo : CAction
{
	public void actionWith(GameObject target, Vector3 position, float duration)
	{
		actionWithTarget(target, position, duration);
	}

	protected override Vector3 getValue()
	{
		return mTarget.transform.position;
	}

	protected override void setValue(Vector3 value)
	{
		mTarget.transform.position = value;
	}
}
