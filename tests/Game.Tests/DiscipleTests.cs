using Xunit;
using static Game.Tests.GameRun;

namespace Game.Tests
{
    /// <summary>
    /// The disciple jobs (issue 13): the disciple list and a disciple's screens, advancing, skills,
    /// meridians, transfer and recruiting, driven from the main screen.
    /// </summary>
    public class DiscipleTests
    {
        private const string List = UI + "/diziListUI(Clone)";
        private const string About = UI + "/diziAboutUI(Clone)";
        private const string Info = About + "/Panel/diziInfoUI";

        private static void OpenDisciple(GameRun run, int showId)
        {
            run.Click("UI Root (2D)/Camera/TopRight/Panel(Clone)/Shiji/diziListUI");
            run.RunUntil(() => run.Shown(List + "/DiZiPanel/DraggablePanel/UIGrid/diziListItem_" + showId));
            run.Click(List + "/DiZiPanel/DraggablePanel/UIGrid/diziListItem_" + showId);
            run.RunUntil(() => run.Shown(About + "/name"));
        }

        /// <summary>
        /// R1: the list shows the record's disciples; a row opens that disciple's screen.
        /// </summary>
        [Fact]
        public void TheListOpensADisciplesScreen()
        {
            using (GameRun run = InTheGame())
            {
                OpenDisciple(run, 10002);
                Assert.Equal("[238e23]Monk[-]", run.Label(List + "/DiZiPanel/DraggablePanel/UIGrid/diziListItem_10002/name"));
                Assert.Equal("[238e23]Monk[-]", run.Label(About + "/name"));
                Assert.Equal("[000000]100", run.Label(Info + "/LabelQixue"));
            }
        }
    }
}
