/*
 * Interface for a package: count, state flags, asset lookup by ResName, three URL getters,
 * CacheURL, an asset request, and download progress as floats.
 */
using UnityEngine;

public interface IPackage
{
	int GetCount();
	
	void InputB();
	
	void OutputB();
	
	bool IsIns();
	
	bool IsFail();
	
	UnityEngine.Object GetAsset(ResName iName);

	void Release();

	bool IsBundleOut();

	void BundleOut();

	bool IsRsion();

	bool IsLsion();

	string GerURL1();
	
	string GetURL2();
	
	string GetURL3();
	
	void CacheURL();



	AssetBundleRequest GetAssetRequest(ResName iName);
	
	float GetBytesDownloaded();
	
	float GetProgress();
}
