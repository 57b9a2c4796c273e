/*
 * Scales local x and y from their size when run to the goal over the duration; z keeps its own
 * value, since the Vector2 goal carries none.
 */
using UnityEngine;

public class CScaleTo : CAction
{
	public void actionWith(GameObject target, Vector2 scale, float duration)
	{
		actionWithTarget(target, scale, duration);
	}

	protected override Vector3 getValue()
	{
		return mTarget.transform.localScale;
	}

	protected override void setValue(Vector3 value)
	{
		mTarget.transform.localScale = new Vector3(value.x, value.y, mTarget.transform.localScale.z);
	}
}
