/*
 * Holds the animation settings for one sprite: frame counts for each action, draw offsets, flags
 * and an effect path, all set once through the constructor. attack and jump default to the strings
 * "attack" and "jump" when the caller leaves them out.
 */
namespace game.model.config
{
    public class SpriteConfig
    {
        public string attack = "attack";
        public string jump = "jump";
		public string name;
		public int standCount;
		public int walkCount;
		public int damageCount;
		public int spellCount;
		public int dieCount;
		public int dazuoCount;
		public bool derc;
		public int id;
		public int offx;
		public int offy;
		public int _roffX;
		public int _roffY;
		public bool ismonster;
		public int isNew;
		public int isWuQi;
		public string equipEffectPath;
		
		public SpriteConfig(string name, int standCount, int walkCount,int damagaCount,int magicCount, int dieCount, int dazuoCount, bool derc, int offx, int offy,
            int id, int _roffX, int _roffY, bool ismonster, int isNew, int isWuQi, string equipEffectPath, string attack = "attack", string jump = "jump")
        {
			this.name = name;
			this.standCount = standCount;
			this.walkCount = walkCount;
			// The damagaCount and magicCount parameters are stored as damageCount and spellCount,
			// so positional callers must pass the damage count before the magic count.
			this.damageCount = damagaCount;
			this.spellCount = magicCount;
			this.dieCount = dieCount;
			this.dazuoCount = dazuoCount;
			this.derc = derc;
			this.id = id;
			this.offx = offx;
			this.offy = offy;
			this._roffX = _roffX;
			this._roffY = _roffY;
			this.ismonster = ismonster;
			this.isNew = isNew;//是否新版子  1是新版
			this.isWuQi = isWuQi;
            this.equipEffectPath = equipEffectPath;
            this.attack = attack;
            this.jump = jump;
		}
	}
}
