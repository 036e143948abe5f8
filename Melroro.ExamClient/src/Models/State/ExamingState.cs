/*
 * Implements the in-exam step of the machine state pattern. The state marks itself with code "1".
 * On submit or relogin it moves MachineStateService to the next state and writes that state's code
 * into the first machine record of the shared machine-state file. It then saves and uploads the
 * record and raises the state-change notification.
 */
using System;
using Melroro.BusinessCommon.Models.Files.MachineState;
using Melroro.ExamClient.Services.Imp;
using Melroro.BusinessCommon.Global;

namespace Melroro.ExamClient.Models.State
{
    /// <summary>
    /// 考试中状态
    /// </summary>
    [Serializable]
    public class ExamingState : State
    {
        /// <summary>
        /// 考试中状态构造函数
        /// </summary>
        public ExamingState()
        {
            this.MyState = 1.ToString();
        }

        /// <summary>
        /// 点击交卷事件对象行为
        /// </summary>
        /// <param name="manager">MachineStateService实例</param>
        public override void Submit(MachineStateService manager)
        {
            manager.OnSubmitting();

            manager.SubmitAnswerFile();
     
            // The state is switched before the record is written, so mc receives the submitted
            // state's code rather than this state's "1".
            manager.State = manager.SubmitState;

            MachineState mc = CommonFile.MachineStateFile;
            mc.Machine[0].State = manager.State.MyState;

            manager.SaveMachineState(mc);

            manager.UploadMachineState(mc);

            manager.OnMachineStateChange();
        }

        /// <summary>
        /// 点击重新登录事件对象行为
        /// </summary>
        /// <param name="manager">MachineStateService实例</param>
        public override void Relogin(MachineStateService manager)
        {
            manager.OnSubmitting();
            manager.State = manager.InitState;

            MachineState mc = CommonFile.MachineStateFile;
            mc.Machine[0].State = manager.State.MyState;

            // Each field is cleared only when it holds text, so a null field stays null instead of
            // becoming an empty string.
            if (!String.IsNullOrEmpty(mc.Machine[0].ExamPwd))
            {
                mc.Machine[0].ExamPwd = "";
            }
            if (!string.IsNullOrEmpty(mc.Machine[0].ExamineeID))
            {
                mc.Machine[0].ExamineeID = "";
            }
            if (!String.IsNullOrEmpty(mc.Machine[0].RoundID))
            {
                mc.Machine[0].RoundID = "";
            }

            manager.SaveMachineState(mc);

            manager.UploadMachineState(mc);

            manager.OnMachineStateChange();
        }
    }
}
