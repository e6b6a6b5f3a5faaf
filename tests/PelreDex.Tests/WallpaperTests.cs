using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using fallingBall;
using Silverlight;
using Xunit;

namespace PelreDex.Tests
{
    public class WallpaperTests
    {
        /// <summary>
        /// Five sunblocks reach the success screen, whose pictures come from Drop.strsunblock01.
        /// </summary>
        private static txt_success WinWithSunblock() {
            MainPage page = GameTests.StartGame(out _);
            return GameTests.FinishRound<txt_success>(page, GameTests.StartRound(page), iceCubeType.sunblock,
                iceCubeType.sunblock, iceCubeType.sunblock, iceCubeType.sunblock, iceCubeType.sunblock);
        }

        [Fact]
        public void SizeButtonDownloadsThePictureAndDownloadSavesItToTheChosenFile() {
            // Port 0 finds a free loopback port. It is released so HttpListener can bind it, and
            // another process could take it in between.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            byte[] picture = { 0xFF, 0xD8, 1, 2, 3, 0xFF, 0xD9 };
            using var server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Start();
            // Answers exactly one request with this status. Only a 200 carries the picture.
            Task Serve(int status) => Task.Run(() => {
                HttpListenerContext context = server.GetContext();
                context.Response.StatusCode = status;
                if (status == 200) {
                    context.Response.OutputStream.Write(picture, 0, picture.Length);
                }
                context.Response.Close();
            });
            // The static entry is shared by later tests, so finally puts it back.
            string stored = Drop.strsunblock01[1];
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".jpg");
            TextWriter standardError = Console.Error;
            var page = new StringWriter();
            // Uncaught errors are written to standard error as script for the page, so capturing
            // it shows whether any were reported.
            Console.SetError(page);
            try {
                Drop.strsunblock01[1] = FallingBallTests.MakeCode("http://127.0.0.1:" + port + "/sunblock.jpg");
                txt_success success = WinWithSunblock();

                // The file is missing at the first click and there at the second.
                Task missing = Serve(404);
                Plugin.Click(success.imgSize_2);
                // The 404 must be served before the second handler waits. Otherwise both would
                // wait on the same listener and race for the first request.
                Assert.True(missing.Wait(5000));
                Task serving = Serve(200);
                Plugin.Click(success.imgSize_2);
                Assert.Equal("下載 1024x768 桌布", success.btn_download.Content);
                // Waits up to about five seconds of frames for the download to arrive and enable
                // the button.
                for (int i = 0; i < 500 && !success.btn_download.IsEnabled; i++) {
                    Thread.Sleep(10);
                    Plugin.Frame();
                }
                // The save dialog reads the path from standard input.
                Console.SetIn(new StringReader(file + "\n"));
                Plugin.Click(success.btn_download);

                Assert.True(serving.IsCompleted);
                Assert.Equal(picture, File.ReadAllBytes(file));
                Assert.False(success.btn_download.IsEnabled);
                Plugin.Frame();
                // The extra frame gives any caught error its chance to be reported. Neither the
                // 404 nor the save may leave one.
                Assert.Equal("", page.ToString());
            } finally {
                Console.SetError(standardError);
                Drop.strsunblock01[1] = stored;
                File.Delete(file);
            }
        }

        [Fact]
        public void AnUncaughtErrorIsHandledAndReportedToThePageOnTheNextFrame() {
            TextWriter standardError = Console.Error;
            var page = new StringWriter();
            Console.SetError(page);
            try {
                txt_success success = WinWithSunblock();

                // imgSize_1 uses strsunblock01[0] as stored. Its error is caught and reported only
                // on the next frame, so nothing appears before it.
                Plugin.Click(success.imgSize_1);
                Assert.Equal("", page.ToString());
                Plugin.Frame();

                // The report starts with the message Decrypt throws for that same entry.
                string message = Record.Exception(() => fallingBall.MainPage.Decrypt(Drop.strsunblock01[0])).Message;
                Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application " + message, page.ToString());
            } finally {
                Console.SetError(standardError);
            }
        }
    }
}
