/*
 * Decodes a sub-id 6 message into a new ZhaoXianClent and publishes it as a ZhaoXianClent
 * notification on ZhaoXian_Facade; any other sub-id returns before reading further. Fields are
 * read in strict wire order: an int-counted id list, then an open flag that gates a countdown and
 * a second id list, then an int-counted item list, then two countdown ints.
 */
using com.game.net;
using game.log;
using PureMVC.Patterns;

	 public class ZhaoXianServer : IService
	{
		public ZhaoXianServer()
		{
		}
		
		public void processMessage(IByteBuffer data)
		{
			int id = (((int)data.readByte()));
			if(id != 6) {
				return;
			}
			
			ZhaoXianClent zhaoXianClent = new ZhaoXianClent(6);
			
			//招贤榜单
			zhaoXianClent.InitData();
			zhaoXianClent.zhaoXianBangDanClent.idsLen = data.readInt();
			Log.log("招贤榜单 Len:"+zhaoXianClent.zhaoXianBangDanClent.idsLen);
			for(int i = 0;i<zhaoXianClent.zhaoXianBangDanClent.idsLen;i++)
			{
				zhaoXianClent.zhaoXianBangDanClent.ids.Add(data.readInt());
				Log.log("招贤榜单 id:"+zhaoXianClent.zhaoXianBangDanClent.ids[i]);
			}
			
			//活动榜单
			zhaoXianClent.huoDongBangDanClent.isHuoDongOpen = data.readBoolean();
			Log.log("活动榜单 Open :"+ zhaoXianClent.huoDongBangDanClent.isHuoDongOpen);
			// When the flag is false, neither the countdown nor the second list is on the wire, so
			// the item count is the next int read.
			if(zhaoXianClent.huoDongBangDanClent.isHuoDongOpen) {
				zhaoXianClent.huoDongBangDanClent.daojishiTianshu = data.readInt();
				zhaoXianClent.huoDongBangDanClent.idsLen = data.readInt();
				for(int i = 0;i<zhaoXianClent.huoDongBangDanClent.idsLen;i++)
				{
					zhaoXianClent.huoDongBangDanClent.ids.Add(data.readInt());
					Log.log("活动榜单 id:"+zhaoXianClent.huoDongBangDanClent.ids[i]);
				}
			}
			
			//招贤物品
			zhaoXianClent.zhaoXianWuPinLen = data.readInt();
			Log.log("招贤物品 Len: "+zhaoXianClent.zhaoXianWuPinLen);
			for(int i = 0;i<zhaoXianClent.zhaoXianWuPinLen;i++)
			{
				// Items are keyed by their position, so a count of 3 yields keys 0, 1 and 2, each
				// wrapping the int read at that step.
				zhaoXianClent.zhaoXianWuPinClentDic.Add(i,new ZhaoXianWuPinClent(data.readInt(),i));
				Log.log("招贤物品 id:"+zhaoXianClent.zhaoXianWuPinClentDic[i].Id +"   "+i);
			}
			
			//招贤刷新
			zhaoXianClent.zhaoXianLieBianSXDJS = data.readInt();
			Log.log("招贤列表自动刷新的时间的倒计时 :"+zhaoXianClent.zhaoXianLieBianSXDJS);
			
			zhaoXianClent.zhaoXianWuPinSXDJS = data.readInt();
			Log.log("招贤物品列表刷新的时间的倒计时 :"+zhaoXianClent.zhaoXianWuPinSXDJS);
			
			
			Facade.GetInstance("ZhaoXian_Facade").SendNotification("ZhaoXianClent", zhaoXianClent);
		}
	}
