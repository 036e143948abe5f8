/*
 * Pairs a base number with a sub number as two plain int properties, both 0 until set, and is
 * marked Serializable for runtime serialization.
 */
using System;

namespace Melroro.BusinessCommon.Models.Files.Paper
{
    [Serializable]
    public class QuestionNumber
    {
        private int baseNumber;
        private int subNumber;

        public int BaseNumber
        {
            get
            {
                return this.baseNumber;
            }
            set
            {
                this.baseNumber = value;
            }
        }

        public int SubNumber
        {
            get
            {
                return this.subNumber;
            }
            set
            {
                this.subNumber = value;
            }
        }
    }
}
