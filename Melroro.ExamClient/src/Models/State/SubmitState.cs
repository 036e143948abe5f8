/*
 * Handles commands for a machine whose state is the submitted code. Each transition sets the
 * manager's current state and copies that state's code into the first machine entry of the machine
 * state file. It then saves the file, uploads it and raises the state-change notification, in that
 * order. Undoing a submission returns the machine to the examining state. Re-login and end both
 * return it to the initial state and clear its session fields.
 */
using System;
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Models.Files.MachineState;
using Melroro.ExamClient.Global;
using Melroro.ExamClient.Services.Imp;

namespace Melroro.ExamClient.Models.State
{
    [Serializable]
    public class SubmitState : State
    {
        public SubmitState()
        {
            // Each state object carries its code as a string, so this is the value written into
            // the machine state file while the machine is in this state.
            this.MyState = ((int)StateCodeEnum.交卷).ToString();
        }
        /// <summary>
        /// The answer file is rolled back with adjustTime before the state changes.
        /// </summary>
        public override void UndoSubmit(MachineStateService manager, int adjustTime)
        {
            manager.OnUndoSubmitting();
            manager.UndoSubmitAnswerFile(adjustTime);
            manager.State = manager.ExamingState;
            MachineState machineState = CommonFile.MachineStateFile;
            machineState.Machine[0].State = manager.State.MyState;
            manager.SaveMachineState(machineState);
            manager.UploadMachineState(machineState);
            manager.OnMachineStateChange();
        }
        public override void Relogin(MachineStateService manager)
        {
            manager.State = manager.InitState;
            // 更新考试机数据文件的状态
            MachineState machineState = CommonFile.MachineStateFile;
            machineState.Machine[0].State = manager.State.MyState;
            // Only fields that are not empty are blanked, so a machine with no password, examinee
            // or round keeps its values unchanged.
            if (!string.IsNullOrEmpty(machineState.Machine[0].ExamPwd))
            {
                machineState.Machine[0].ExamPwd = "";
            }
            if (!string.IsNullOrEmpty(machineState.Machine[0].ExamineeID))
            {
                machineState.Machine[0].ExamineeID = "";
            }
            if (!string.IsNullOrEmpty(machineState.Machine[0].RoundID))
            {
                machineState.Machine[0].RoundID = "";
            }
            manager.SaveMachineState(machineState);
            manager.UploadMachineState(machineState);
            manager.OnMachineStateChange();
        }
        public override void End(MachineStateService manager)
        {
            // Ending from the submitted state is the same as re-login: back to the initial state
            // with the session fields cleared.
            this.Relogin(manager);
        }

    }
}
