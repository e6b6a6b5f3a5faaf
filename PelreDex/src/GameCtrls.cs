/*
 * Declares an empty public class with no fields, members or behaviour.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PelreDex
{
    public class GameCtrls
    {
    }
}
