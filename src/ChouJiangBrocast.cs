/*
 * Keeps a list of ChouJiangPerson entries, which starts empty rather than null.
 */
using System.Collections.Generic;

public class ChouJiangBrocast
{
	public List<ChouJiangPerson> persons=new List<ChouJiangPerson>();
	public ChouJiangBrocast()
	{
	}
}
