/*
 * Holds item constants as public static ints that any code can reassign: mostly eight-digit ids
 * ending in ID, small amounts ending in PRICE, and small codes ending in TYPE. Fields of one
 * family share a prefix, such as STARCHUJIID, STARCHUJIPRICE and STARTYPE. The constructor only
 * writes the same values again.
 */
namespace com.game.common.assets.model
{
	public class PropModel
	{
		/// <summary>
		/// Writes every field back to the value of its initializer, which matters only after some
		/// code has changed a field: if STARCHUJIPRICE was set to 4, new PropModel() puts it back
		/// to 3. A value changed below must be changed here too, or constructing an instance
		/// restores the old one.
		/// </summary>
		public PropModel()
		{
			STARCHUJIID = 10203174;
			STARZHONGJIID = 10203175;
			STARGAOJIID = 10203176;
			XINGHUNID = 10203186;
			ATTACHCHUJIID = 10203198;
			ATTACHZHONGJIID = 10203199;
			ATTACHGAOJIID = 10203200;
			SUCKCHUJIID = 10203201;
			SUCKZHONGJIID = 10203202;
			SUCKGAOJIID = 10203203;
			STRONGCHUJIID = 10203204;
			STRONGZHONGJIID = 10203205;
			STRONGGAOJIID = 10203206;
			HUAHUNID = 10203207;
			CHECKCHUJIID = 10205038;
			CHECKZHONGJIID = 10205039;
			CHECKGAOJIID = 10205040;
			JINGANGSHAID = 10204224;
			SIGNCHUJIID = 10204222;
			SIGNGAOJIID = 10204223;
			YOUNGCHUJIID = 12070001;
			YOUNGZHONGJIID = 10409097;
			YOUNGGAOJIID = 10409098;
			YOUNGCHAOJIID = 10409099;
			PETSTRONGCHUJIID = 12060001;
			PETSTRONGZHONGJIID = 12060002;
			PETSTRONGGAOJIID = 12060003;
			PETHOMEID = 10204221;
			QCSTONEID = 13020001;
			EQUIPUPID = 90000788;
			FABAOSANWEIZHENHUOID = 90000819;
			FABAOSHENCUISHENCUZHINUID = 90000836;
			STARCHUJIPRICE = 3;
			STARZHONGJIPRICE = 5;
			STARGAOJIPRICE = 10;
			XINGHUNPRICE = 10;
			ATTACHCHUJIPRICE = 1;
			ATTACHZHONGJIPRICE = 5;
			ATTACHGAOJIPRICE = 10;
			SUCKCHUJIPRICE = 2;
			SUCKZHONGJIPRICE = 4;
			SUCKGAOJIPRICE = 6;
			STRONGCHUJIPRICE = 5;
			STRONGZHONGJIPRICE = 10;
			STRONGGAOJIPRICE = 15;
			HUAHUNPRICE = 8;
			CHECKCHUJIPRICE = 1;
			CHECKZHONGJIPRICE = 5;
			CHECKGAOJIPRICE = 10;
			JINGANGSHAPRICE = 5;
			SIGNCHUJIPRICE = 10;
			SIGNGAOJIPRICE = 100;
			YOUNGCHUJIPRICE = 10;
			YOUNGZHONGJIPRICE = 15;
			YOUNGGAOJIPRICE = 20;
			YOUNGCHAOJIPRICE = 30;
			PETSTRONGCHUJIPRICE = 5;
			PETSTRONGZHONGJIPRICE = 8;
			PETSTRONGGAOJIPRICE = 10;
			PETHOMEPRICE = 1;
			QCSTONEPRICE = 5;
			EQUIPUCHUJIPPRICE = 3;
			FABAO_SANWEIZHENHUO_RICE = 6;
			FABAO_SHENCUZHINU_RICE = 28;
			PASSAGES_HUOLUODAN_RICE = 8;
			FABAOAGAIN_SANWEIZHENHUO_TYPE = 152;
			FABAOSHENCUI_SHENCUIZHINU_TYPE = 153;
			PASSAGES_HUOLUODAN_TYPE = 154;
			STARTYPE = 20;
			PERFECT_STARTYPE = 25;
			STONE_HOLETYPE = 66;
			ADD_STONE_TYPE = 58;
			REM_STONE_TYPE = 60;
			STONE_TYPE = 24;
			XINGHUNTYPE = 110;
			ATTACHTYPE = 21;
			SUCKTYPE = 111;
			STRONGTYPE = 19;
			HUAHUNTYPE = 112;
			CHECKTYPE = 22;
			JINGANGSHATYPE = 123;
			SIGNTYPE = 23;
			PETHUANTONGLOCKWUXINGTYPE = 101;
			PETHUANTONGLOCKSKILLTYPE = 14;
			PETWEIYANG = 10;
			PETXUNYANG = 7;
			PETYANSHOU = 8;
			PETYOUNGTYPE = 12;
			PETSTRONGTYPE = 13;
			PETHOMEPTYPE = 15;
			QCSTONETYPE = 132;
			EQUIPUPTYPE = 151;
			GOODSLUCKSTONE = 200;
			flower = 11080001;
			XILIANSHI_TYPE = 26;
			SUOLINGSHI_TYPE = 27;
		}

