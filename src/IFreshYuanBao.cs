/// <summary>
/// Interface with the single parameterless method FreshYuanBao.
/// </summary>
public	interface IFreshYuanBao{
	void FreshYuanBao ();
}
