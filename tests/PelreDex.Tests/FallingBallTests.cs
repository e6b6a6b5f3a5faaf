using Silverlight;
using Xunit;

namespace PelreDex.Tests
{
    public class FallingBallTests
    {
        [Fact]
        public void StartShowsItsMainPage() {
            var app = new fallingBall.App();
            Plugin.Start(app);
            Assert.IsType<fallingBall.MainPage>(app.RootVisual);
        }
    }
}
