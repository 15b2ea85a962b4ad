/*
 * Interface of URL, flag and version calls keyed by ResName, plus CacheURL taking a name and
 * bytes.
 */
using UnityEngine;

public interface IPackageAdapt
{
	string GerURL1(ResName oName);
	
	string GetURL2(ResName oName);
	
	string GetURL3(ResName oName);
	
	bool IsLsion(ResName oName);
	
	bool IsRsion(ResName oName);
	
	void CacheURL(string oName,byte[] bytes);
	
	void SynchroVersion(ResName oName);
	
	void RefreshLocalVersion ();
}
