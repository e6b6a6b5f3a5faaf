/*
 * Only loads its XAML layout; it holds no state or logic of its own.
 */
namespace PelreDex {
    using System.Windows;
    using System.Windows.Controls;
    
    
    public partial class testAnimation : System.Windows.Controls.UserControl {
        
        public testAnimation() {
            this.InitializeComponent();
        }
    }
}
