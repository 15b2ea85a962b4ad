/*
 * Groups a current and maximum free count, a single-draw cost, and two item and person lists. The
 * numbers default to -1 and the lists start empty.
 */
using System.Collections.Generic;
public class ChouJiangOpenResponseInfo
{
	public int currentFreeTime=-1;
	public int MaxFreeTime=-1;
	public int OneTimeCost=-1;
	public List<ChouJiangItem> ChouJiangItems=new List<ChouJiangItem>();
	public List<ChouJiangPerson> ChouJiangPersons=new List<ChouJiangPerson>();
	public ChouJiangOpenResponseInfo()
	{ 
	}
}
