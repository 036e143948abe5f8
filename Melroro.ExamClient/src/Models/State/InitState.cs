/*
 * Implements the initial machine state, "-1", which MachineStateService holds as one of its
 * states. Each handler first sets the manager's current state. It then copies that state's MyState
 * into the first record of the shared machine state file, saves it, uploads it and raises the
 * change event, in that order. A handler must set manager.State before this write, because the
 * value written is read back from it.
 */
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Models.Files.MachineState;
using Melroro.ExamClient.Services.Imp;
using System;
using System.Collections.Generic;

namespace Melroro.ExamClient.Models.State
{
    [Serializable]
    public class InitState : State
    {
        public InitState()
        {
            //-1，初始状态
            MyState = (-1).ToString();
        }

        public override void Load(MachineStateService manager)
        {            
            // Load restores the persisted state. If the file names a state other than the current
            // one, the manager switches to it. If the file's state is empty, it is overwritten
            // with the current state instead, so a fresh record gets "-1".
            var machineState = CommonFile.MachineStateFile;
            //针对第一行数据可能缺少，需要自动添加的情况
            if (null == machineState.Machine || machineState.Machine.Count == 0)
            {
                // A missing or empty Machine list gets one blank record, so the index 0 accesses
                // below and in the other handlers always have a target.
                var tmpMach = new MSMachine();
                machineState.Machine = new List<MSMachine>();
                machineState.Machine.Add(tmpMach);
            }
            var mach = machineState.Machine[0];
            if (null != mach && !string.IsNullOrEmpty(mach.State) && !string.Equals(mach.State, manager.State.MyState))
            {
                manager.State = manager.GetState(mach.State);
            }
            machineState.Machine[0].State = manager.State.MyState;
            manager.SaveMachineState(machineState);
            manager.UploadMachineState(machineState);
            //状态改变事件
            manager.OnMachineStateChange();
        }

        public override void RightExaminee(MachineStateService manager)
        {
            manager.State = manager.WaitingState;
            
            var machineState = CommonFile.MachineStateFile;
            machineState.Machine[0].State = manager.State.MyState;
            manager.SaveMachineState(machineState);
            manager.UploadMachineState(machineState);
            //状态改变事件
            manager.OnMachineStateChange();
        }

        public override void Relogin(MachineStateService manager)
        {
            //"初始状态"
            manager.State = manager.InitState;
            
            // Relogin clears the stored password, examinee and round, so the next login starts
            // without them.
            var machineState = CommonFile.MachineStateFile;
            machineState.Machine[0].State = manager.State.MyState;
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
            //状态改变事件
            manager.OnMachineStateChange();
        }
    }
}