		/// <summary>
		/// Within STAR, ATTACH, SUCK, STRONG and CHECK the CHUJI, ZHONGJI and GAOJI ids are
		/// consecutive, e.g. 10203174, 10203175 and 10203176 for STAR; SIGN has only CHUJI and
		/// GAOJI.
		/// </summary>
		public static int STARCHUJIID = 10203174;
		public static int STARZHONGJIID = 10203175;
		public static int STARGAOJIID = 10203176;
		public static int XINGHUNID = 10203186;
		public static int ATTACHCHUJIID = 10203198;
		public static int ATTACHZHONGJIID = 10203199;
		public static int ATTACHGAOJIID = 10203200;
		public static int SUCKCHUJIID = 10203201;
		public static int SUCKZHONGJIID = 10203202;
		public static int SUCKGAOJIID = 10203203;
		public static int STRONGCHUJIID = 10203204;
		public static int STRONGZHONGJIID = 10203205;
		public static int STRONGGAOJIID = 10203206;
		public static int HUAHUNID = 10203207;
		public static int CHECKCHUJIID = 10205038;
		public static int CHECKZHONGJIID = 10205039;
		public static int CHECKGAOJIID = 10205040;
		public static int JINGANGSHAID = 10204224;
		public static int SIGNCHUJIID = 10204222;
		public static int SIGNGAOJIID = 10204223;
		public static int YOUNGCHUJIID = 12070001;//宠物成长基础丹
		public static int YOUNGZHONGJIID = 10409097;//宠物成长青龙神
		public static int YOUNGGAOJIID = 10409098;//宠物成长白虎丹
		public static int YOUNGCHAOJIID = 10409099;//宠物成长麒麟丹
		/// <summary>
		/// PETSTRONG ids are consecutive too, 12060001 to 12060003, while YOUNGCHUJIID lies outside
		/// the 10409097 to 10409099 run of the other YOUNG ids.
		/// </summary>
		public static int PETSTRONGCHUJIID = 12060001;//宠物强化小圣石
		public static int PETSTRONGZHONGJIID = 12060002;//宠物强化大圣石
		public static int PETSTRONGGAOJIID = 12060003;//宠物强化天圣石
		public static int PETHOMEID = 10204221;//回书
		public static int QCSTONEID = 13020001;//强脚的1级石子id
		
		public static int EQUIPUPID = 90000788;//最后图片加载的id
		
