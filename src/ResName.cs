/// <summary>
/// Name of a resource package, as the package interfaces (IPC, IPackage, IPackageAdapt) take it.
/// </summary>
public class ResName
{
}
