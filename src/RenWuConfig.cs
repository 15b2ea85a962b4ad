/*
 * Plain record of one row filled by RenWuConfigData.init, with two integer constants alongside its
 * fields.
 */
using System;

public class RenWuConfig{
	/// <summary>
	/// 前往
	/// </summary>
	public const int QianWang = 2;
	public const int LingQu = 1;
    public int Id;
    public String name;
    public String desc;
    public String icon;
    public int unlockLevel;
	public int lingquTian;
	public String trackType;
	public int times;
	public int zhutangtai;
	public String jianglidesc;
}
