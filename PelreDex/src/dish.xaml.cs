/*
 * Only loads its XAML; itemsFall drives its rotation, lights and counters.
 */
namespace PelreDex {
    using System.Windows;
    using System.Windows.Controls;
    
    
    public partial class dish : System.Windows.Controls.UserControl {
        
        public dish() {
            this.InitializeComponent();
        }
    }
}
