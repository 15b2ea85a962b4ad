/*
 * Holds a success flag and an initially empty list of integer position ids.
 */
using System.Collections.Generic;

public class TenChoujiangResponseInfo
{
	public bool isSuccess;
	public List<int> PositonIDs=new List<int>();
	public TenChoujiangResponseInfo()
	{ 
	}
}
