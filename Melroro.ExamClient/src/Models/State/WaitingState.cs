/*
 * Waiting-to-start state. Start moves the manager to its examining state, and Relogin and End move
 * it back to its init state. Each transition writes the new code into the first machine entry of
 * the shared machine-state file, then saves, uploads and raises the change event, in that order.
 */
using System;

using Melroro.ExamClient.Services.Imp;

using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Models.Files.MachineState;

namespace Melroro.ExamClient.Models.State
{
    [Serializable]
    public class WaitingState : State
    {
        public WaitingState()
        {
            // Stored as the enum's numeric value in text, the same form written into
            // Machine[0].State.
            this.MyState = ((int)MachineStateCode.等待开考).ToString();
        }

        public override void Start(MachineStateService manager)
        {
            manager.State = manager.ExamingState;
            MachineState myMachineState = CommonFile.MachineStateFile;
            myMachineState.Machine[0].State = manager.State.MyState;
            manager.SaveMachineState(myMachineState);
            manager.UploadMachineState(myMachineState);
            manager.OnMachineStateChange();
        }
        public override void Relogin(MachineStateService manager)
        {
            manager.State = manager.InitState;
            MachineState myMachineState = CommonFile.MachineStateFile;
            myMachineState.Machine[0].State = manager.State.MyState;
            // Relogin also clears the exam password, examinee ID and round ID, so the next login
            // starts without the previous examinee's data. The emptiness checks only skip values
            // that are already empty.
            if (!string.IsNullOrEmpty(myMachineState.Machine[0].ExamPwd))
            {
                myMachineState.Machine[0].ExamPwd = "";
            }
            if (!string.IsNullOrEmpty(myMachineState.Machine[0].ExamineeID))
            {
                myMachineState.Machine[0].ExamineeID = "";
            }
            if (!string.IsNullOrEmpty(myMachineState.Machine[0].RoundID))
            {
                myMachineState.Machine[0].RoundID = "";
            }


            manager.SaveMachineState(myMachineState);
            manager.UploadMachineState(myMachineState);
            manager.OnMachineStateChange();
        }

        public override void End(MachineStateService manager)
        {
            // Ending while still waiting does exactly what a relogin does.
            this.Relogin(manager);
        }
    }

}
