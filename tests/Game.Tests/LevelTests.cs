using System.Collections.Generic;
using game.facade.net;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Levels and battle (B1-B7) from the main screen against the stand-in server.
    /// </summary>
    public class LevelTests
    {
        private const string Result = "UI Root (2D)/Camera/Anchor/UI/battleUI/combatResultUI(Clone)";
        private const string Failure = "UI Root (2D)/Camera/Anchor/UI/battleUI/combatFailureUI(Clone)";

        /// <summary>
        /// B3/B4: a stage's fight plays its turns to the result screen; after `lose` the next is lost.
        /// </summary>
        [Fact]
        public void StageFightEndsOnTheResultScreen()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                StartStage(run);
                run.RunUntil(() => run.Shown(Result), 6000);
                run.Server.Command("lose");
                StartStage(run);
                run.RunUntil(() => run.Shown(Failure), 6000);
            }
        }

        private static void StartStage(GameRun run)
        {
            game.util.Dictionary d = new game.util.Dictionary();
            d["big"] = 1;
            d["small"] = 101;
            d["type"] = 1;
            d["starLv"] = 0;
            NetFacade.GetInstance().SendNotification(NetFacadeCMD.CARD_START_BATTLE, d);
        }
    }
}
