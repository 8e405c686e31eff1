namespace GARVORO
{
    /// <summary>
    /// 前端可见三种状态
    /// </summary>
    public enum ControlState
    {
        /// <summary>
        /// First member has value zero, so an unset ControlState field means Normal.
        /// </summary>
        Normal,
        Hover,
        Pressed
    }


    /// <summary>
    /// 圆角样式
    /// </summary>
    public enum RoundStyle
    {
        /// <summary>
        /// Zero value, so an unset RoundStyle means no rounded corners.
        /// </summary>
        None,        //无
        Top,         //上半部分
        Bottom,      //下半部分
        Left,        //左半部分
        Right,       //右半部分
        All          //全部
    }
}
