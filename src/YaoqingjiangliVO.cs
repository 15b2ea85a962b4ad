/*
 * Holds num, tidu and a list of YaoqingLibaoItemVo entries; the list starts out empty.
 */
using System.Collections.Generic;

public class YaoqingjiangliVO
{
	public int num;

	public int tidu;

	public List<YaoqingLibaoItemVo> libaoItems = new List<YaoqingLibaoItemVo>();
}
