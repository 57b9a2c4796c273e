/*
 * The inner action is marked inner so only this repeat steps it; each time it finishes, it is
 * counted and restarted from its target's current value, until miTimes runs are done.
 */
using UnityEngine;

// Runs its action the given number of times, or forever for -1.
public class CRepeat : CAction
{
	private CAction mAction;
	private int miTimes;
	private int miDone;

	public void actionWithAction(CAction action, int times)
	{
		mAction = action;
		mAction.mbInner = true;
		miTimes = times;
	}

	public override void runAction()
	{
		base.runAction();
		miDone = 0;
		mAction.runAction();
	}

	public override void step(float dt)
	{
		mAction.step(dt);
		if (mAction.isDone())
		{
			if (miTimes != -1 && ++miDone >= miTimes)
			{
				mbRunning = false;
			}
			else
			{
				mAction.runAction();
			}
		}
	}
}
