using System.IO;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The program from its start class: the built-in texts and the version check on the loading
    /// page, then the tables, the network and the login screen; and the version gate's refusal.
    /// </summary>
    public class StartTests
    {
        private const string Loading = "UI Root (2D)/Camera/Anchor/LoadingControler";
        private const string Login = GameRun.UI + "/dengluUI/LoginPanel";

        /// <summary>
        /// The loading page shows the version check in the built-in text; the login screen comes up
        /// with its form, and an empty account gets the text table's message.
        /// </summary>
        [Fact]
        public void StartsThroughTheVersionCheckToTheLoginScreen()
        {
            using (GameRun run = GameRun.Start())
            {
                run.Frames(1);
                Assert.Equal("Checking the version", run.Label(Loading + "/content"));

                run.RunUntil(() => run.Find(Login) != null);
                Assert.False(run.Find(Loading).activeSelf);
                Assert.True(run.Find(Login + "/InputName").activeInHierarchy);
                Assert.True(run.Find(Login + "/InputPassword").activeInHierarchy);
                run.Click(Login + "/ButtonLogin");
                Assert.Equal("Enter an account name and a password", run.Label(GameRun.UI + "/systeminfo(Clone)/label"));
            }
        }

        /// <summary>
        /// A local row whose minimum level is above the build's level stops the start at the update
        /// dialog: no login screen.
        /// </summary>
        [Fact]
        public void VersionGateRefusesABuildBelowTheMinimumLevel()
        {
            using (GameRun run = GameRun.Start(resources =>
            {
                string version = Path.Combine(resources, "version.txt");
                File.WriteAllText(version, File.ReadAllText(version).Replace("\t3.4.8\t-1\t8\t", "\t3.4.8\t-1\t9\t"));
            }))
            {
                run.RunUntil(() => run.Find(GameRun.UI + "/VersionTips(Clone)") != null);
                Assert.Equal("A new version is out", run.Label(GameRun.UI + "/VersionTips(Clone)/Label2"));
                run.Frames(30);
                Assert.Null(run.Find(GameRun.UI + "/dengluUI"));
            }
        }
    }
}
