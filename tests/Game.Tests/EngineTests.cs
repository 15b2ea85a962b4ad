using System;
using game.util;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The engine rules the jobs rest on, through the project's own behaviours: timers (Invoke,
    /// InvokeRepeating) and OnEnable and OnDisable on SetActive. (Find on a placeholder screen and
    /// clicks reaching UIEventListener.onClick are driven by the login screen in ScreenTests; a
    /// coroutine waiting on a download by LoginTests.)
    /// </summary>
    public class EngineTests : IDisposable
    {
        private readonly GameRun run = new GameRun();

        public void Dispose()
        {
            run.Dispose();
        }

        /// <summary>
        /// Delay hides its object on Start and shows it again through Invoke after delayTime; the
        /// spending panel's countdown ticks once a second through InvokeRepeating.
        /// </summary>
        [Fact]
        public void InvokeAndInvokeRepeatingFireOnGameTime()
        {
            GameObject effect = new GameObject("effect");
            effect.AddComponent<Delay>().delayTime = 0.5f;
            run.Frames(1);
            Assert.False(effect.activeSelf);
            run.Frames(14);
            Assert.False(effect.activeSelf);
            run.Frames(1);
            Assert.True(effect.activeSelf);

            XiaoFeiGiftPanel panel = Placeholder("UI/QiYu/XiaoFeiGiftPanel").GetComponent<XiaoFeiGiftPanel>();
            panel.InitData(new Dictionary { { "data", new QyGiftInfo { time = 2, size = 0 } } });
            UILabel time = panel.transform.Find("time").GetComponent<UILabel>();
            run.Frames(1);
            Assert.Equal("00小时00分02秒", time.text);
            run.Frames(29);
            Assert.Equal("00小时00分02秒", time.text);
            run.Frames(1);
            Assert.Equal("00小时00分01秒", time.text);
            run.Frames(30);
            Assert.Equal("00小时00分00秒", time.text);
        }

        /// <summary>
        /// The menu notes on OnDisable that its group was hidden; on OnEnable it hides the group again
        /// if something showed it meanwhile.
        /// </summary>
        [Fact]
        public void SetActiveRunsOnDisableAndOnEnable()
        {
            MenuComponent menu = Placeholder("UI/MainUICtroler/Menu").GetComponent<MenuComponent>();
            run.Frames(1);
            GameObject group = menu.menuGroup.gameObject;
            Assert.False(group.activeSelf);

            menu.gameObject.SetActive(false);
            group.SetActive(true);
            menu.gameObject.SetActive(true);
            Assert.False(group.activeSelf);
        }

        private static GameObject Placeholder(string path)
        {
            return (GameObject)UnityEngine.Object.Instantiate(Resources.Load(path));
        }
    }
}
