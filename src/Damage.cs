/*
 * A RAIN action registered under the name "Damage" that changes no state; Start and Stop only call
 * the base action.
 */
using UnityEngine;
using RAIN.Action;
using RAIN.Core;

[RAIN.Action.RAINActionAttribute]
[System.Serializable]
public class Damage : RAINAction
{
    public override void newclass()
    {
		actionName = "Damage";
    }

	public override void Start (RAIN.Core.AI ai)
	{
		base.Start (ai);
	}
	
	public override RAINAction.ActionResult Execute (RAIN.Core.AI ai)
	{
		// Reports success at once.
		return RAINAction.ActionResult.SUCCESS;
	}
	
	public override void Stop (RAIN.Core.AI ai)
	{
		base.Stop (ai);
	}
}
