using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using PelreDex;
using Silverlight;
using Xunit;

// The plug-in is one per process, as in a browser page.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PelreDex.Tests
{
    public class GameTests
    {
        /// <summary>
        /// Each call starts a new application as the running one. The attribute above keeps tests
        /// from overlapping on it.
        /// </summary>
        internal static MainPage StartGame(out App app) {
            app = new App();
            Plugin.Start(app);
            return (MainPage)app.RootVisual;
        }

        /// <summary>
        /// Lets the intro finish and clicks the start button, as a player does.
        /// </summary>
        internal static itemsFall StartRound(MainPage page) {
            // One frame ends the intro. Clicking start then clears cvsGame, leaving the round as
            // its only child.
            Plugin.Frame();
            Plugin.Click(page.cvsGame.Children.OfType<txt_start>().Single().btnGameStart);
            return Assert.IsType<itemsFall>(Assert.Single(page.cvsGame.Children));
        }

        /// <summary>
        /// Puts items of these types into the round's row, as catching them does.
        /// </summary>
        private static void AddToRow(itemsFall round, iceCubeType[] types) {
            foreach (iceCubeType type in types) {
                var item = new iceCube();
                item.info.type = type;
                // Goes straight into the row, without falling or catching.
                round.cubeline1.addItem(item);
            }
        }

        /// <summary>
        /// Ends the round with these items in the row and lets showResult finish.
        /// </summary>
        internal static T FinishRound<T>(MainPage page, itemsFall round, params iceCubeType[] types) {
            AddToRow(round, types);
            // One frame lets the round check the row and run showResult. The result screen must
            // then be cvsGame's only child.
            Plugin.Frame();
            return Assert.IsType<T>(Assert.Single(page.cvsGame.Children));
        }

        private static void Frames(int count) {
            for (int i = 0; i < count; i++) {
                Plugin.Frame();
            }
        }

        private static string Source(Image image) {
            // Compares the URI string as it was set, not a resolved absolute one.
            return ((BitmapImage)image.Source).UriSource.OriginalString;
        }

        [Fact]
        public void StartCapsFramesAndShowsTheStartButtonAfterTheIntro() {
            MainPage page = StartGame(out App app);
            Assert.Equal(90, app.Host.Settings.MaxFrameRate);
            Assert.IsType<dialog>(Assert.Single(page.cvsGame.Children));

            Plugin.Frame();

            // The intro dialog stays at index 0, and the start screen is added above it at index
            // 1.
            Assert.NotNull(Assert.IsType<txt_start>(page.cvsGame.Children[1]).btnGameStart);
        }

        [Fact]
        public void StartButtonStartsARoundThatRunsAndTakesTheKeys() {
            itemsFall round = StartRound(StartGame(out _));

            Plugin.KeyDown(Key.Right);
            Plugin.Frame();

            // The dish starts at 400 and moves 5 per frame, so one frame of Right gives 405. Two
            // frames of Left give 390.
            Assert.Equal(405, Canvas.GetLeft(round.ctrlDish));
        }

        [Fact]
        public void AnItemFallsEvery25FramesAtItsTypesSpeedThenFadesAndIsRemoved() {
            itemsFall round = StartRound(StartGame(out _));
            Frames(24);
            Assert.Empty(round.cvsFall.Children);
            Plugin.Frame();
            var item = Assert.IsType<iceCube>(Assert.Single(round.cvsFall.Children));
            // The expected values are written in terms of speed, so the test holds for whichever
            // type was dropped.
            Assert.Equal(-253 / item.info.speed, Canvas.GetTop(item));

            item.info.yPosition = 326 * item.info.speed - 3;
            Plugin.Frame();
            // One 0.01 step of fading after the item passes the fade line.
            Assert.Equal(0.99, item.Opacity, 5);

            item.info.yPosition = 500 * item.info.speed;
            Plugin.Frame();
            Assert.Empty(round.cvsFall.Children);
        }

        [Fact]
        public void ArrowKeysMoveAndTiltTheDishAndBothKeysHoldItWhileItLevels() {
            itemsFall round = StartRound(StartGame(out _));

            Plugin.KeyDown(Key.Left);
            Frames(2);
            Assert.Equal(390, Canvas.GetLeft(round.ctrlDish));
            // Tilt changes by 2 per frame, so two frames give -4.
            Assert.Equal(-4, round.ctrlDish.dishRotation.Rotation);

            Plugin.KeyDown(Key.Right);
            Plugin.Frame();
            Assert.Equal(390, Canvas.GetLeft(round.ctrlDish));
            // With both keys down the dish holds still and eases back to level by 0.5 per frame:
            // -4 becomes -3.5.
            Assert.Equal(-3.5, round.ctrlDish.dishRotation.Rotation);
        }

        [Theory]
        [InlineData(Key.Left, -55, -22)]
        [InlineData(Key.Right, 790, 22)]
        public void DishStopsAtItsBoundTiltsAtMost22AndEasesBackToLevel(Key key, double bound, double tilt) {
            itemsFall round = StartRound(StartGame(out _));

            Plugin.KeyDown(key);
            // 100 frames reach either bound: 400 to -55 takes 91 frames at 5 each, and 400 to 790
            // takes 78. The tilt reaches 22 after 11 frames.
            Frames(100);
            Assert.Equal(bound, Canvas.GetLeft(round.ctrlDish));
            Assert.Equal(tilt, round.ctrlDish.dishRotation.Rotation);

            Plugin.KeyUp(key);
            Frames(4);
            // Four frames at 0.5 take 22 down to 20. The remaining 20 need 40 more frames, fewer
            // than 50.
            Assert.Equal(tilt * 20 / 22, round.ctrlDish.dishRotation.Rotation);
            Frames(50);
            Assert.Equal(0, round.ctrlDish.dishRotation.Rotation);
        }

        [Fact]
        public void AnItemInTheCatchWindowGoesToTheRowAndTheRunIsShown() {
            itemsFall round = StartRound(StartGame(out _));
            Frames(25);
            var item = Assert.IsType<iceCube>(Assert.Single(round.cvsFall.Children));
            item.info.type = iceCubeType.fan;
            item.info.xPosition = 450;
            // The type, x and y are all forced, so the next frame catches the item whatever type
            // was dropped.
            item.info.yPosition = 2 * 310 - 3;

            Plugin.Frame();

            Assert.Empty(round.cvsFall.Children);
            Assert.Equal("image/item_fans.png", Source(round.cubeline1.item_01));
            Assert.Equal("1", round.ctrlDish.txt_currentQty1.txtCount.Text);
        }

        /// <summary>
        /// Each row gives the GameOver type expected, or null when the round goes on, and the
        /// itemCount left after the frame, for the items caught in order.
        /// </summary>
        [Theory]
        [InlineData(iceCubeType.fan, 4, new[] { iceCubeType.fan, iceCubeType.fan, iceCubeType.fan, iceCubeType.fan, iceCubeType.fan })]
        [InlineData(iceCubeType.xx, 1, new[] { iceCubeType.sandals, iceCubeType.xx })]
        [InlineData(iceCubeType.xx, 2, new[] { iceCubeType.fan, iceCubeType.sandals, iceCubeType.fan, iceCubeType.fan, iceCubeType.fan })]
        [InlineData(iceCubeType.xx, 1, new[] { iceCubeType.fan, iceCubeType.fan, iceCubeType.fan, iceCubeType.fan, iceCubeType.sandals })]
        [InlineData(null, 2, new[] { iceCubeType.fan, iceCubeType.fan, iceCubeType.sandals, iceCubeType.bomb })]
        public void RowEndsWithTheRightResult(iceCubeType? expected, int run, iceCubeType[] caught) {
            itemsFall round = StartRound(StartGame(out _));
            iceCubeType? result = null;
            // GameOver passes the result type as its sender.
            round.GameOver += (type, e) => result = type;

            AddToRow(round, caught);
            Plugin.Frame();

            Assert.Equal(expected, result);
            Assert.Equal(run, round.cubeline1.itemCount);
        }

        [Fact]
        public void FailScreenPlaysAndItsButtonStartsANewRound() {
            MainPage page = StartGame(out _);
            itemsFall round = StartRound(page);
            // A single xx ends the round on the fail screen.
            var fail = FinishRound<txt_fail>(page, round, iceCubeType.xx);

            Plugin.Click(fail.button);

            // A new round is a new itemsFall, not the old one reused.
            Assert.NotSame(round, Assert.IsType<itemsFall>(Assert.Single(page.cvsGame.Children)));
        }

        [Fact]
        public void SuccessScreenShowsTheTypesWordsAndPictureAndItsAgainButtonStartsANewRound() {
            MainPage page = StartGame(out _);
            itemsFall round = StartRound(page);
            var success = FinishRound<txt_success>(page, round, iceCubeType.sunblock, iceCubeType.sunblock,
                iceCubeType.sunblock, iceCubeType.sunblock, iceCubeType.sunblock);
            Assert.Equal("別這樣看著我嘛~~~可以請你幫我擦防曬乳液嗎? >///<", success.txtResultWords.Text);
            Assert.Equal("image/ResultSunblock01.jpg", Source(success.img));

            Plugin.Click(success.btn_again);

            Assert.NotSame(round, Assert.IsType<itemsFall>(Assert.Single(page.cvsGame.Children)));
        }
    }
}
