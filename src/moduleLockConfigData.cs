using UnityEngine;

/// <summary>
/// mudule lock config data.
/// </summary>
public class moduleLockConfigData {

	/// <summary>
	/// 是否开启
	/// </summary>
	public bool isOpen;
	/// <summary>
	/// 模块名称
	/// </summary>
	public string name = string.Empty;
	/// <summary>
	/// 模块ID module ID
	/// </summary>
	public short id = -1;
	/// <summary>
	/// 模块未开启的提示close Tips
	/// </summary>
	public string CloseTips = string.Empty;
	/// <summary>
	/// Defaults: closed, id -1, empty name and tip until Init fills them.
	/// </summary>
	public moduleLockConfigData ()
	{
		
	}
	
}
