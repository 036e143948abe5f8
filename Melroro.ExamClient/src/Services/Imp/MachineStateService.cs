/*
 * Keeps this exam machine's record, the first entry of the machine-state file object returned by
 * CommonFile.MachineStateFile, and hands lifecycle calls (Load, Start, Submit, UndoSubmit, End,
 * RightExaminee, Relogin) to whichever State object is current. Each delegated call passes this
 * service to the state, so the state can reach the public State property, the cached per-state
 * instances and the On... event raisers. Updates change only Machine[0] of that shared file object
 * and persist it through FileManager.Write. Some updates also push the record to the server in a
 * waitableasync block. The three injected services must be assigned through their properties
 * before any method that uses them is called.
 */
namespace Melroro.ExamClient.Services.Imp
{
    using AsynchronousCodeBlocks;
    using Melroro.BusinessCommon.Global;
    using Melroro.BusinessCommon.Models.Files.MachineInfo;
    using Melroro.BusinessCommon.Models.Files.MachineState;
    using Melroro.BusinessCommon.Models.Files.OrganizationInfo;
    using Melroro.BusinessCommon.Services;
    using Melroro.Common.Exceptions;
    using Melroro.Common.Util;
    using Melroro.Common.Util.Files;
    using Melroro.ExamClient.Global;
    using Melroro.ExamClient.Models.State;
    using Melroro.Framework;
    using Melroro.Framework.Core;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Lifecycle calls go through the current state object; record reads and writes go through the
    /// shared machine-state file object.
    /// </summary>
    public class MachineStateService : LocalService, IMachineStateService
    {
        /// <summary>
        /// Remote service used to push the machine record and state; set through
        /// ServerForClientRService.
        /// </summary>
        private IRServerForClientService serverForClientRService;
        /// <summary>
        /// Encrypts, decrypts and checks the exam password; set through EncryptRoundPwdLService.
        /// </summary>
        private IEncryptRoundPwdService encryptRoundPwdLService;
        private IAnswerService answerLService;
        /// <summary>
        /// The current lifecycle state that receives every delegated call. The constructor gives it
        /// its own new InitState, not the cached initState instance.
        /// </summary>
        private State state;
        /// <summary>
        /// One cached instance per state, exposed through the matching public properties.
        /// </summary>
        private InitState initState;
        private WaitingState waitingState;
        private ExamingState examingState;
        private SubmitState submitState;

        /// <summary>
        /// Raised only through OnMachineStateChange; the raisers are public so a state object can
        /// fire them.
        /// </summary>
        public event EventHandler MachineStateChange;

        public event EventHandler Submitting;

        public event EventHandler UndoSubmitting;

        /// <summary>
        /// Builds one instance of each state and makes sure the machine-state file has at least one
        /// entry.
        /// </summary>
        public MachineStateService()
        {
            this.initState = new InitState();
            this.waitingState = new WaitingState();
            this.examingState = new ExamingState();
            this.submitState = new SubmitState();
            this.state = new InitState();
            // Without an entry, every Machine[0] access later in this class would fail. The blank
            // entry exists in memory only until some later call writes the file.
            MachineState machineState = CommonFile.MachineStateFile;
            // For example, a file whose Machine is null gets a new list holding one empty
            // MSMachine.
            if ((machineState.Machine == null) || (machineState.Machine.Count == 0))
            {
                MSMachine machine = new MSMachine();
                machineState.Machine = new List<MSMachine>();
                machineState.Machine.Add(machine);
            }
        }

        /// <summary>
        /// Maps a stored state code to a new state object: "-1" gives Init, "0" gives Waiting, "1"
        /// gives Examing and "2" gives Submit. It returns new instances, not the cached fields.
        /// </summary>
        public State GetState(string state)
        {
            // Null, empty and unknown codes all fall back to InitState, so this method never
            // returns null.
            if (string.IsNullOrEmpty(state))
            {
                return new InitState();
            }
            if (state.Equals("-1"))
            {
                return new InitState();
            }
            if (state.Equals("0"))
            {
                return new WaitingState();
            }
            if (state.Equals("1"))
            {
                return new ExamingState();
            }
            if (state.Equals("2"))
            {
                return new SubmitState();
            }
            return new InitState();
        }

        /// <summary>
        /// Resets the shared record through its own Init and writes it to disk at once.
        /// </summary>
        public void InitMachineState()
        {
            MachineState machineState = CommonFile.MachineStateFile;
            machineState.Init();
            FileManager.Write(machineState);
        }

