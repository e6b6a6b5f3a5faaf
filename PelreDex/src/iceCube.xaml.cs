/*
 * Creates one falling item, picking its type at random when constructed. Setting info.type also
 * rolls the item's speed, angle and horizontal position inside iceCubeInfo, so placement reads
 * those values afterwards. The image shown follows the same type-to-picture mapping that cubeline
 * uses for its slots.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PelreDex
{
    /// <summary>
    /// 冰塊本體
    /// </summary>
    public partial class iceCube : UserControl
    {
        /// <summary>
        /// Ice Cube相關訊息，如速度，類型
        /// </summary>
        public iceCubeInfo info = new iceCubeInfo();
        /// <summary>
        /// Seeded from a new Guid's hash, giving each instance its own seed.
        /// </summary>
        private System.Random random = new System.Random(Guid.NewGuid().GetHashCode());
        public iceCube()
        {
            InitializeComponent();
            //產生Item
            int getNumber = random.Next(0, 26);
            if (getNumber >= 1 && getNumber <= 4)
            {
                info.type = iceCubeType.bomb;
            }
            else if (getNumber >= 5 && getNumber <= 10)
            {
                info.type = iceCubeType.fan;
            }
            else if (getNumber >= 11 && getNumber <= 18)
            {
                info.type = iceCubeType.sandals;
            }
            else if (getNumber == 19)
            {
                info.type = iceCubeType.sunblock;
            }
            else if (getNumber >= 20 && getNumber <= 23)
            {
                info.type = iceCubeType.sunglasses;
            }
            else
            {
                info.type = iceCubeType.xx;
            }
            // Must follow the type assignment, whose setter rolls xPosition; before it the value
            // would still be 0.
            Canvas.SetLeft(this, info.xPosition);
            info.yPosition = -256;
            //一開始就先轉動，
            iceCubeRotation.Rotation = random.Next(-45, 45);
            if (info.type == iceCubeType.bomb)
            {
                imgItem.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"image/item_boom.png", UriKind.Relative));
            }
            else if (info.type == iceCubeType.fan)
            {
                imgItem.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"image/item_fans.png", UriKind.Relative));
            }
            else if (info.type == iceCubeType.sandals)
            {
                imgItem.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"image/item_shose.png", UriKind.Relative));
            }
            else if (info.type == iceCubeType.sunblock)
            {
                imgItem.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"image/item_spf30.png", UriKind.Relative));
            }
            else if (info.type == iceCubeType.sunglasses)
            {
                imgItem.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"image/item_glasses.png", UriKind.Relative));
            }
            else if (info.type == iceCubeType.xx)
            {
                imgItem.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"image/item_close.png", UriKind.Relative));
            }
        }
    }
}
