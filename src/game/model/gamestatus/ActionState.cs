/*
 * Integer state codes for the player's action, fight, mouse, trade, team and related modes, plus
 * GameState. GameState stores one current value per category and answers, through
 * canChangeToState, whether a requested change is allowed. The setters store values without any
 * check, so callers must ask canChangeToState first. Action changes are blocked by death, chanting
 * and stall or trade sessions, and mouse changes are blocked only by death. A trade request also
 * resets the mouse state as a side effect. The codes are public static ints without readonly, so
 * code can reassign them at runtime.
 */
namespace game.model.gamestatus
{
    /// <summary>
    /// Values are compared with == in GameState.validateAction, so each code must stay distinct;
    /// note that DIE is 6 and CAIJI is 7 even though they are declared in the other order.
    /// </summary>
    public class ActionState
	{
		public static int STAND = 1;

		public static int WALK = 2;

		public static int ATTACK = 3;

		public static int CAIJI = 7;

		public static int DIE = 6;

		public static int INTONATE = 4;

		public static int ZHIYIN = 5;
		
		public static int DAZUO = 8;
		public static int TIAOYUE = 9;
        public ActionState()
        {
        }
	}

    /// <summary>
    /// canChangeToState returns true for any FIGHT_STATE request, so these values are never checked
    /// there.
    /// </summary>
    public class FightState {
	
		public static int PEACE = 1;
		public static int FIGHT = 2;
        public static int ADDFIGHT = 3;

        public FightState()
        {
        }
    }

    /// <summary>
    /// The first block of constants names the categories passed as type to canChangeToState; only
    /// ACTION, MOUSE and TRADE are checked, and every other category is allowed.
    /// </summary>
    public class GameState
	{
		public static int ACTION_STATE=1;
		public static int FIGHT_STATE=2;
		public static int MOUSE_STATE=3;
		public static int TRADE_STATE=4;
		public static int STOP_STATE=5;
		public static int PLY_PET=6;
		public static int SELF_FIGHT_STATE = 7;
        public static int TEAM_STATE = 8;//自动组队状态

		/// <summary>
		/// The int fields start at 0, which matches no ActionState or TradeState code, so before
		/// any setter runs, every action request passes validateAction.
		/// </summary>
		protected  int actionState;//动作状态

		protected  int fightState;//战斗状态

		protected  int mouseState;//鼠标状态

		protected  int trade;//交易状态

		protected  int stopState;//中断状态

		protected  int plypet;//人宠状态

        /// <summary>
        /// Both defaults are 0, the NOSELFFIGHT and NOTTEAM codes.
        /// </summary>
        protected int selfFightState = SelfFightState.NOSELFFIGHT;//自动战斗状态

        protected int teamState = TeamState.NOTTEAM;//队伍状态 0为非组队状态 1为自动组队

		protected int npctrade;//npc交易状态 0为各种状态 1为npc交易状态，用于处理与npc交易时的鼠标状态切换

		protected bool hideShow = false;//隐藏其他玩家状态   false代表不隐藏其他玩家 true为隐藏其他玩家

		protected bool isChangeCamp = false;//是否是给NPC摆摊调班

		protected bool isShift = false;//是否是shift摆摊操作  true为shift false为非shift

		protected bool caijiState = false;//采集状态  true为正在采集 false为停止采集

		protected bool isDaZuoState = false;//是否在打坐 true表示在打坐
		
		//设置是否在打坐
		public void setIsDaZuoState(bool isDaZuoState){
			this.isDaZuoState = isDaZuoState;
		}
		
		//获取是否在打坐
		public bool getIsDaZuoState(){
			return isDaZuoState;
		}
		
		public bool getCaijiState()
		{
		   return caijiState;
		}

		public void setCaijiState(bool value)
		{
			caijiState = value;
		}
		public bool getIsShift()
		{
		   return isShift;
		}

		public void setIsShift(bool value)
		{
			isShift = value;
		}
		public bool getIsChangeCamp()
		{
		   return isChangeCamp;
		}

		public void setIsChangeCamp(bool value)
		{
			isChangeCamp = value;
		}

		public bool getHideShowState()
		{
			return hideShow;
		}

		public void setHideShowState(bool value)
		{
			hideShow = value;
		}

		public int getNpcTradeState()
		{
			return npctrade;
		}

		public void setNpcTradeState(int state)
		{
			npctrade = state;
		}

		public int getTeamState()
		{
			return teamState;
		}

		public void setTeamState(int state)
		{
            teamState = state;
		}

		public int getSelfFightState()
		{
			return selfFightState;
		}

