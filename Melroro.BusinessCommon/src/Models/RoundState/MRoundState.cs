/*
 * Holds a round's id, state and exam password as plain string properties on a Model subclass,
 * marked Serializable, with no checks or other logic.
 */
using System;
using Melroro.Framework;
using Melroro.Common.Exceptions;

namespace Melroro.BusinessCommon.Models.RoundState
{
    [Serializable]
    public class MRoundState:Model 
    {
        private string roundId;
        public string RoundId
        {
            get { return roundId; }
            set { roundId = value; }
        }
        private string state;
        public string State
        {
            get { return state; }
            set { state = value; }
        }
        private string examPwd;
        public string ExamPwd
        {
            get { return examPwd; }
            set { examPwd = value; }
        }
    }
}