        /// <summary>
        /// True when there is no machine record or its State is blank, meaning no state has been
        /// stored yet.
        /// </summary>
        public bool IsBeforeLoad()
        {
            MSMachine machine = this.GetMachine();
            // Returns false only when a record exists and its State passes both the framework's
            // empty check and the StringUtil empty check.
            if ((machine != null) && (!string.IsNullOrEmpty(machine.State) && !StringUtil.IsNullOrEmpty(machine.State)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks that the stored, encrypted exam password is valid for the machine's current
        /// round.
        /// </summary>
        public bool IsHavingRightTestPwd()
        {
            MSMachine machine = this.GetMachine();
            // With no record or no stored password the answer is false, and the encryption service
            // is not called.
            if ((machine == null) || string.IsNullOrEmpty(machine.ExamPwd))
            {
                return false;
            }
            // The organization is found through the room configured for this client, and its id is
            // the key used for both decrypting and checking.
            string roomId = ExamClientFile.ExamConfigFile.RoomId;
            string roundId = machine.RoundID;
            Organization orgInfo = CommonFile.OrganizationInfoFile.GetOrganizationByRoomId(roomId);
            if (orgInfo == null)
            {
                return false;
            }
            // The password is stored encrypted by UpdateExamPwd, so it is decrypted with the same
            // organization id before the check.
            string testPwd = this.EncryptRoundPwdLService.DecryptTestPwd(orgInfo.OrgID, machine.ExamPwd);
            if (this.EncryptRoundPwdLService.IsTestPwdRight(orgInfo.OrgID, roundId, testPwd))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Compares the stored string code with the enum's integer value as text. For example, a
        /// member whose value is 2 matches only the stored string "2".
        /// </summary>
        public bool IsRightState(StateCodeEnum state)
        {
            MSMachine machine = this.GetMachine();
            if ((machine == null) || (string.IsNullOrEmpty(machine.State) || !string.Equals(machine.State, ((int)state).ToString())))
            {
                return false;
            }
            return true;
        }

        public void Load()
        {
            this.state.Load(this);
        }

        /// <summary>
        /// Only the first entry is ever used. The result is null when the file object, its list or
        /// the list's contents are missing.
        /// </summary>
        public MSMachine GetMachine()
        {
            MachineState readFile = CommonFile.MachineStateFile;
            if (this.MachineIsNotNull(readFile))
            {
                return readFile.Machine[0];
            }
            return null;
        }

        /// <summary>
        /// Raises the event with empty EventArgs, and does nothing when there are no subscribers.
        /// </summary>
        public void OnMachineStateChange()
        {
            if (this.MachineStateChange != null)
            {
                this.MachineStateChange(this, new EventArgs());
            }
        }

        public void OnSubmitting()
        {
            if (this.Submitting != null)
            {
                this.Submitting(this, new EventArgs());
            }
        }

        public void OnUndoSubmitting()
        {
            if (this.UndoSubmitting != null)
            {
                this.UndoSubmitting(this, new EventArgs());
            }
        }

        public void RightExaminee()
        {
            this.state.RightExaminee(this);
        }

        public void Relogin()
        {
            this.state.Relogin(this);
        }

        /// <summary>
        /// Writes the file but does not upload it, unlike UpdateMachineId and UpdateMachine.
        /// </summary>
        public void SaveMachineState(MachineState machineState)
        {
            FileManager.Write(machineState);
        }

        /// <summary>
        /// Virtual, so a subclass can replace how the record reaches the server.
        /// </summary>
        public virtual void UploadMachineState(MachineState machineState)
        {
            // The server call runs inside a waitableasync block, and nothing here waits for it to
            // finish.
            waitableasync task1 = new waitableasync(new AsyncDelegate(() =>
            {
                try
                {
                    // Only the first machine entry is sent. Any exception is caught and dropped,
                    // so callers never learn whether the upload worked.
                    this.serverForClientRService.AddMachineState(machineState.Machine[0]);
                }
                catch (Exception)
                {
                }
            }));
        }

        public void Start()
        {
            this.state.Start(this);
        }

        public void Submit()
        {
            this.state.Submit(this);
        }

        /// <summary>
        /// Exceptions from the answer service are swallowed, so a state that calls this carries on
        /// after a failed submit.
        /// </summary>
        public void SubmitAnswerFile()
        {
            try
            {
                this.answerLService.SubmitAnswerFile();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// adjustTime is passed unchanged to the current state. UndoSubmitAnswerFile then hands it
        /// to the answer service.
        /// </summary>
        public void UndoSubmit(int adjustTime)
        {
            this.state.UndoSubmit(this, adjustTime);
        }

        public void UndoSubmitAnswerFile(int adjustTime)
        {
            try
            {
                this.answerLService.UndoSubmitAnswerFile(adjustTime);
            }
            catch (Exception)
            {
            }
        }

        public void End()
        {
            this.state.End(this);
        }

        /// <summary>
        /// Encrypts the exam password with the room's organization id and persists it. An empty
        /// password or an unresolvable room throws a BusinessException.
        /// </summary>
        public void UpdateExamPwd(string examPwd)
        {
            if (string.IsNullOrEmpty(examPwd))
            {
                throw new BusinessException("开考密码为空，不能保存开考密码！");
            }
            MachineState machineState = CommonFile.MachineStateFile;
            // Adds an entry when the list is empty so that Machine[0] can be assigned below.
            if (!this.MachineIsNotNull(machineState))
            {
                MSMachine machine = new MSMachine();
                machineState.Machine.Add(machine);
            }
            // The room id comes from the client's exam configuration. The organization lookup is
            // repeated on the next lines to get its OrgID.
            string roomId = ExamClientFile.ExamConfigFile.RoomId;
            if (!(string.IsNullOrEmpty(roomId) || (CommonFile.OrganizationInfoFile.GetOrganizationByRoomId(roomId) == null)))
            {
                string orgId = CommonFile.OrganizationInfoFile.GetOrganizationByRoomId(roomId).OrgID;
                // Only the encrypted form is stored. IsHavingRightTestPwd decrypts it with the
                // same organization id.
                machineState.Machine[0].ExamPwd = this.EncryptRoundPwdLService.EncryptTestPwd(orgId, examPwd);
                FileManager.Write(machineState);
            }
            else
            {
                // When the room id is empty or no organization matches, nothing is written.
                throw new BusinessException("数据不完整，不能保存开考密码！");
            }
        }

        /// <summary>
        /// Stores the machine id, writes the file and then starts an upload of the record.
        /// </summary>
        public void UpdateMachineId(string machineId)
        {
            MachineState machineState = CommonFile.MachineStateFile;
            if (!this.MachineIsNotNull(machineState))
            {
                MSMachine machine = new MSMachine();
                machineState.Machine.Add(machine);
            }
            machineState.Machine[0].MachineID = machineId;
            FileManager.Write(machineState);
            this.UploadMachineState(machineState);
        }

        /// <summary>
        /// Only non-empty arguments overwrite fields. For example, UpdateMachine("R1", null, "",
        /// "M9") sets RoundID and MachineID but keeps ExamineeID and IP. The record is written and
        /// uploaded even when nothing changed.
        /// </summary>
        public void UpdateMachine(string roundId, string examineeId, string ip, string machineId)
        {
            MachineState machineState = CommonFile.MachineStateFile;
            if (!this.MachineIsNotNull(machineState))
            {
                machineState.Machine.Add(new MSMachine());
            }
            if (!string.IsNullOrEmpty(roundId))
            {
                machineState.Machine[0].RoundID = roundId;
            }
            if (!string.IsNullOrEmpty(examineeId))
            {
                machineState.Machine[0].ExamineeID = examineeId;
            }
            if (!string.IsNullOrEmpty(ip))
            {
                machineState.Machine[0].IP = ip;
            }
            if (!string.IsNullOrEmpty(machineId))
            {
                machineState.Machine[0].MachineID = machineId;
            }
            FileManager.Write(machineState);
            this.UploadMachineState(machineState);
        }

        /// <summary>
        /// Like MachineIsNotNull, but also needs Machine[0].MachineID to be non-null. An empty
        /// string still passes.
        /// </summary>
        private bool MachineIdInMachineIsNotNull(MachineState machineState)
        {
            if (((machineState != null) && (machineState.Machine != null)) && ((machineState.Machine.Count > 0) && (machineState.Machine[0].MachineID != null)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when the file object exists and its machine list has at least one entry.
        /// </summary>
        private bool MachineIsNotNull(MachineState machineState)
        {
            if (((machineState != null) && (machineState.Machine != null)) && (machineState.Machine.Count > 0))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Pushes the current state to the server for every non-blank state except "1", which
        /// GetState maps to ExamingState.
        /// </summary>
        public void UploadState()
        {
            MSMachine machine = this.GetMachine();
            // A missing record or a blank state skips the call. Errors from the server are
            // swallowed.
            if (((machine != null) && !string.IsNullOrEmpty(machine.State)) && !string.Equals(machine.State, "1"))
            {
                try
                {
                    this.serverForClientRService.UpdateState(machine);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Injected dependency. It must be set before any upload or state call runs.
        /// </summary>
        public IRServerForClientService ServerForClientRService
        {
            get
            {
                return this.serverForClientRService;
            }
            set
            {
                this.serverForClientRService = value;
            }
        }

        public IEncryptRoundPwdService EncryptRoundPwdLService
        {
            get
            {
                return this.encryptRoundPwdLService;
            }
            set
            {
                this.encryptRoundPwdLService = value;
            }
        }

        public IAnswerService AnswerLService
        {
            get
            {
                return this.answerLService;
            }
            set
            {
                this.answerLService = value;
            }
        }

        /// <summary>
        /// The current state object; replacing it changes where every later delegated call goes.
        /// </summary>
        public State State
        {
            get
            {
                return this.state;
            }
            set
            {
                this.state = value;
            }
        }

        /// <summary>
        /// The cached state instances. They are not used by GetState, which always builds new
        /// objects.
        /// </summary>
        public InitState InitState
        {
            get
            {
                return this.initState;
            }
            set
            {
                this.initState = value;
            }
        }

        public WaitingState WaitingState
        {
            get
            {
                return this.waitingState;
            }
            set
            {
                this.waitingState = value;
            }
        }

        public ExamingState ExamingState
        {
            get
            {
                return this.examingState;
            }
            set
            {
                this.examingState = value;
            }
        }

        public SubmitState SubmitState
        {
            get
            {
                return this.submitState;
            }
            set
            {
                this.submitState = value;
            }
        }
    }
}
