// Plain stand-in for the RAIN AI plug-in: an AI on an AIRig runs its one action every frame.
namespace RAIN.Action {

public class RAINActionAttribute : System.Attribute {
}

public abstract class RAINAction {
	public enum ActionResult { SUCCESS, RUNNING }
	public string actionName;
	protected RAINAction() { newclass(); }
	public virtual void newclass() { }
	public virtual void Start(RAIN.Core.AI ai) { }
	public abstract ActionResult Execute(RAIN.Core.AI ai);
	public virtual void Stop(RAIN.Core.AI ai) { }
}
}

namespace RAIN.Core {

public class AI {
	public RAIN.Action.RAINAction action;
	public RAIN.Action.RAINAction.ActionResult? result;

	// Starts the action unless it is still running, executes it, and stops it once it has finished.
	public void Think()
	{
		if (result != RAIN.Action.RAINAction.ActionResult.RUNNING)
			action.Start(this);
		result = action.Execute(this);
		if (result != RAIN.Action.RAINAction.ActionResult.RUNNING)
			action.Stop(this);
	}
}

public class AIRig : UnityEngine.MonoBehaviour {
	public AI AI = new AI();
	void Update() { AI.Think(); }
}
}
