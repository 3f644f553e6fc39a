/*
 * Describes one caption to show on a screen: its placement rectangle, font and colours, play
 * count, date range, up to three daily on/off windows, entry and exit effects with their speeds,
 * and its text. It has no layout attributes and holds managed strings and Color values, so it is
 * an in-memory record, not a fixed byte block.
 */
using System;
using System.Drawing;


namespace LedshowYQ2018
{
    public struct Bulletin_Info
    {
        public Int32 id;                   //字幕ID
        public Int32 x;                   //字幕x坐标
        public Int32 y;                    //字幕Y坐标
        public Int32 w;                    //字幕宽度
        public Int32 h;                    //字幕高度
        public string bulletinname;        //字幕名称
        public string fontname;               //字体名称
        public Int32 fontsize;            //字幕字体大小
        public Color fontcolor;               //字体颜色
        public Color bgcolor;                 //字幕背景颜色
        public Boolean coverflag;                //覆盖标志
        public Boolean powerdownprotection;               //掉电保护标志
        public Int32 playtime;       //单个字幕播放次数
        public string startdate;              //字幕起始日期
        public string stopdate;               //字幕截止日期
        public string ontime1;                //上午时间段开始时间
        public string offtime1;               //上午时间段结束时间
        public string ontime2;                //下午时间段开始时间
        public string offtime2;               //下午时间段结束时间
        public string ontime3;                //晚间时间段开始时间
        public string offtime3;               //晚间时间段结束时间
        public Int32 display_effects;     //显示特技
        public Int32 display_speed;       //显示速度
        public Int32 clear_effects;       //退出特技
        public Int32 clear_speed;         //退出速度
        /// <summary>
        /// The unit is 10 ms per pixel step, so a value of 5 moves the text one pixel every 50 ms.
        /// </summary>
        public Int32 pixel_speed;         //滚动速度 滚动显示时,象素移动时间单位为x10ms
        public string context;                //字幕内容
    }
}
