/*
 * Interface to fetch or check packages by ResName, Reflush with a float deltaTime, and Release.
 */
using UnityEngine;

public interface IPC
{
	IPackage	GetPackage(ResName packageName);

	bool		HasPackage(ResName packageName);

	void		Reflush(float deltaTime);

	void		Release();
}
