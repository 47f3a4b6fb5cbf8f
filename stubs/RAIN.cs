// Plain stand-in for the RAIN AI plug-in: an AI on an AIRig runs its one action every frame.
namespace RAIN.Action {

public class RAINActionAttribute : System.Attribute {
}

public abstract class RAINAction {
	public enum ActionResult { SUCCESS }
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

	// Starts, executes and stops the action.
	public void Think()
	{
		action.Start(this);
		result = action.Execute(this);
		action.Stop(this);
	}
}

public class AIRig : UnityEngine.MonoBehaviour {
	public AI AI = new AI();
	void Update() { AI.Think(); }
}
}
