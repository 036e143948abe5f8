/*
 * Base state for the exam machine, driven by MachineStateService. Each machine action (load,
 * examinee confirmation, start, submit, undo submit with a time adjustment, relogin, end) is a
 * virtual method that receives the manager. The base versions do nothing, so a state ignores any
 * action it does not override.
 */
using System;

using Melroro.Framework;
using Melroro.ExamClient.Services.Imp;

namespace Melroro.ExamClient.Models.State
{
    [Serializable]
    public class State : Model
    {
        /// <summary>
        /// State code kept as text; subclasses set it in their constructors and it is copied into
        /// the machine-state file.
        /// </summary>
        private string myState;

        public string MyState
        {
            get { return myState; }
            set { myState = value; }
        }

        /*
         * 泛化实现：放方法
         */
        public virtual void Load(MachineStateService manager)
        {

        }

        public virtual void RightExaminee(MachineStateService manager)
        {

        }

        public virtual void Start(MachineStateService manager)
        {

        }

        public virtual void Submit(MachineStateService manager)
        {

        }

        public virtual void UndoSubmit(MachineStateService manager, int adjustTime)
        {

        }

        public virtual void Relogin(MachineStateService manager)
        {

        }

        public virtual void End(MachineStateService manager)
        {

        }
    }
}
