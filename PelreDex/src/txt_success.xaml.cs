/*
 * Shows a result message and picture for the iceCubeType passed to the constructor and lets the
 * user download and save a wallpaper of that picture. The constructor calls ShowWord, which picks
 * the variant and records it in whichOne. A size button click uses currentIct, whichOne and the
 * button's DataContext index to pick a URL from the fallingBall.Drop arrays and starts an
 * asynchronous download. The downloaded stream waits in picStream until the save button writes it
 * to a user-chosen file. The download storyboard runs from the size click until the download fails
 * or the save handler stops it.
 */
using System;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.IO;
using fallingBall;

namespace PelreDex {
    public enum iceCubeType { sandals, fan, sunglasses, sunblock , xx, bomb}

    public partial class txt_success : UserControl {
        /// <summary>
        /// Seeding from a new Guid's hash gives each control its own sequence, even when several
        /// are created close together.
        /// </summary>
        Random random = new Random(Guid.NewGuid().GetHashCode());
        Stream picStream;

        iceCubeType currentIct =iceCubeType.sandals ;

        /// <summary>
        /// 2 means the second variant. ShowWord lowers it to 1 for the first variant, and
        /// imgSize_Click reads it to choose between the 01 and 02 URL arrays.
        /// </summary>
        int whichOne = 2;

        public txt_success(iceCubeType ict) {
            InitializeComponent();
            currentIct = ict;
            ShowWord(ict);
        }

        /// <summary>
        /// For sandals, fan and sunglasses, random.Next(0, 3) returns 0, 1 or 2, so the first
        /// variant shows one time in three. Sunblock always uses its single variant, and xx and
        /// bomb match no branch, leaving the text and image unchanged.
        /// </summary>
        private void ShowWord(iceCubeType ict) {
            if (ict == iceCubeType.sandals) {
                if (random.Next(0, 3) == 1) {
                    txtResultWords.Text = "第一次在溪邊釣魚~~釣不到你不要笑我喔! >o<";
                    img.Source = new BitmapImage(new Uri("image/ResultSandals01.jpg" , UriKind.Relative) );
                    whichOne = 1;
                } else {
                    txtResultWords.Text = "山上的風好舒服涼爽喔!~謝謝你帶我來這裡! ^w^";
                    img.Source = new BitmapImage(new Uri("image/ResultSandals02.jpg", UriKind.Relative));
                }
            } else if (ict == iceCubeType.fan) {
                if (random.Next(0, 3) == 1) {
                    txtResultWords.Text = "今天晚上的你看起來好像跟平常不一樣 >///<";
                    img.Source = new BitmapImage(new Uri("image/ResultFan01.jpg", UriKind.Relative));
                    whichOne = 1;
                } else {
                    txtResultWords.Text = " 以前就很想跟你一起來參加廟會活動呢! ^///^";
                    img.Source = new BitmapImage(new Uri("image/ResultFan02.jpg", UriKind.Relative));
                }
            } else if (ict == iceCubeType.sunglasses) {
                if (random.Next(0, 3) == 1) {
                    txtResultWords.Text = "要堆什麼造型比較好呢? 一起來想想吧! ^o^";
                    img.Source = new BitmapImage(new Uri("image/ResultSunglasses01.jpg", UriKind.Relative));
                    whichOne = 1;
                } else {
                    txtResultWords.Text = "別跑~~!一定要全身濕透才好玩嘛~~! ^w^";
                    img.Source = new BitmapImage(new Uri("image/ResultSunglasses02.jpg", UriKind.Relative));
                }
            } else if(ict==iceCubeType.sunblock){
                    txtResultWords.Text = "別這樣看著我嘛~~~可以請你幫我擦防曬乳液嗎? >///<";
                img.Source = new BitmapImage(new Uri("image/ResultSunblock01.jpg", UriKind.Relative));
                    whichOne = 1;
            }
        }

        /// <summary>
        /// The URL is passed through MainPage.Decrypt and must then form an absolute URI. Each call
        /// creates a new WebClient, so a second size click starts another request.
        /// </summary>
        private void DownloadPic(string url) {
            WebClient webClient = new WebClient();
            webClient.OpenReadCompleted += (sender, arg) => {
                // The save button is enabled only after a download succeeds, so SavePic is not
                // reached before picStream has been set by a download. A failed download stops
                // the download storyboard and leaves the button disabled; a size click tries again.
                if (arg.Error != null) {
                    download.Stop();
                    return;
                }
                picStream = arg.Result;
                btn_download.IsEnabled = true;
            };
            webClient.OpenReadAsync(new Uri(fallingBall.MainPage.Decrypt(url), UriKind.Absolute));
        }

        /// <summary>
        /// If the dialog is cancelled, nothing is read, and picStream and the enabled save button
        /// stay as they were.
        /// </summary>
        private void SavePic() {

            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = "(*.jpg)|*.jpg";
            if (saveDialog.ShowDialog() == true) {

                // The whole response is read into memory at once and the stream is disposed, so
                // the save button is disabled; a second save needs a new size click to fetch the
                // picture again.
                byte[] picBytes = new byte[picStream.Length];
                picStream.Read(picBytes, 0, (int)picStream.Length);
                picStream.Dispose();
                btn_download.IsEnabled = false;

                // Writing it to the chosen file.
                Stream file = saveDialog.OpenFile();
                file.Write(picBytes, 0, picBytes.Length);
                file.Close();
            }
        }

        /// <summary>
        /// The save button is disabled before the new request starts. Otherwise a stream from the
        /// previous size could be saved under the new label.
        /// </summary>
        private void imgSize_Click(object sender, RoutedEventArgs e) {
            download.Begin();

            btn_download.IsEnabled = false;

            Button btn = sender as Button;
            // The button's DataContext must convert to an integer within the bounds of the URL
            // array for the current type and variant.
            int index = Convert.ToInt32(btn.DataContext);
            btn_download.Content = "下載 " + btn.Content + " 桌布" ;

            string strUrl="";

            if (currentIct==iceCubeType.fan) {
                if (whichOne == 1) {
                    strUrl = fallingBall.Drop.strFan01[index];
                } else {
                    strUrl = fallingBall.Drop.strFan02[index];
                }
            } else if (currentIct == iceCubeType.sandals) {
                if (whichOne == 1) {
                    strUrl = fallingBall.Drop.strSandals01[index];
                } else {
                    strUrl = fallingBall.Drop.strSandals02[index];
                }
            } else if (currentIct == iceCubeType.sunglasses) {
                if (whichOne == 1) {
                    strUrl = fallingBall.Drop.strSunglasses01[index];
                } else {
                    strUrl = fallingBall.Drop.strSunglasses02[index];
                }
            } else if (currentIct == iceCubeType.sunblock) {
                // Sunblock has a single URL array because its whichOne is always 1.
                strUrl = fallingBall.Drop.strsunblock01[index];
            }

            DownloadPic(strUrl);
        }

        /// <summary>
        /// The storyboard is stopped even when the save dialog was cancelled.
        /// </summary>
        private void btn_download_Click(object sender, RoutedEventArgs e) {
            SavePic();
            download.Stop();
        }

    }
}
