/*
 * Implements the order handshake on connection 2, with every request under header byte 32.
 * SCGettheKeyCommand sends our order id and the current tick. SCsendGooglePlayResponse then either
 * reads a key, signs the order with it and broadcasts SC_TELLSERVER with the keys
 * SCTellTheServerCommand reads, or, on a 0 reply, broadcasts SC_GETTHEKEY again with the same
 * fields. SCValidateTheOrder sends an order and a validation string, and its response broadcasts
 * CONFIRM_ORDER on a 1 reply, otherwise SC_VALIDATEORDER with the same dictionary.
 */
using System;
using game.facade;
using game.facade.net;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.game.net;
using com.game.net.game.controller.goods;

namespace com.game.net.game.controller.goods
{
	internal class SCGettheKeyCommand : global::game.controller.NetBaseCommand
	{
        
		public SCGettheKeyCommand()
		{
		}

		
		public override void execute(global::PureMVC.Interfaces.INotification notification)
		{
			global::game.util.Dictionary dictionary = (global::game.util.Dictionary)notification.Body;
			string value = (string)dictionary["OurOrder"];
			string value2 = (string)dictionary["GooglePlayOrder"];
			string value3 = (string)dictionary["PackageName"];
			// The same tick is written into the request and handed to the response, where sgin
			// folds it into the signature, so the signature uses exactly the value that was sent.
			long num = DateTime.Now.Ticks;
			DebugForGame.Log("OurOrder>>>" + value);
			DebugForGame.Log("GooglePlayOrder>>>" + value2);
			DebugForGame.Log("PackageName>>>" + value3);
			IByteBuffer byteBuffer = this.getByteBuffer();
			byteBuffer.writeByte(32);
			byteBuffer.writeByte(4);
			byteBuffer.writeUTF(value);
			byteBuffer.writeLong(num);
			DebugForGame.Log("orderid>>" + value + "tick>>" + num);
			SCsendGooglePlayResponse response = new SCsendGooglePlayResponse(value, value2, num, value3);
			base.getConnect().sendBlock(byteBuffer, response, 2u);
		}
	}
	
	/// <summary>
	/// Sends header bytes 32 and 3 with the ourOrderID and googlePlay strings that
	/// SCsendGooglePlayResponse builds. SCTellTheServerResponse reacts only to faults.
	/// </summary>
	internal class SCTellTheServerCommand : global::game.controller.NetBaseCommand
	{
        
		public SCTellTheServerCommand()
		{
		}

		
		public override void execute(global::PureMVC.Interfaces.INotification notification)
		{
			global::game.util.Dictionary dictionary = (global::game.util.Dictionary)notification.Body;
			string value = (string)dictionary["ourOrderID"];
			string value2 = (string)dictionary["googlePlay"];
			IByteBuffer byteBuffer = this.getByteBuffer();
			byteBuffer.writeByte(32);
			byteBuffer.writeByte(3);
			byteBuffer.writeUTF(value);
			byteBuffer.writeUTF(value2);
			base.getConnect().sendBlock(byteBuffer, new SCTellTheServerResponse(), 2U);
		}
    }
	
	internal class SCTellTheServerResponse : BaseResponse
	{
       
		public SCTellTheServerResponse()
		{
		}

		
		public override void onFault(IByteBuffer data)
		{
			LanguageData languageReponse = global::game.util.LanguageKit.getLanguageReponse(data);
			global::game.util.NoticeManager.sendSysWindow(languageReponse);
		}

		
		public override void onSuccess(IByteBuffer data)
		{
		}
    }

	/// <summary>
	/// Sends 32, then CMD_M, then dingdanOrder and validataString. The whole dictionary goes to the
	/// response so that a retry can broadcast it unchanged.
	/// </summary>
	public class SCValidateTheOrder : global::game.controller.NetBaseCommand
	{
       
		public SCValidateTheOrder()
		{
		}

		
		public override void execute(global::PureMVC.Interfaces.INotification notification)
		{
			global::game.util.Dictionary dictionary = (global::game.util.Dictionary)notification.Body;
			IByteBuffer byteBuffer = this.getByteBuffer();
			byteBuffer.writeByte(32);
			byteBuffer.writeByte(CMD_M);
			byteBuffer.writeUTF((string)dictionary["dingdanOrder"]);
			byteBuffer.writeUTF((string)dictionary["validataString"]);
			base.getConnect().sendBlock(byteBuffer, new SCValidateTheOrderResponse(dictionary), 2U);
		}

		private int CMD_M = 3;
	}

	internal class SCValidateTheOrderResponse : BaseResponse
	{
		
		public SCValidateTheOrderResponse(global::game.util.Dictionary data)
		{
			this.data = data;
		}

		public override void onFault(IByteBuffer data)
		{
			LanguageData languageReponse = global::game.util.LanguageKit.getLanguageReponse(data);
			global::game.util.NoticeManager.sendSysWindow(languageReponse);
		}

