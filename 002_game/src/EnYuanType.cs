/// <summary>
/// Request and message kinds for the friends and enemies feature.
/// </summary>
public enum EnYuanType
{
	GetSystemInfo,
	GetPerson,
	GetZhanBao,
	GetAward,
	AddPerson,
	DeletePerson,
	GetFriendsLst,
	GetFriendsAddLst,
	GetFriendSearchResult,
	PostAddFriendMsg,
	AddFriendReturnMsg,
	PostDeleteFriendMsg,
	PostScanFriend,
	PostFightFriend,
	GetFriendMsgLst,
	PostMsgToFriend,
	RecvMsgFromFriend
}
