using com.game.net;
using game.log;

namespace game.util
{
	public class LanguageKit
	{
		/// <summary>
		/// Wire format: key string, parameter count byte, then that many strings.
		/// </summary>
		public static LanguageData getLanguage(IByteBuffer data)
		{
			string text = data.readUTF();
			Log.log("hashCoad值为：" + text + "   " + text.Length);
			Log.log("hashCoad值为：" + LanguageConfigData.getSelf().dataDic.ContainsKey(text));
			// A key missing from the config shows as an unknown error naming the key.
			LanguageData languageData;
			if (!LanguageConfigData.getSelf().dataDic.TryGetValue(text, out languageData))
			{
				languageData = new LanguageData();
				languageData.cont = "未知错误";
			}
			string text2 = null;
			text2 = string.Empty + languageData.cont;
			int num = data.readByte();
			Log.log("parameterNum:" + num);
			for (int i = 0; i < num; i++)
			{
				string text3 = data.readUTF();
				// Placeholders are 1-based: parameter 0 replaces %var1%.
				string text4 = "%var" + (i + 1) + "%";
				Log.log("strMessage1:" + text2 + "    " + text4 + "    " + text3);
				text2 = text2.Replace(text4, text3);
				Log.log("strMessage2:" + text2 + "    " + text4 + "    " + text3);
			}
			// A template containing 未知错误 is replaced by a colour-tagged message showing the key.
			if (text2 != null && text2.IndexOf("未知错误") > -1)
			{
				text2 = "[e3fd01]未知错误（" + text + ")[-]";
			}
			// The shared LanguageData entry is changed in place, so contLast holds only the latest
			// result.
			languageData.contLast = text2;
			return languageData;
		}

		/// <summary>
		/// Splits copper into 10000 per 金 and 100 per 银: 1020304 gives 102金3银4铜, and 0 gives 0铜.
		/// </summary>
		private static string returnMoneyStr(string str)
		{
			int num = int.Parse(str);
			string text = null;
			Log.log("金钱:" + num);
			if (num != 0)
			{
				int num2 = num / 10000;
				if (num2 != 0)
				{
					text = num2 + "金";
				}
				num %= 10000;
				num2 = num / 100;
				if (num2 != 0)
				{
					text = text + num2 + "银";
				}
				num %= 100;
				if (num != 0)
				{
					text = text + num + "铜";
				}
			}
			else
			{
				text = num + "铜";
			}
			return text;
		}

		public static LanguageData getLanguageReponse(IByteBuffer data)
		{
			// The leading short is read and discarded before the template.
			data.readShort();
			return getLanguage(data);
		}
	}
}
