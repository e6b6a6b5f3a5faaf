/*
 * Keeps a row of five image slots that records caught items and decides when a round ends. addItem
 * is the entry point: a bomb undoes the last stored item, a close item ends the round, and any
 * other item fills the next slot and extends the run tracked by isWin. lstCubeInfo, currentICType
 * and itemCount together describe the stored items and their trailing run. Every ending is
 * reported through GameOver, and the slots exist only after Loaded has run.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;


namespace PelreDex
{
    public partial class cubeline : UserControl
    {
        //-- 設定event為ChangedEventHandler類型
        public event ChangedEventHandler GameOver;

        //-- 自訂ChangedEventHandler類型
        public delegate void ChangedEventHandler(iceCubeType ictype, EventArgs e);

        //-- 如何觸發自訂的Event
        protected virtual void OnChanged(EventArgs e, iceCubeType ictype)
        {
            // A subscriber gets the winning type on a win and xx on every other ending; with no
            // handler attached nothing happens.
            if (GameOver != null)
                GameOver(ictype, e);
        }
        /// <summary>
        /// Stored items in slot order; Count is also the index of the next free image slot and
        /// never exceeds four.
        /// </summary>
        private List<iceCubeInfo> lstCubeInfo = new List<iceCubeInfo>();
        private List<Image> lstImages = new List<Image>();
        private iceCubeType currentICType = iceCubeType.xx;
        /// <summary>
        /// Length of the trailing run of currentICType; e.g. after fan, sandals, sandals it is 2.
        /// </summary>
        public int itemCount = 0;
        public cubeline()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(cubeline_Loaded);
        }

        private void cubeline_Loaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribes so setup runs once; a new delegate with the same target and method
            // matches the one added in the constructor.
            this.Loaded -= new RoutedEventHandler(cubeline_Loaded);
            // Must precede clearAllImg, which iterates lstImages and would reset no slot on an
            // empty list.
            setAllImgInLst();
            clearAllImg();

        }
        /// <summary>
        /// 建立一個可以於程式碼操作的Image集合
        /// </summary>
        private void setAllImgInLst()
        {
            lstImages.Add(item_01);
            lstImages.Add(item_02);
            lstImages.Add(item_03);
            lstImages.Add(item_04);
            lstImages.Add(item_05);
        }
        /// <summary>
        /// 清除所有Image
        /// </summary>
        private void clearAllImg()
        {
            foreach (Image img in lstImages)
            {
                img.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"", UriKind.Relative));
            }
            lstCubeInfo.Clear();
            currentICType = iceCubeType.xx;
            itemCount = 0;
        }
        /// <summary>
        /// 清除前一個
        /// </summary>
        private void clearPreItem()
        {
            if ((lstCubeInfo.Count - 1) >= 0)
            {
                lstImages[lstCubeInfo.Count - 1].Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"", UriKind.Relative));
                lstCubeInfo.RemoveAt(lstCubeInfo.Count - 1);
            }
            currentICType = iceCubeType.xx;
            itemCount = 0;
            // Rebuilds the run from the remaining items: removing sandals from fan, fan, sandals
            // leaves fan, fan, giving currentICType fan and itemCount 2.
            foreach (iceCubeInfo info in lstCubeInfo)
            {
                if (info.type != currentICType)
                {
                    currentICType = info.type;
                    itemCount = 1;
                }
                else
                {
                    itemCount++;
                }
            }
        }
        /// <summary>
        /// 設定圖片
        /// </summary>
        /// <param name="imgPath"></param> 圖片路徑
        private void setImg(string imgPath)
        {
            // Uses the slot after the last stored item, so it must run before the item is added;
            // with four stored it draws the fifth slot, which is never stored.
            lstImages[lstCubeInfo.Count].Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(imgPath, UriKind.Relative));
        }
        /// <summary>
        /// 回傳當前圖片路徑
        /// </summary>
        /// <param name="ici"></param>
        /// <returns></returns>
        private string returnImgPath(iceCubeType ici)
        {
            if (iceCubeType.bomb == ici)
            {
                return "image/item_boom.png";
            }
            else if (iceCubeType.fan == ici)
            {
                return "image/item_fans.png";
            }
            else if (iceCubeType.sandals == ici)
            {
                return "image/item_shose.png";
            }
            else if (iceCubeType.sunblock == ici)
            {
                return "image/item_spf30.png";
            }
            else if (iceCubeType.sunglasses == ici)
            {
                return "image/item_glasses.png";
            }
            else if (iceCubeType.xx == ici)
            {
                return "image/item_close.png";
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 是重新加入Image實作
        /// </summary>
        /// <param name="ici"></param> Ice Cube
        public void addItem(iceCube ici)
        {
            // A bomb draws nothing and only undoes the last stored item, recomputing the run.
            if (ici.info.type == iceCubeType.bomb)//爆到炸彈
            {
                clearPreItem();
            }
            else if (ici.info.type == iceCubeType.xx)
            {
                // The close item is drawn in the next free slot and ends the round as a loss.
                setImg(returnImgPath(ici.info.type));
                OnChanged(EventArgs.Empty, iceCubeType.xx);
            }
            else//直接加至集合
            {
                setImg(returnImgPath(ici.info.type));
                // isWin cannot return true here, since itemCount is at most 3 before the call, so
                // its result is ignored.
                if (lstCubeInfo.Count < 4)
                {
                    lstCubeInfo.Add(ici.info);
                    isWin(ici.info.type);
                }
                else if (lstCubeInfo.Count == 4)
                {
                    //這是當WIN加入最後一個時
                    if (itemCount >= 4)
                    {
                        // Four fans leave itemCount 4; a fifth fan makes isWin true and raises
                        // GameOver with fan, while a fifth sandals resets the run and loses.
                        if (isWin(ici.info.type))
                        {
                            OnChanged(EventArgs.Empty, ici.info.type);
                        }
                        else
                        {
                            OnChanged(EventArgs.Empty, iceCubeType.xx);
                        }
                    }
                    else
                    {
                        OnChanged(EventArgs.Empty, iceCubeType.xx);
                    }
                }
                else
                {
                    OnChanged(EventArgs.Empty, iceCubeType.xx);
                }
            }

        }
        /// <summary>
        /// 是否相同判斷，相同則計算次數加1
        /// </summary>
        /// <param name="icType"></param>
        /// <returns></returns>
        private bool isWin(iceCubeType icType)
        {
            // bomb and xx never reach this method from addItem, so a win needs a fifth item of one
            // of the four other types.
            if (icType == currentICType)
            {
                //發生條件為，當前個數大於等於四
                if (itemCount == 4 && icType == iceCubeType.sunblock)
                {
                    return true;
                }
                if (itemCount == 4 && icType == iceCubeType.sunglasses)
                {
                    return true;
                }
                if (itemCount == 4 && icType == iceCubeType.fan)
                {
                    return true;
                }
                if (itemCount == 4 && icType == iceCubeType.sandals)
                {
                    return true;
                }
                itemCount++;
            }
            else
            {
                // A different type starts a new run of length one.
                itemCount = 1;
                currentICType = icType;
            }
            return false;
        }
    }
}
