/*
 * Marks each action inner so only this sequence steps it; a finished action starts the next,
 * stepped at once with 0, so zero-length ones like CCallFunc finish within the same frame.
 */
using UnityEngine;

// Runs its actions one after the other.
public class CSequence : CAction
{
	private CAction[] mActions;
	private int miCurrent;

	public void actionWithActions(params CAction[] actions)
	{
		mActions = actions;
		foreach (CAction action in actions)
		{
			action.mbInner = true;
		}
	}

	public override void runAction()
	{
		base.runAction();
		miCurrent = 0;
		mActions[0].runAction();
	}

	public override void step(float dt)
	{
		mActions[miCurrent].step(dt);
		while (mActions[miCurrent].isDone())
		{
			if (++miCurrent == mActions.Length)
			{
				mbRunning = false;
				return;
			}
			mActions[miCurrent].runAction();
			mActions[miCurrent].step(0f);
		}
	}
}
