/*
 * Holds equipment upgrade tables as public static int arrays indexed by level, plus two jagged
 * tables that gather them into seven rows. The constructor replaces every array with a fresh copy
 * of the same values and rebuilds both tables from the new arrays.
 */
namespace com.game.common.config
{
    /// <summary>
    /// 装备强化
    /// </summary>
    public class EquipStrengthenConfig
    {
        public EquipStrengthenConfig()
        {
            STRONGMONEY = new int[]{134,184,234,284,334,384,434,484,534,584,634,684,734,784,834};
            STRONGPROP = new int[]{100,80,50,30,30,35,20,25,25,5,5,4,3,2,1};
            STRONGNUM = new int[]{1,1,1,3,3,3,5,5,5,7,7,7,9,9,9};
            STARMONEY = new int[]{134,184,234,284,334,384,434,484,534,584,634,684,734,784,834};
            STARPROP = new int[]{100,80,50,30,30,35,20,25,25,5,5,4,3,2,1};
            STARNUM = new int[]{1,1,1,3,3,3,5,5,5,7,7,7,9,9,9};
            CHECKMONEY = new int[]{30};
            CHECKPROP = new int[]{0,40,40,12,5,3};
            SIGNMONEY = new int[]{100};
            SIGNPROP = new int[]{0,40,40,12,5,3};
            GEMSYNTHETIZEMONEY = new int[]{134,184,234,284,334,384,434,484,534};
            GEMSYNTHETIZEPROP = new int[]{50,75,100};
            GEMINLAYMONEY = new int[]{134,184,234,284,334,384,434,484,534};
            GEMREMOVEMONEY = new int[]{134,184,234,284,334,384,434,484,534};
            // EQUIPPROP and EQUIPMONEY hold the same array objects as the fields, not copies, so a
            // write to STARPROP[0] shows in EQUIPPROP[0][0]; an array kept from before a
            // constructor call no longer matches the fields.
            EQUIPPROP = new int[][]{STARPROP,STRONGPROP,SIGNPROP,CHECKPROP,new int[]{100},new int[]{100},GEMSYNTHETIZEPROP};
            EQUIPMONEY = new int[][]{STARMONEY,STRONGMONEY,SIGNMONEY,CHECKMONEY,GEMINLAYMONEY,GEMREMOVEMONEY,GEMSYNTHETIZEMONEY};
            XILIANMONEY = new int[]{1000,1000,1000,1000,1000,1000,1000};
            PROP = 3;
        }

		/// <summary>
		/// STRONGMONEY and STARMONEY rise by 50 per level, reaching 134 + 50 × 14 = 834 at the
		/// fifteenth entry; the NUM arrays step up by 2 every three levels.
		/// </summary>
		public static int[] STRONGMONEY = new int[]{134,184,234,284,334,384,434,484,534,584,634,684,734,784,834};
		public static int[] STRONGPROP = new int[]{100,80,50,30,30,35,20,25,25,5,5,4,3,2,1};
		public static int[] STRONGNUM = new int[]{1,1,1,3,3,3,5,5,5,7,7,7,9,9,9};
		public static int[] STARMONEY = new int[]{134,184,234,284,334,384,434,484,534,584,634,684,734,784,834};
		public static int[] STARPROP = new int[]{100,80,50,30,30,35,20,25,25,5,5,4,3,2,1};
		public static int[] STARNUM = new int[]{1,1,1,3,3,3,5,5,5,7,7,7,9,9,9};
		public static int[] CHECKMONEY = new int[]{30};
		public static int[] CHECKPROP = new int[]{0,40,40,12,5,3};
		public static int[] SIGNMONEY = new int[]{100};
		public static int[] SIGNPROP = new int[]{0,40,40,12,5,3};
		public static int[] GEMSYNTHETIZEMONEY = new int[]{134,184,234,284,334,384,434,484,534};
		public static int[] GEMSYNTHETIZEPROP = new int[]{50,75,100};
		public static int[] GEMINLAYMONEY = new int[]{134,184,234,284,334,384,434,484,534};
		public static int[] GEMREMOVEMONEY = new int[]{134,184,234,284,334,384,434,484,534};
		/// <summary>
		/// Row order is STAR, STRONG, SIGN, CHECK, then gem inlay, gem removal and gem synthesis in
		/// EQUIPMONEY, with EQUIPPROP using {100} for the inlay and removal rows. These
		/// initializers must stay below the arrays they use, since static fields initialize in
		/// textual order and an earlier one would store null.
		/// </summary>
		public static int[][] EQUIPPROP = new int[][]{STARPROP,STRONGPROP,SIGNPROP,CHECKPROP,new int[]{100},new int[]{100},GEMSYNTHETIZEPROP};
		public static int[][] EQUIPMONEY = new int[][]{STARMONEY,STRONGMONEY,SIGNMONEY,CHECKMONEY,GEMINLAYMONEY,GEMREMOVEMONEY,GEMSYNTHETIZEMONEY};
		
		public static int PROP = 3; // 强化成功率
		
		public static int[] XILIANMONEY = new int[]{1000,1000,1000,1000,1000,1000,1000};
    }
}
