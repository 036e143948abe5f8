namespace Melroro.Windows.Forms
{
    /// <summary>
    /// 表格按钮单元格的点击事件
    /// </summary>
    public delegate void ButtonCellClickHanlder(object sender, ButtonCellClickEventArgs e);
}
