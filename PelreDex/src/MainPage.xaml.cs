/*
 * Runs the game's screen flow on the cvsGame canvas, with every overlay placed at 107,40. Once the
 * page loads, the dialog storyboard plays and then a start button appears. Clicking it clears the
 * canvas and adds a fresh itemsFall game. When that game raises GameOver, the page shows a fail
 * screen for iceCubeType.xx and a success screen built from the result type for any other type.
 * The buttons on both screens route back to button_Click, which restarts the loop.
 */
namespace PelreDex {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    
    
    public partial class MainPage : System.Windows.Controls.UserControl {

        iceCubeType GameResult;
        public MainPage() {
            this.InitializeComponent();

            this.Loaded += new RoutedEventHandler(this.MainPage_Loaded); 
        }

        private void MainPage_Loaded(object sender, RoutedEventArgs e) {
            // Detaching the handler keeps a later Loaded event, such as when the page is re-added
            // to the tree, from restarting the intro.
            this.Loaded -= new RoutedEventHandler(this.MainPage_Loaded);

           GamePlay();
        }

        private void GamePlay() {
            this.cvsGame.Children.Clear();

            dialog dia = new dialog();
            Canvas.SetLeft(dia,107);
            Canvas.SetTop(dia, 40);
            this.cvsGame.Children.Add(dia);
            // The start button is only added after the intro storyboard finishes, so the player
            // cannot start the game mid-animation.
            dia.play.Completed+=new EventHandler(dialogplay_Completed);
            dia.play.Begin();
        }
        private void dialogplay_Completed(object sender, EventArgs e) {
            txt_start start = new txt_start();
            Canvas.SetLeft(start, 107);
            Canvas.SetTop(start, 40);
            start.btnGameStart.Click += new RoutedEventHandler(button_Click);
            this.cvsGame.Children.Add(start);
        }
        private void button_Click(object sender, RoutedEventArgs e) {
            this.cvsGame.Children.Clear();

            itemsFall itcube = new itemsFall();
            itcube.GameOver += new itemsFall.ChangedEventHandler(itcube_GameOver);
            this.cvsGame.Children.Add(itcube);
            // Focusing a named element inside the game control lets its KeyDown and KeyUp events
            // bubble up to itemsFall's arrow-key handlers.
            itcube.radioButton1.Focus();
        }

        private void itcube_GameOver(iceCubeType sender, EventArgs e) {
            this.cvsGame.Children.Clear();

            // xx is treated as the losing result; every other result type is passed into
            // txt_success.
            if (sender == iceCubeType.xx) {
                txt_fail fail = new txt_fail();
                Canvas.SetLeft(fail, 107);
                Canvas.SetTop(fail, 40);
                this.cvsGame.Children.Add(fail);
                fail.play.Begin();
                fail.button.Click += new RoutedEventHandler(button_Click);

            } else {
                GameResult = sender;
                txt_success success = new txt_success(GameResult);
                Canvas.SetLeft(success, 107);
                Canvas.SetTop(success, 40);
                this.cvsGame.Children.Add(success);
                success.play.Begin();
                success.btn_again.Click += new RoutedEventHandler(button_Click);
            }
        }

        /// <summary>
        /// Rewinding to zero and playing again makes the media loop for as long as the page is
        /// shown.
        /// </summary>
        private void mediaElement1_MediaEnded(object sender, RoutedEventArgs e) {
            mediaElement1.Stop();
            mediaElement1.Position = TimeSpan.FromSeconds(0);

            mediaElement1.Play();
        }

    }
}
