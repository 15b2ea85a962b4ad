/*
 * Turns integer codes from game data into display text, sprite names, colour codes and Unity
 * colours through switch tables. Text for sex, attribute and quality codes comes from the
 * FountController singleton: each branch passes one of its UtiTools_ fields to getInfo, so that
 * text is only as available as that singleton. Equipment type labels and sprite names are literals
 * held here instead. Each method has a default for codes outside its table, but the defaults
 * differ: a fallback text with the code appended, the value used for code 1, white, or an empty
 * string.
 */
using UnityEngine;

namespace game.util
{
	public class UtilTools
	{
	    public UtilTools()
	    {
	    }

	    /// <summary>
	    /// Only 1 selects UtiTools_nan; every other value, including 0 and negatives, selects
	    /// UtiTools_nv.
	    /// </summary>
	    public static string GetSex(int sex)
		{	//男 == 1  其他为女
			return sex == 1 ? FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_nan) : FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_nv);
		}
		
		/// <summary>
		/// Maps an attribute code to one looked-up text; the key is chosen by the switch and the
		/// text is fetched through getInfo.
		/// </summary>
		public static string GetAttr(int attr)
		{
			// Fallback for unlisted codes: the UtiTools_zanweiqueding text, a colon and the raw
			// number, so code 40 yields that text followed by ":40".
			string result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_zanweiqueding) + ":" + attr;
			// Codes 1 to 32 each replace the fallback with a single text; anything else, such as 0
			// or 33, matches no case and keeps it.
			switch(attr){
				case 1:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_jingyurenshu);
					break;
				case 2:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_jingyuhuanshu);
					break;
				case 3:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_jingyutishu);
					break;
				case 4:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_tishushengmingjianxiu);
					break;
				case 5:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_huanshutishujianxiu);
					break;
				case 6:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_tishuhuanshujianxiu);
					break;
				case 7:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_renshufangyujianxiu);
					break;
				case 8:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_huanshufangyujianxiu);
					break;
				case 9:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_tishuhuanshujianxiu);
					break;
				case 10:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_huanshurenshujianxiu);
					break;
				case 11:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_renshushengmingjianxiu);
					break;
				case 12:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_huanshutishujianxiu);
					break;
				case 13:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_fangyurugang);
					break;
				case 14:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_renshuhuanshujianxiu);
					break;
				case 15:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_huanshushengmingjianxiu);
					break;
				case 16:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_shengmingrenshujianxiu);
					break;
				case 17:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_tishufangyujianxiu);
					break;
				case 18:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_shengmingtishujianxiu);
					break;
				case 19:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_fangyurenshujianxiu);
					break;
				case 20:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_shengminghuanshujianxiu);
					break;
				case 21:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_shengmingwangsheng);
					break;
				case 22:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_fangyushengmingjianxiu);
					break;
				case 23:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_fangyutishujianxiu);
					break;
				case 24:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_xunjierufeng);
					break;
				case 25:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_sudushengmingjianxiu);
					break;
				case 26:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_shengmingsudujianxiu);
					break;
				case 27:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_fangyuesudujianxiu);
					break;
				case 28:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_sudufangyujianxiu);
					break;
				case 29:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_sudufangyujianxiu);
					break;
				case 30:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_sudufangyujianxiu);
					break;
				case 31:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_sudufangyujianxiu);
					break;
				case 32:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_sudufangyujianxiu);
					break;
			}
			return result;
		}

		/// <summary>
		/// Quality 1 to 4 select UtiTools_ding, UtiTools_bing, UtiTools_yi and UtiTools_jia in that
		/// order.
		/// </summary>
		public static string GetQuality(int quality)
		{
			// Any other quality, such as 0, returns the UtiTools_zanweiquedingde text with ":0"
			// appended.
			string result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_zanweiquedingde) + ":" + quality;
			switch(quality){
				case 1:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_ding);
					break;
				case 2:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_bing);
					break;
				case 3:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_yi);
					break;
				case 4:
					result = FountController.GetSelf().getInfo(FountController.GetSelf().UtiTools_jia);
					break;
			}
			return result;
		}
		
		/// <summary>
		/// Returns a code string rather than a colour: quality 1 to 4 give MPXX0040 down to
		/// MPXX0037, and any other value gives the same string as quality 1.
		/// </summary>
		public static string GetWupinQualityColor(int quality)
		{
			string color = "MPXX0040";
			switch(quality){
			case 1:
				color = "MPXX0040";
				break;
			case 2:
				color = "MPXX0039";
				break;
			case 3:
				color = "MPXX0038";
				break;
			case 4:
				color = "MPXX0037";
				break;
			}
			return color;

		}

		/// <summary>
		/// Quality 1 to 4 map to white, green, blue and magenta; any other value returns white, the
		/// same as quality 1. Color is a struct, so each caller gets its own copy.
		/// </summary>
		public static Color GetDiZiQualityColor(int quality)
        {
			Color color = Color.white;
			switch (quality){
				case 1:
					color = Color.white;
					break;
				case 2:
					color = Color.green;
					break;
				case 3:
					color = Color.blue;
					break;
				case 4:
					color = Color.magenta;
					break;
			}
			return color;
        }

        /// <summary>
        /// Types 1 to 5 return fixed literal labels; any other type returns an empty string, never
        /// null, so callers should test for empty.
        /// </summary>
        public static string GetEquipType(int type)
		{
            string result = string.Empty;
			switch (type){
				case 1:
					result = "兵器";
					break;
				case 2:
					result = "头饰";
					break;
				case 3:
					result = "服饰";
					break;
				case 4:
					result = "饰品";
					break;
				case 5:
					result = "鞋子";
					break;
			}
			return result;
        }

		/// <summary>
		/// Types 1 and 2 share one sprite name, types 4 and 5 share another, and type 3 returns
		/// "68". Unknown types give an empty string, whereas GetEquipPinZhiForSpriteName falls back
		/// to a real name.
		/// </summary>
		public static string GetEquipTypeForSpriteName(int type)
		{
			string result = string.Empty;
			switch (type){
				case 1:
					result = "zhuangbei010";
					break;
				case 2:
					result = "zhuangbei010";
					break;
				case 3:
					result = "68";
					break;
				case 4:
					result = "zhuangbei009";
					break;
				case 5:
					result = "zhuangbei009";//靴子（spriteName）
					break;
			}
			return result;
		}

		/// <summary>
		/// Grades 1 to 5 map to zhuangbei015, 014, 012, 011 and 013 in that order, so the numbers
		/// do not rise with the grade. Any other grade, such as 0, falls back to zhuangbei015, the
		/// same as grade 1.
		/// </summary>
		public static string GetEquipPinZhiForSpriteName(int pz)
		{
            string result = "zhuangbei015";
            switch (pz)
            {
                case 1:
                    result = "zhuangbei015";
                    break;
                case 2:
                    result = "zhuangbei014";
                    break;
                case 3:
                    result = "zhuangbei012";
                    break;
                case 4:
                    result = "zhuangbei011";
                    break;
                case 5:
                    result = "zhuangbei013";
                    break;
            }
            return result;
		}

    }
}
