using System.Collections.Generic;

/// <summary>
/// One step of battle playback. BattleManager queues the steps turn by turn, takes them from the
/// front one at a time, preloads the 2D effects named by getTheEffetiveNames, runs exec, and calls
/// update every frame while the step is current. A step ends by calling the completion handle it
/// was built with (BattleManager.doBattleNext), which starts the next one after the given delay.
/// </summary>
public abstract class BaseCommand
{
	/// <summary>
	/// Called when a screen effect (the skill banner, an intro clip) has finished.
	/// </summary>
	public delegate void RefUIEffectCompleteDelegate();

	/// <summary>
	/// Called once when a step has finished; delay is the wait in seconds before the next step.
	/// </summary>
	public delegate void CommandCompleteDelegate(float delay);

	/// <summary>
	/// Set on the last step of each turn: when it finishes, the turn counter moves on to the turn
	/// the step belongs to.
	/// </summary>
	public bool updateTurn;

	public abstract void exec();

	public abstract void update();

	/// <summary>
	/// The 2D effects (under battleAssets/effect2d) this step plays; null when it plays none.
	/// </summary>
	public virtual List<string> getTheEffetiveNames()
	{
		return null;
	}
}