		public void setSelfFightState(int state)
		{
            selfFightState = state;
		}

		public int getPlyPet()
		{
		    return this.plypet;
		}

		public void setPlyPet(int state)
		{
			 this.plypet = state;
		}

		 public int getStopState()
		{
		    return this.stopState;
		}

		public void setStopState(int state)
		{
			 this.stopState = state;
		}

		public int getActState()
		{
		    return this.actionState;
		}

		public void setActState(int state)
		{
			 this.actionState = state;
		}
		public int getFightState()
		{
			 return this.fightState;
		}

		public void setFightState(int state)
		{
			 this.fightState = state;
		}

		public int getMouseState()
		{
				return this.mouseState;
		}

		public void setMouseState(int state)
		{
			    this.mouseState = state;
		}

		public int getTradeState()
		{
				return this.trade;
		}

		public void setTradeState(int state)
		{
			    this.trade = state;
		}

		/// <summary>
		/// Dispatches on category. For example, with actionState ATTACK, a request of
		/// (ACTION_STATE, WALK) reaches validateAction and returns false, while (ACTION_STATE,
		/// STAND) returns true.
		/// </summary>
		public bool canChangeToState(int type, int state)
		{
				if(type == GameState.ACTION_STATE)
				{
					return validateAction(state);
				}
				else if(type == GameState.FIGHT_STATE)
				{
								return true;
				}
				else if(type == GameState.MOUSE_STATE)
				{
					return mousedateAction(state);
				}
				else if(type == GameState.TRADE_STATE)
				{
					return tradeAction(state);
				}
				return true;
		}

		protected bool validateAction(int state)
		{
			// A chant or ZHIYIN request is refused while already chanting or in ZHIYIN, while
			// dead, or while stalling or trading.
			if(state == ActionState.INTONATE || state == ActionState.ZHIYIN)
			{
					if(this.actionState == ActionState.INTONATE || this.actionState == ActionState.ZHIYIN || actionState == ActionState.DIE || this.trade == TradeState.BAITAN || trade == TradeState.TRADE)
					{
						return false;
					}
					else
					{
						return true;
					}
			}
			else
			{
				// For any other action while attacking, dead, stalling or trading, only STAND
				// passes. For example, if actionState is DIE, STAND returns true and WALK returns
				// false.
				if(this.actionState == ActionState.ATTACK || this.actionState == ActionState.DIE || this.trade == TradeState.BAITAN || trade == TradeState.TRADE)
				{
						if(state != ActionState.STAND)
						{
							return false;
						}
				}
				return true;
			}
			
		}

		/// <summary>
		/// The requested mouse state is ignored; only the current action state decides.
		/// </summary>
		protected bool mousedateAction(int state)
		{
			if(this.actionState == ActionState.DIE)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Always allows the change, but it forces mouseState back to COMMON first. Even a query
		/// made through canChangeToState with TRADE_STATE therefore changes state.
		/// </summary>
		protected bool tradeAction(int state)
		{
			if(this.mouseState != MouseState.COMMON)
				{
					this.mouseState = MouseState.COMMON;
				}
			return true;
		}
    }

    /// <summary>
    /// COMMON is the value tradeAction resets the mouse state to.
    /// </summary>
    public class MouseState
	{
	   public static int COMMON=1;
       public static int POINTSKILL = 2;
	   public static int BEFORETRAED=3;
	   public static int BEFORETEAM=4;
	   public static int BEFOREREQUEST=5;
    }
    
    public class PlyPetState
	{
		  public static int OUTPLEYPET=1;
		  public static int INPLYPET=2;
    }
	
	public class SelfFightState
	{
		/// <summary>
		/// NOSELFFIGHT is 0, the initial value of GameState.selfFightState.
		/// </summary>
		public static int NOSELFFIGHT = 0;
		public static int SELFFIGHT = 1;
		public static int RENWUFIGHT = 2;

	}
	
	public class StopState
	{
		  public static int MOVE=1;
		  public static int STOP=2;
	}

	public class TeamState
	{
		/// <summary>
		/// NOTTEAM is 0, the initial value of GameState.teamState.
		/// </summary>
		public static int NOTTEAM = 0;
		public static int TEAM = 1;
	}
	
	/// <summary>交易状态
	/// 
	/// </summary>
	public class TradeState
	{
          public static int COMMON=1;
          /// <summary>
          /// BAITAN and TRADE both make validateAction refuse every action except STAND, and they
          /// also refuse chanting.
          /// </summary>
          public static int BAITAN=2;
          public static int TRADE=3;
	}
}
