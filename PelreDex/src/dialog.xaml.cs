/*
 * Only loads its XAML; MainPage starts its play storyboard and waits for Completed.
 */
namespace PelreDex {
    using System.Windows;
    using System.Windows.Controls;
    
    
    public partial class dialog : System.Windows.Controls.UserControl {
        
        public dialog() {
            this.InitializeComponent();
        }
    }
}
