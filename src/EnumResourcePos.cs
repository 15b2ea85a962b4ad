/// <summary>
/// Two enums: LoadingType with one member, and EnumResourcePostion with NONE, OUTER and INTERNAL.
/// </summary>
public enum LoadingType
{
    ShouLiJian, //下面有个手
}

public enum EnumResourcePostion
{
	NONE,
	OUTER,
	INTERNAL
}
