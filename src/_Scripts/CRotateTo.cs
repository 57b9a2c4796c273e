using UnityEngine;

public class CRotateTo : CAction
{
	public void actionWith(GameObject target, Vector3 eulerAngles, float duration)
	{
		actionWithTarget(target, eulerAngles, duration);
	}

	protected override Vector3 getValue()
	{
		return mTarget.transform.eulerAngles;
	}

	protected override void setValue(Vector3 value)
	{
		mTarget.transform.eulerAngles = value;
	}
}
