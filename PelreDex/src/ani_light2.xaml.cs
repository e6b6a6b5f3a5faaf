/*
 * Code-behind for a user control whose constructor only loads its markup, adding no logic of its
 * own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PelreDex
{
    public partial class ani_light2 : UserControl
    {
        public ani_light2()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }
}
