using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The rules of the action kit that the game rests on.
public class ActionTests
{
	[Fact]
	public void SequencesRunInOrderPauseHoldsAndRepeatGoesOnForever()
	{
		using Game game = new Game();
		List<string> calls = new List<string>();
		GameObject target = new GameObject("Target");
		GameObject holder = new GameObject();
		CMoveTo move = holder.AddComponent<CMoveTo>();
		move.actionWith(target, new Vector3(6f, 0f, 0f), 1f);
		CCallFunc call = holder.AddComponent<CCallFunc>();
		call.actionWithCallBack(() => calls.Add("called at x " + target.transform.position.x));
		CSequence sequence = holder.AddComponent<CSequence>();
		sequence.actionWithActions(move, call);
		sequence.runAction();
		game.Run("wait 0.5");
		Assert.Equal(3f, target.transform.position.x, 1);
		sequence.pauseAction();
		game.Run("wait 1");
		Assert.Equal(3f, target.transform.position.x, 1);
		Assert.Empty(calls);
		sequence.resumeAction();
		game.Run("wait 0.6");
		Assert.Equal(new[] { "called at x 6" }, calls);

		CRotateTo turn = holder.AddComponent<CRotateTo>();
		turn.actionWith(target, new Vector3(0f, 0f, 360f), 0.5f);
		CRepeat repeat = holder.AddComponent<CRepeat>();
		repeat.actionWithAction(turn, -1);
		repeat.runAction();
		game.Run("wait 10.25");
		Assert.Equal(180f, target.transform.eulerAngles.z, 0);
		Object.Destroy(holder);
		game.Run("wait 0.1");
		float stopped = target.transform.eulerAngles.z;
		game.Run("wait 0.2");
		Assert.Equal(stopped, target.transform.eulerAngles.z);

		target.transform.eulerAngles = new Vector3(0f, 0f, -90f);
		CRotateTo shortWay = new GameObject().AddComponent<CRotateTo>();
		shortWay.actionWith(target, Vector3.zero, 1f);
		shortWay.runAction();
		game.Run("wait 0.5");
		Assert.Equal(315f, target.transform.eulerAngles.z, 0);
	}
}
