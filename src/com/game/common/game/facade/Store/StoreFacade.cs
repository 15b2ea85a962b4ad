/*
 * Notification names in INIT and UPDATA pairs for JUXIANZHUANG, STORE, LIBAO, YUANSHEN and
 * JUNTUAN, plus UPDATA_YANBAO, which has no INIT partner. Every value equals its constant name, so
 * a match has to use the same spelling, UPDATA included.
 */
namespace com.game.common.game.facade.Store
{
	public class StoreFacade
	{
		public const string JUXIANZHUANG_INIT = "JUXIANZHUANG_INIT";
		public const string JUXIANZHUANG_UPDATA = "JUXIANZHUANG_UPDATA";
		public const string STORE_INIT = "STORE_INIT";
		public const string LIBAO_INIT = "LIBAO_INIT";
		public const string YUANSHEN_INIT = "YUANSHEN_INIT";
		public const string STORE_UPDATA = "STORE_UPDATA";
		public const string LIBAO_UPDATA = "LIBAO_UPDATA";
		public const string UPDATA_YANBAO = "UPDATA_YANBAO";
		public const string YUANSHEN_UPDATA = "YUANSHEN_UPDATA";
		
		public const string JUNTUAN_INIT = "JUNTUAN_INIT";
		public const string JUNTUAN_UPDATA = "JUNTUAN_UPDATA";
	}
}
