using UnityEngine;

// The base of the action kit: an action is a component on a holder object and runs from
// runAction() until it is done, paused or its holder is destroyed. An action inside a sequence or a
// repeat is run by that one only. A timed action takes its target from where it is to the goal.
public class CAction : MonoBehaviour
{
	protected GameObject mTarget;
	protected Vector3 mvecFrom;
	protected Vector3 mvecTo;
	protected float mfDuration;
	protected bool mbRunning;
	private float mfElapsed;
	private bool mbPaused;
	internal bool mbInner;

	public virtual void runAction()
	{
		mfElapsed = 0f;
		mbRunning = true;
		mbPaused = false;
		if (mTarget != null)
		{
			mvecFrom = getValue();
		}
	}

	public void pauseAction()
	{
		mbPaused = true;
	}

	public void resumeAction()
	{
		mbPaused = false;
	}

	public bool isDone()
	{
		return !mbRunning;
	}

	protected void actionWithTarget(GameObject target, Vector3 goal, float duration)
	{
		mTarget = target;
		mvecTo = goal;
		mfDuration = duration;
	}

	void Update()
	{
		if (mbRunning && !mbPaused && !mbInner)
		{
			step(Time.deltaTime);
		}
	}

	public virtual void step(float dt)
	{
		mfElapsed += dt;
		float t = mfDuration > 0f ? Mathf.Min(mfElapsed / mfDuration, 1f) : 1f;
		if (mTarget != null)
		{
			setValue(Vector3.Lerp(mvecFrom, mvecTo, t));
		}
		if (t >= 1f)
		{
			mbRunning = false;
			onDone();
		}
	}

	protected virtual Vector3 getValue()
	{
		return Vector3.zero;
	}

	protected virtual void setValue(Vector3 value)
	{
	}

	protected virtual void onDone()
	{
	}
}