		public static int FABAOSANWEIZHENHUOID = 90000819;
		public static int FABAOSHENCUISHENCUZHINUID = 90000836;
		/// <summary>
		/// Prices pair with ids by prefix and rise from CHUJI to GAOJI in every family: STAR 3, 5,
		/// 10; ATTACH 1, 5, 10; SUCK 2, 4, 6; STRONG 5, 10, 15; CHECK 1, 5, 10.
		/// </summary>
		public static int STARCHUJIPRICE = 3;
		public static int STARZHONGJIPRICE = 5;
		public static int STARGAOJIPRICE = 10;
		public static int XINGHUNPRICE = 10;
		public static int ATTACHCHUJIPRICE = 1;
		public static int ATTACHZHONGJIPRICE = 5;
		public static int ATTACHGAOJIPRICE = 10;
		public static int SUCKCHUJIPRICE = 2;
		public static int SUCKZHONGJIPRICE = 4;
		public static int SUCKGAOJIPRICE = 6;
		public static int STRONGCHUJIPRICE = 5;
		public static int STRONGZHONGJIPRICE = 10;
		public static int STRONGGAOJIPRICE = 15;
		public static int HUAHUNPRICE = 8;
		public static int CHECKCHUJIPRICE = 1;
		public static int CHECKZHONGJIPRICE = 5;
		public static int CHECKGAOJIPRICE = 10;
		public static int JINGANGSHAPRICE = 5;
		/// <summary>
		/// SIGN jumps tenfold from 10 to 100, and YOUNG has four tiers, ending with CHAOJI at 30.
		/// </summary>
		public static int SIGNCHUJIPRICE = 10;
		public static int SIGNGAOJIPRICE = 100;
		public static int YOUNGCHUJIPRICE = 10;
		public static int YOUNGZHONGJIPRICE = 15;
		public static int YOUNGGAOJIPRICE = 20;
		public static int YOUNGCHAOJIPRICE = 30;
		public static int PETSTRONGCHUJIPRICE = 5;//宠物强化小圣石
		public static int PETSTRONGZHONGJIPRICE = 8;//宠物强化大圣石
		public static int PETSTRONGGAOJIPRICE = 10;//宠物强化天圣石
		public static int PETHOMEPRICE = 1;
		public static int QCSTONEPRICE = 5;
		public static int EQUIPUCHUJIPPRICE = 3;
		
		/// <summary>
		/// The three _RICE fields, 6, 28 and 8, line up in declaration order with the TYPE codes
		/// 152, 153 and 154 below.
		/// </summary>
		public static int FABAO_SANWEIZHENHUO_RICE = 6;
		
		public static int FABAO_SHENCUZHINU_RICE = 28;
		
		public static int PASSAGES_HUOLUODAN_RICE = 8;

		
		public static int FABAOAGAIN_SANWEIZHENHUO_TYPE = 152;  // 法宝重铸
		
		public static int FABAOSHENCUI_SHENCUIZHINU_TYPE = 153; // 法宝升级
		
		public static int PASSAGES_HUOLUODAN_TYPE = 154; // 元魂视觉
		/// <summary>
		/// The codes from here on, apart from flower, are distinct values between 7 and 200, and
		/// none repeats 152, 153 or 154, so no two of them can match the same value.
		/// </summary>
		public static int STARTYPE = 20;
		public static int PERFECT_STARTYPE = 25;
		public static int STONE_HOLETYPE = 66;
		public static int ADD_STONE_TYPE = 58;
		public static int REM_STONE_TYPE = 60;
		public static int STONE_TYPE = 24;
		public static int XINGHUNTYPE = 110;
		public static int ATTACHTYPE = 21;
		public static int SUCKTYPE = 111;
		public static int STRONGTYPE = 19;
		public static int HUAHUNTYPE = 112;
		public static int CHECKTYPE = 22;
		public static int JINGANGSHATYPE = 123;
		public static int SIGNTYPE = 23;
		public static int PETHUANTONGLOCKWUXINGTYPE = 101;
		public static int PETHUANTONGLOCKSKILLTYPE = 14;//古灵精怪
		/// <summary>
		/// These three pet fields lack a TYPE suffix but hold small codes like the TYPE fields: 10,
		/// 7 and 8.
		/// </summary>
		public static int PETWEIYANG = 10;
		public static int PETXUNYANG = 7;
		public static int PETYANSHOU = 8;
		public static int PETYOUNGTYPE = 12;
		public static int PETSTRONGTYPE = 13;
		public static int PETHOMEPTYPE = 15;
		public static int QCSTONETYPE = 132;
		public static int EQUIPUPTYPE = 151;
		public static int GOODSLUCKSTONE = 200;
		/// <summary>
		/// flower holds an eight-digit value like the id fields, despite having no ID suffix and
		/// sitting among the codes.
		/// </summary>
		public static int flower = 11080001;

        // 两个新道具ID
        /**吸取石*/
        public static int XILIANSHI_TYPE = 26;

        /**锁灵石*/
        public static int SUOLINGSHI_TYPE = 27;                
	}
}
