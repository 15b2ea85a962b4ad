using UnityEngine;

/// <summary>
/// One fighter on the battle field: the spawned model, the Role script on its sprite, and whether
/// the commands have killed it. BattleManager keeps one per slot in roleDic.
/// </summary>
public class BattleRole
{
	/// <summary>
	/// The model's root, with the children spriteRole, shadow and Xuetiao.
	/// </summary>
	public GameObject battleRole;

	public Role logicRole;

	/// <summary>
	/// Set by the command whose damage took the last HP; dead roles are skipped as sources and
	/// targets and left out of the showdown.
	/// </summary>
	public bool isDead;
}
