using System.Windows.Controls;
using PelreDex;
using Silverlight;
using Xunit;

// The plug-in is one per process, as in a browser page.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PelreDex.Tests
{
    public class GameTests
    {
        private static MainPage StartGame(out App app) {
            app = new App();
            Plugin.Start(app);
            return (MainPage)app.RootVisual;
        }

        [Fact]
        public void StartCapsFramesAndShowsTheStartButtonAfterTheIntro() {
            MainPage page = StartGame(out App app);
            Assert.Equal(90, app.Host.Settings.MaxFrameRate);
            Assert.IsType<dialog>(Assert.Single(page.cvsGame.Children));

            Plugin.Frame();

            Assert.NotNull(Assert.IsType<txt_start>(page.cvsGame.Children[1]).btnGameStart);
        }
    }
}
