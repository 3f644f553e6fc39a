namespace YBUIDesignControl_v2.YBColorComBox
{
    //定义颜色改变事件的委托
    public delegate void ColorChangedHandler(object sender, ColorChangeArgs e);
}