		public override void onSuccess(IByteBuffer data)
		{
            try
            {
                // A reply of 1 confirms the order. Any other value, or a read that throws,
                // broadcasts SC_VALIDATEORDER with the original dictionary, and nothing here
                // limits how often that repeats.
                if (data.readInt() == 1)
                {
					Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("CONFIRM_ORDER", (string)this.data["dingdanOrder"]);
                }
                else
                {
                    NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_VALIDATEORDER, this.data);
                }
            }
            catch (Exception)
            {
                NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_VALIDATEORDER, this.data);
            }			
		}

		private global::game.util.Dictionary data;
	}

	
	/// <summary>
	/// Holds the order fields from SCGettheKeyCommand so the reply can either sign them or request
	/// the key again with identical values.
	/// </summary>
	internal class SCsendGooglePlayResponse : BaseResponse
	{
		
		public SCsendGooglePlayResponse(string ourOderID, string googlePlayID, long tick, string packageName)
		{
			this.ourOrderid = ourOderID;
			this.GD = googlePlayID;
			this.tick = tick;
			this.PackageName = packageName;
		}

		public override void onFault(IByteBuffer data)
		{
			LanguageData languageReponse = global::game.util.LanguageKit.getLanguageReponse(data);
			global::game.util.NoticeManager.sendSysWindow(languageReponse);
		}

		
		public override void onSuccess(IByteBuffer data)
		{
			// On 1, a UTF string follows and becomes the signing key. On 0, the key request is
			// repeated. Any other value does nothing.
			int num = data.readInt();
			if (num == 1)
			{
				string text = data.readUTF();
				global::game.util.Dictionary dictionary = new global::game.util.Dictionary();
				dictionary["ourOrderID"] = this.ourOrderid;
				string text2 = this.sgin(this.ourOrderid, this.tick, this.PackageName, this.GD, 0, text);
				// The value has the form ourOrder;package;GD;0;signature, where the literal 0
				// matches the status 0 passed to sgin.
				dictionary["googlePlay"] = string.Concat(new object[]
				{
					this.ourOrderid,
					";",
					this.PackageName,
					";",
					this.GD,
					";0;",
					text2
				});
				DebugForGame.Log(string.Concat(new string[]
				{
					"我们订单id 是》》",
					this.ourOrderid,
					"md5>>>",
					text2
				}));
				NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_TELLSERVER, dictionary);
			}
			else if (num == 0)
			{
				global::game.util.Dictionary dictionary2 = new global::game.util.Dictionary();
				dictionary2["OurOrder"] = this.ourOrderid;
				dictionary2["GooglePlayOrder"] = this.GD;
				dictionary2["PackageName"] = this.PackageName;
				NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_GETTHEKEY, dictionary2);
			}
		}

		
		/// <summary>
		/// Reverses orderId and googleid character by character, concatenates the reversed order
		/// id, timestamp, reversed google id, status and selfkey, and returns their MD5 in
		/// lowercase hex. For example, orderId "ab", timestamp 5, googleid "xy", status 0 and key
		/// "k" hash "ba5yx0k". A null orderId or googleid throws.
		/// </summary>
		public string sgin(string orderId, long timestamp, string packName, string googleid, int status, string selfkey)
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			System.Text.StringBuilder stringBuilder2 = new System.Text.StringBuilder();
			for (int i = orderId.Length - 1; i > -1; i--)
			{
				stringBuilder.Append(orderId[i]);
			}
			for (int j = googleid.Length - 1; j > -1; j--)
			{
				stringBuilder2.Append(googleid[j]);
			}
			string text = SCsendGooglePlayResponse.StringMD5Value(string.Concat(new object[]
			{
				stringBuilder.ToString(),
				timestamp,
				stringBuilder2,
				status,
				selfkey
			}));
			return text;
		}

		
		/// <summary>
		/// Hashes the UTF-8 bytes of str with MD5 and returns 32 lowercase hex digits.
		/// </summary>
		public static string StringMD5Value(string str)
		{
			System.Security.Cryptography.MD5CryptoServiceProvider md5CryptoServiceProvider = new System.Security.Cryptography.MD5CryptoServiceProvider();
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(str);
			byte[] array = md5CryptoServiceProvider.ComputeHash(bytes);
			md5CryptoServiceProvider.Clear();
			string text = string.Empty;
			for (int i = 0; i < array.Length; i++)
			{
				// ToString("X") drops a leading zero, so PadLeft restores two digits per byte. For
				// example, 0x0A gives "A", then "0A", which becomes "0a" after ToLower.
				text += array[i].ToString("X").PadLeft(2, '0');
			}
			return text.ToLower();
		}

		
		/// <summary>
		/// These match the literal reply codes 1 and 0 that onSuccess tests.
		/// </summary>
		private const int scuccess = 1;

		
		private const int failure = 0;

		
		/// <summary>
		/// The tick sent in the request, reused as the signature timestamp.
		/// </summary>
		private long tick;

		
		private string ourOrderid = string.Empty;

		
		private string GD = string.Empty;

		
		private string PackageName = string.Empty;
	}
}
