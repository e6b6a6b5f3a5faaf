/*
 * Holds per-item data for a falling cube. Assigning type is the only place with logic: it sets
 * speed from a fixed table and rerolls angle and horizontal position from this instance's own
 * generator. The remaining properties store values unchecked, and yPosition stays 0 until a caller
 * sets it.
 */
using System;

namespace PelreDex
{
    /// <summary>
    /// Iceitem相關資訊
    /// </summary>
    public class iceCubeInfo
    {
        /// <summary>
        /// Separate from iceCube's generator; seeding from a Guid's hash gives each instance its
        /// own sequence.
        /// </summary>
        private System.Random random = new System.Random(Guid.NewGuid().GetHashCode());
        /// <summary>
        /// Ice Cube Type
        /// </summary>
        private iceCubeType _type;
        /// <summary>
        /// 遊戲開始後是否將此Item加入Game
        /// </summary>
        private Boolean _isAdding = true;
        /// <summary>
        /// 判斷是否已經加入畫面中，如果是則從集合中移除
        /// </summary>
        public Boolean isAdding
        {
            get
            {
                return _isAdding;
            }
            set
            {
                _isAdding = value;
            }
        }
        /// <summary>
        /// Ice Cube Type
        /// 設定不同Ice Cube型態之下降速度
        /// </summary>
        public iceCubeType type
        {
            get
            {
                return _type;
            }
            set
            {
                // Speeds by type: sunblock 5, sunglasses 3, bomb and fan 2, sandals and xx 1; any
                // other value keeps the previous speed.
                if (value == iceCubeType.bomb)
                {
                    speed = 2;
                }
                else if (value == iceCubeType.fan)
                {
                    speed = 2;
                }
                else if (value == iceCubeType.sandals)
                {
                    speed = 1;
                }
                else if (value == iceCubeType.sunblock)
                {
                    speed = 5;
                }
                else if (value == iceCubeType.sunglasses)
                {
                    speed = 3;
                }
                else if (value == iceCubeType.xx)
                {
                    speed = 1;
                }
                // Every assignment rerolls these, even with an unchanged type: degree falls in 0
                // to 359 and xPosition in -30 to 869.
                degree = random.Next(0, 360);
                xPosition = random.Next(-30, 870);
                _type = value;
            }
        }
        /// <summary>
        /// 加入速度，以便於之後可以調整關卡控制效能
        /// </summary>
        private double _speed;
        /// <summary>
        /// Speed
        /// </summary>
        public double speed
        {
            get { return _speed; }
            set { _speed = value; }
        }
        /// <summary>
        /// 旋轉度數
        /// </summary>
        private int _degree;
        /// <summary>
        /// 度數
        /// </summary>
        public int degree
        {
            get { return _degree; }
            set { _degree = value; }
        }
        /// <summary>
        /// X軸位置
        /// </summary>
        private int _xPosition;
        /// <summary>
        /// X軸位置
        /// </summary>
        public int xPosition
        {
            get { return _xPosition; }
            set { _xPosition = value; }
        }
        /// <summary>
        /// Y軸位置
        /// </summary>
        private double _yPosition;
        /// <summary>
        /// Y軸位置
        /// </summary>
        public double yPosition
        {
            get { return _yPosition; }
            set { _yPosition = value; }
        }
    }
}
