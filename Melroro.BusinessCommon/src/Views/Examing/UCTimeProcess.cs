/*
 * Counts an exam clock up once a second and shows total and remaining time in whole minutes, or in
 * seconds under the last minute. Start sets the total and used time and starts a
 * System.Timers.Timer. Its ticks are sent to the UI thread through the SynchronizationContext
 * captured at construction. Each tick adds a second, warns under five minutes and, once the used
 * time reaches the total, stops and raises TimeOutHander.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Melroro.Common.Exceptions;

namespace Melroro.BusinessCommon.Views.Examing
{
    public partial class UCTimeProcess : UserControl, IDisposable
    {
        private TimeSpan totalTime;       //总时间
        private TimeSpan currentTime;    //当前时间
        //定时器
        private System.Timers.Timer timer;
        /// <summary>
        /// 剩余时间少于5分钟预发时触发的事件
        /// </summary>
        public event EventHandler TimeNotEnoughHandler;

        /// <summary>
        /// 时间用完时触发的事件
        /// </summary>
        public event EventHandler TimeOutHander;

        /// <summary>
        /// 已经用了的时间
        /// </summary>
        public TimeSpan TimeUsed
        {
            get
            {
                return this.currentTime;
            }
        }

        /// <summary>
        /// 调整总时间
        /// </summary>
        /// <param name="adjustTime">时间间隔格式字符串</param>
        public void AdjustTime(string adjustTime)
        {
            // Marshals with BeginInvoke, so the caller returns before the total changes, and a bad
            // string throws on the UI thread rather than to the caller.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(
                    new EventHandler((s, e) =>
                    {
                        this.AdjustTime(adjustTime);
                    })
                );
                return;
            }

            TimeSpan tmp;
            if (!TimeSpan.TryParse(adjustTime, out tmp))
            {
                throw new BusinessException("调整时间时的调整时间的格式字符串校验失败!");
            }

            // The adjustment is added, so a negative span such as "-00:10:00" shortens the exam by
            // ten minutes.
            this.totalTime = this.totalTime.Add(tmp);
            this.lblTotalTime.Text = this.GetTimeString(this.totalTime);        
        }

        public void UpdateUsedTime(string usedTime)
        {
            TimeSpan tmp = new TimeSpan();
            if (!TimeSpan.TryParse(usedTime, out tmp))
            {
                throw new BusinessException("更新已用时的已用时格式字符串校验失败!");
            }

            // Replaces the used time without touching the labels; the remaining-time label catches
            // up on the next tick.
            this.currentTime = tmp;
        }

        public void UpdateTotalTime(TimeSpan totalTime)
        {
            this.totalTime = totalTime;
        }

        /// <summary>
        /// 更新时间
        /// </summary>
        /// <param name="totalTime">考试总时间</param>
        /// <param name="adjustTime">调整时间</param>
        public void UpdateTime(TimeSpan totalTime, string adjustTime)
        {
            this.UpdateTotalTime(totalTime);
            // AdjustTime adds to whatever total is set, so the total is replaced first; from
            // another thread, the adjustment lands later through BeginInvoke.
            this.AdjustTime(adjustTime);
        }

        /// <summary>
        ///  开始计时
        /// </summary>
        /// <param name="totalTime">考试总时间</param>
        /// <param name="currentTime">考试开始时已用时间</param>
        public void Start(TimeSpan totalTime, TimeSpan currentTime)
        {
            this.totalTime = totalTime;
            this.currentTime = currentTime;
            this.lblTotalTime.Text = this.GetTimeString(totalTime);
            this.lblRemainTime.Text = this.GetTimeString(totalTime - currentTime);
            this.timer.Start();
        }

        public void Stop()
        {
            this.timer.Stop();
        }

        public void Clear()
        {
            this.lblRemainTime.Text = "0 分钟";
            this.lblTotalTime.Text = "0 分钟";
        }

        /// <summary>
        /// Captured when the control is constructed, so the control must be created on the UI
        /// thread for timer_Tick to reach it.
        /// </summary>
        SynchronizationContext sc = SynchronizationContext.Current;
        public UCTimeProcess()
        {
            InitializeComponent();
            this.timer = new System.Timers.Timer();
            this.timer.Interval = 1000; //1秒
            this.timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Tick);
            this.Disposed += (s, e) =>
            {
                this.timer.Stop();
                this.timer.Dispose();
            };
        }

        private void timer_Tick(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Send waits for the UI thread to run the tick, so the tick body touches the time
                // fields and labels only on that thread.
                sc.Send(_ => this.timer_Tick(sender, e),null);
                return;
            }

            this.currentTime = this.currentTime.Add(new TimeSpan(0, 0, 1));
            // At the limit the clock stops and the remaining label keeps its last value; a total
            // of 60:00 with 59:59 used ends on the next tick.
            if (this.currentTime >= this.totalTime)
            {
                this.Stop();
                this.OnTimeOut();
                return;
            }

            TimeSpan remainTime = this.totalTime - this.currentTime;
            // Raised on every tick while fewer than five minutes remain, not just once.
            if (remainTime.TotalMinutes < 5)
            {
                this.OnTimeNotEnough();
            }
            this.lblRemainTime.Text = this.GetTimeString(remainTime);
        }

        private void OnTimeOut()
        {
            if (this.TimeOutHander != null)
            {
                this.TimeOutHander(this, new EventArgs());
            }
        }

        private void OnTimeNotEnough()
        {
            if (this.TimeNotEnoughHandler != null)
            {
                this.TimeNotEnoughHandler(this, new EventArgs());
            }
        }

        private String GetTimeString(TimeSpan timeSpan)
        {
            // Values are truncated: 45 s shows "45 秒", 90 s shows "1 分钟", and 3599 s shows "59
            // 分钟".
            if (timeSpan.TotalMinutes < 1)
            {
                return (int)timeSpan.TotalSeconds + " 秒";
            }
            else
            {
                return (int)timeSpan.TotalMinutes + " 分钟";
            }
        }

        #region IDisposable 成员

        void IDisposable.Dispose()
        {
            if (timer != null)
            {
                this.Stop();
                this.timer.Dispose();
            }
            // This also calls the control's own Dispose, whose Disposed handler stops and disposes
            // the timer again.
            this.Dispose();
        }

        #endregion
    }
}
