/*
 * Answer panel for the test session that, on time-out, passes control to the base panel's time-out
 * handling only when the exam configuration's TestAutoTimer is "1".
 */
using System;
using System.ComponentModel;
using Melroro.ExamClient.Global;

namespace Melroro.ExamClient.Views.Test
{
    /// <summary>
    /// 测试场（"00"）的答题面板：时间用完时，只有考试机配置的TestAutoTimer为1才自动交卷
    /// </summary>
    [ToolboxItem(false)]
    public class UCTestAnswerPanel : UCAnswerPanel
    {
        protected override void ucTimeProcess1_TimeOutHander(object sender, EventArgs e)
        {
            // Any other value, including null, skips the base handling entirely.
            if ("1".Equals(ExamClientFile.ExamConfigFile.TestAutoTimer))
            {
                base.ucTimeProcess1_TimeOutHander(sender, e);
            }
        }
    }
}
