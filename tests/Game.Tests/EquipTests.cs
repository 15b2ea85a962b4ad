using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The equipment jobs from the main screen against the stand-in server: the equipment screen
    /// and the forge panel it opens.
    /// </summary>
    public class EquipTests
    {
        private const string Equip = GameRun.UI + "/equipUI(Clone)";
        private const string EquipButton = "UI Root (2D)/Camera/TopRight/Panel(Clone)/Shiji/equipUI";
        private const string Page = Equip + "/uiGrid/EquipListitem_0";

        /// <summary>
        /// The screen lists the record's equipment, best first, nobody wearing it.
        /// </summary>
        [Fact]
        public void EquipmentScreenListsTheRecord()
        {
            using (GameRun run = GameRun.InTheGame())
            {
                run.Click(EquipButton);
                run.RunUntil(() => run.Shown(Page + "/EquipAboutUI_2/info"));
                string[] names = run.Server.Tables.Equips.Take(3).Select(e => "[ffffff]" + e.Name + "[-]").Reverse().ToArray();
                Assert.Equal(names, Enumerable.Range(0, 3).Select(i => run.Label(Page + "/EquipAboutUI_" + i + "/info/LabelName")).ToArray());
                Assert.Equal("1lv", run.Label(Page + "/EquipAboutUI_0/info/LabelLevel"));
                Assert.Equal("", run.Label(Page + "/EquipAboutUI_0/info/LabelEquip"));
            }
        }
    }
}
