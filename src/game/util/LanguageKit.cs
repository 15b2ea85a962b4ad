/*
 * Turns a message key sent by the server, plus its parameters, into display text using
 * LanguageConfigData. getLanguage reads a UTF key, a parameter-count byte and that many UTF
 * strings, substitutes each into a %varN% placeholder, and stores the finished text in contLast on
 * the returned LanguageData. getLanguageReponse first skips a leading short and then does the
 * same.
 */
using com.game.net;
using game.log;

namespace game.util
{
	public class LanguageKit
	{
		public static LanguageData getLanguage(IByteBuffer data)
		{
			string key = data.readUTF();
			Log.log("hashCoad值为：" + key + "   " + key.Length);
			Log.log("hashCoad值为：" + LanguageConfigData.getSelf().dataDic.ContainsKey(key));
			// A key missing from the config shows as an unknown error naming the key.
			LanguageData languageData;
			if (!LanguageConfigData.getSelf().dataDic.TryGetValue(key, out languageData))
			{
				languageData = new LanguageData();
				languageData.cont = "未知错误";
			}
			string message = null;
			// Concatenating with string.Empty turns a null cont into an empty string.
			message = string.Empty + languageData.cont;
			int paramCount = data.readByte();
			Log.log("parameterNum:" + paramCount);
			for (int i = 0; i < paramCount; i++)
			{
				string paramValue = data.readUTF();
				// Parameter i fills %var(i+1)%: with parameters "a" and "b", %var1% becomes a and
				// %var2% becomes b.
				string placeholder = "%var" + (i + 1) + "%";
				Log.log("strMessage1:" + message + "    " + placeholder + "    " + paramValue);
				message = message.Replace(placeholder, paramValue);
				Log.log("strMessage2:" + message + "    " + placeholder + "    " + paramValue);
			}
			// The check runs on the finished text, so a configured message that itself contains
			// this phrase is also replaced by the colored form naming the key.
			if (message != null && message.IndexOf("未知错误") > -1)
			{
				message = "[e3fd01]未知错误（" + key + ")[-]";
			}
			languageData.contLast = message;
			return languageData;
		}

		/// <summary>
		/// Splits a copper count into units of 10000 and 100: 1234567 gives 123金45银67铜, 10000 gives
		/// only 1金, and 0 gives 0铜; text that is not an integer makes int.Parse throw.
		/// </summary>
		private static string returnMoneyStr(string copperStr)
		{
			int copper = int.Parse(copperStr);
			string moneyStr = null;
			Log.log("金钱:" + copper);
			if (copper != 0)
			{
				int unitCount = copper / 10000;
				if (unitCount != 0)
				{
					moneyStr = unitCount + "金";
				}
				copper %= 10000;
				unitCount = copper / 100;
				if (unitCount != 0)
				{
					moneyStr = moneyStr + unitCount + "银";
				}
				copper %= 100;
				if (copper != 0)
				{
					moneyStr = moneyStr + copper + "铜";
				}
			}
			else
			{
				moneyStr = copper + "铜";
			}
			return moneyStr;
		}

		public static LanguageData getLanguageReponse(IByteBuffer data)
		{
			// The leading short is read and discarded before the key is read.
			data.readShort();
			return getLanguage(data);
		}
	}
}
