using UnityEngine;

public class CRotateTo : CAction
{
	public void actionWith(GameObject target, Vector3 eulerAngles, float duration)
	{
		actionWithTarget(target, eulerAngles, duration);
	}

	// Angles are read back in 0..360: a start more than half but less than a whole turn from the goal
	// is taken a turn nearer, so the object turns the short way; a whole turn or more is a spin.
	protected override Vector3 getValue()
	{
		Vector3 from = mTarget.transform.eulerAngles;
		return new Vector3(nearGoal(from.x, mvecTo.x), nearGoal(from.y, mvecTo.y), nearGoal(from.z, mvecTo.z));
	}

	static float nearGoal(float from, float goal)
	{
		if (goal - from > 180f && goal - from < 360f)
		{
			return from + 360f;
		}
		if (goal - from < -180f && goal - from > -360f)
		{
			return from - 360f;
		}
		return from;
	}

	protected override void setValue(Vector3 value)
	{
		mTarget.transform.eulerAngles = value;
	}
}
