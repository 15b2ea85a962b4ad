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
	RecvMsgFromFriend,
	// Case labels in enyuanUIcontrol.CallBack whose bodies are empty; no reply sets them.
	EN_YUAN_MSG_GET,
	EN_YUAN_MSG_SET
}
