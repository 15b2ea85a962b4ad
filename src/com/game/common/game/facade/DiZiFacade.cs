namespace com.game.common.game.facade
{
	/// <summary>
	/// Names for disciple events, not a facade instance.
	/// </summary>
	public class DiZiFacade
	{
		public DiZiFacade()
		{
		}
		//进阶成功
		public const string JinJie_Success = "JinJie_Success";
		//传功成功
		public const string ChuanGong_Success = "ChuanGong_Success";
		//魂魄招募
		public const string HunPoZhaoMu_Success = "HunPoZhaoMu_Success";
		//当某面板出现异常 子面板返回此事件 承接面板走 返回习武列表 流程
		public const string Return_Failure = "Return_Failure";
		
	}
}
