/*
 * Code-behind for a user control whose constructor only loads its markup, adding nothing else.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PelreDex
{
    public partial class txt_start : UserControl
    {
        public txt_start()
        {
            InitializeComponent();
        }
    }
}
