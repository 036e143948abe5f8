/*
 * Models a question made of ordered sub-questions and tracks which one is current, so that paging,
 * answer state and image checks work one level below the question. Each sub-question is addressed
 * by a 1-based number taken from its position in SubQuestionList. Next, Previous and CurrentNumber
 * use 0 to mean "none" or "past the end". SetCurrentSubQuestion and ClearCurrent change
 * currentSubQuestion, and the navigation and event methods read it. InnerMove asks each earlier
 * sub-question for MoveOut and the target for MoveIn, but it does not change the current
 * sub-question. Answer extraction and answer setup run the base logic first and then recurse into
 * every sub-question.
 */
using System.Collections.Generic;
using Melroro.Common.Exceptions;
using Melroro.Common.Util;
using System.Text;
using Melroro.BusinessCommon.Models.Files.AnswerFile;

namespace Melroro.BusinessCommon.Models.Files.Paper
{
    /// <summary>
    /// 带有分问题的题
    /// </summary>
    [System.SerializableAttribute()]
    public class BaseWithSubQuestion : BaseQuestion
    {
        /// <summary>
        /// 子问列表
        /// </summary>
        private List<SubQuestion> subQuestionList;

        /// <summary>
        /// 提示
        /// </summary>
        private string prompt;

        /// <summary>
        /// 当前子问
        /// </summary>
        private SubQuestion currentSubQuestion;

        /// <summary>
        /// 子问列表
        /// </summary>
        public List<SubQuestion> SubQuestionList
        {
            get
            {
                return this.subQuestionList;
            }
            set
            {
                this.subQuestionList = value;
            }
        }


        /// <summary>
        /// 提示
        /// </summary>
        public string Prompt
        {
            get
            {
                return this.prompt;
            }
            set
            {
                this.prompt = value;
            }
        }

        /// <summary>
        /// 当前子问
        /// </summary>
        public SubQuestion CurrentSubQuestion
        {
            // Null means no sub-question has been chosen. In that case Next returns 1, Previous
            // returns the count, and CurrentNumber throws if the list is non-empty.
            get
            {
                return this.currentSubQuestion;
            }
            set
            {
                this.currentSubQuestion = value;
            }
        }

        /// <summary>
        /// 提取试题中的答案信息
        /// </summary>
        /// <returns></returns>
        public override AFQuestion GetAFQuestion()
        {
            // The base answer record is built first. Sub-question records are attached only when a
            // list exists, so a null list leaves SubQ as the base set it.
            AFQuestion aFQuestion = base.GetAFQuestion();
            if (subQuestionList == null)
            {
                return aFQuestion;
            }
            aFQuestion.SubQ = new List<AFQuestion>();
            AFQuestion afq;
            // Sub-questions that give no record are skipped. SubQ can therefore hold fewer entries
            // than SubQuestionList, and its positions need not match sub-question numbers.
            foreach (SubQuestion sq in subQuestionList)
            {
                afq = sq.GetAFQuestion();
                if (afq != null)
                {
                    aFQuestion.SubQ.Add(afq);
                }
            }
            return aFQuestion;
        }

        /// <summary>
        /// 设置当前子问
        /// </summary>
        /// <param name="subNumber"></param>
        public void SetCurrentSubQuestion(int subNumber)
        {
            if (ArrayUtil.IsNullOrEmpty(subQuestionList))
            {
                throw new BusinessException("当前题" + QID + "的子问为空");
            }
            // subNumber is 1-based, and a value outside 1..Count is ignored, leaving the current
            // sub-question unchanged. For example, with three sub-questions, 4 or 0 change
            // nothing, while 2 selects index 1.
            if (subQuestionList.Count >= subNumber && subNumber > 0)
            {
                currentSubQuestion = subQuestionList[subNumber - 1];
            }
        }

        /// <summary>
        /// 子问中只要存在一个不允许返回则整体返回false
        /// </summary>
        /// <param name="isQBack"></param>
        /// <returns></returns>
        public override bool MoveOut(bool isQBack)
        {
            // Leaving is allowed at once when isQBack is true. Otherwise every sub-question must
            // allow leaving, and the first refusal ends the loop with false.
            if (isQBack)
            {
                return true;
            }
            if (subQuestionList == null)
            {
                return true;
            }
            foreach (SubQuestion sq in subQuestionList)
            {
                if (!sq.MoveOut(isQBack))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 子问中任意一个不允许进入则整体进入失败
        /// </summary>
        /// <param name="isQBack"></param>
        /// <param name="subNumber"></param>
        /// <returns></returns>
        public override bool MoveIn(bool isQBack, int subNumber)
        {
            if (!isQBack)
            {
                if (subQuestionList == null)
                {
                    return false;
                }
                for (int j = 0; j < subNumber - 1; j++)
                {
                    if (subQuestionList[j].MoveIn(isQBack, 0))
                    {
                        return false;
                    }
                }
                // The target is given as a 1-based number. When not going back, a target
                // sub-question that is already answered refuses entry.
                if (subQuestionList[subNumber - 1].IsAnswed)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 返回当前子问的下一个子问,最后一个子问的下一个返回0
        /// </summary>
        /// <returns></returns>
        public override int Next()
        {
            if (ArrayUtil.IsNullOrEmpty(subQuestionList))
            {
                return 0;
            }
            if (currentSubQuestion == null)
            {
                //没有设置当前子问则默认从第一个开始
                return 1;
            }
            // Example with three sub-questions: a current sub-question at index 1 gives 1 + 2 = 3,
            // the 1-based number of the next one. At index 2 the next index reaches Count, so the
            // result is 0.
            int currentSubQIndex = subQuestionList.IndexOf(currentSubQuestion);
            if (currentSubQIndex + 1 >= subQuestionList.Count)
            {
                return 0;
            }
            return currentSubQIndex + 2;
        }

        /// <summary>
        /// 返回当前子问的上一个子问,第一个子问的上一个返回0
        /// </summary>
        /// <returns></returns>
        public override int Previous()
        {
            if (ArrayUtil.IsNullOrEmpty(subQuestionList))
            {
                return 0;
            }
            if (currentSubQuestion == null)
            {
                //没有设置当前子问则默认从最后一个开始
                return subQuestionList.Count;
            }
            // The 0-based index of the current sub-question equals the 1-based number of the one
            // before it. So index 2 returns 2, and index 0 returns 0 for "no previous".
            int currentSubQIndex = subQuestionList.IndexOf(currentSubQuestion);
            if (currentSubQIndex == 0)
            {
                return 0;
            }
            else
            {
                return currentSubQIndex;
            }
        }


        /// <summary>
        /// 当前问题
        /// </summary>
        /// <returns></returns>
        public override int CurrentNumber()
        {
            if (ArrayUtil.IsNullOrEmpty(subQuestionList))
            {
                return 0;
            }
            if (currentSubQuestion == null)
            {
                throw new BusinessException("还未设置当前子问，子问为空");
            }
            // Converts the 0-based position to the 1-based number used by SetCurrentSubQuestion
            // and InnerMove.
            int currentPosition = subQuestionList.IndexOf(currentSubQuestion);
            return currentPosition + 1;
        }

        /// <summary>
        /// 获取当前问题
        /// </summary>
        /// <returns></returns>
        public override BaseQuestion GetCurrentQuestion()
        {
            // The result is the sub-question itself, not this containing question. It is null when
            // nothing has been selected.
            return currentSubQuestion;
        }

        /// <summary>
        /// 答题状态发生改变
        /// </summary>
        public override void OnAnswedChanged()
        {
            // Only the current sub-question is notified. With none selected, the change is
            // ignored.
            if (currentSubQuestion == null)
            {
                return;
            }
            currentSubQuestion.OnAnswedChanged();
        }

        /// <summary>
        /// 查看状态发生更改
        /// </summary>
        public override void OnSeeing()
        {
            if (currentSubQuestion == null)
            {
                return;
            }
            currentSubQuestion.OnSeeing();
        }

        /// <summary>
        /// 清空当前
        /// </summary>
        public override void ClearCurrent()
        {
            // After clearing, Next restarts from 1 and Previous restarts from the last
            // sub-question.
            if (currentSubQuestion != null)
            {
                currentSubQuestion = null;
            }
        }

        /// <summary>
        /// 根据答案文件对象在题对象中设置答案
        /// </summary>
        /// <param name="q"></param>
        public override void ConstructAnswer(AFQuestion q)
        {
            base.ConstructAnswer(q);
            if (subQuestionList == null)
            {
                return;
            }
            // Each sub-question receives the sub-record that q holds for its own QID, so matching
            // is by id rather than by position.
            foreach (SubQuestion sq in subQuestionList)
            {
                sq.ConstructAnswer(q.GetSubQuestion(sq.QID));
            }
        }

        /// <summary>
        /// 设置答案是否随机
        /// </summary>
        public override void ConstructAnswer(bool isAnswerRandom, System.Random random)
        {
            base.ConstructAnswer(isAnswerRandom, random);
            if (subQuestionList == null)
            {
                return;
            }
            // The caller's Random instance is handed to the base and then to every sub-question in
            // list order.
            foreach (SubQuestion sq in subQuestionList)
            {
                sq.ConstructAnswer(isAnswerRandom, random);
            }
        }

        /// <summary>
        /// 当前题内的移动
        /// </summary>
        /// <param name="destSubNumber">子问的索引从1开始</param>
        /// <returns></returns>
        public override bool InnerMove(int destSubNumber)
        {
            // Without sub-questions, the move is handled as for a plain question.
            if (ArrayUtil.IsNullOrEmpty(subQuestionList))
            {
                return base.InnerMove(destSubNumber);
            }
            // When there is no current sub-question, IndexOf returns -1, which is treated as index
            // 0. The null check below stops that case from counting as already being at
            // sub-question 1.
            int currentSubIndex = subQuestionList.IndexOf(currentSubQuestion);
            if (currentSubIndex < 0)
            {
                currentSubIndex = 0;
            }
            // When already at the target, no sub-question is asked anything and the move succeeds.
            if (currentSubIndex == destSubNumber - 1 && currentSubQuestion != null)
            {
                return true;
            }

            SubQuestion sq = null;
            // Every sub-question before the target must allow being left. Each is asked with the
            // container's IsQBack setting, which is read as true only when it equals "1". Example:
            // moving to 3 asks sub-questions 1 and 2 for MoveOut, then asks sub-question 3 for
            // MoveIn.
            for (int i = 0; i < destSubNumber - 1; i++)
            {
                sq = subQuestionList[i];
                // A sub-question without a ParentType is given this question's ParentType, and it
                // keeps it from then on.
                if (sq.ParentType == null)
                {
                    sq.ParentType = this.ParentType;
                }
                if (!sq.MoveOut(this.ParentType.IsQBack == "1"))
                {
                    return false;
                }
            }
            // destSubNumber must be within 1..Count, otherwise list indexing throws
            // ArgumentOutOfRangeException. A true result only reports that the move is allowed;
            // currentSubQuestion is not changed here.
            sq = subQuestionList[destSubNumber - 1];
            if (sq.ParentType == null)
            {
                sq.ParentType = this.ParentType;
            }
            if (sq.MoveIn(this.ParentType.IsQBack == "1", destSubNumber))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 判断当前题附件的图片是否全部被查看过
        /// </summary>
        /// <returns></returns>
        public override bool IsAllImageViewed()
        {
            // The container's own images are always checked. A sub-question's images are checked
            // only for the current one, never for all of them.
            if (currentSubQuestion == null)
            {
                return base.IsAllImageViewed();
            }
            return base.IsAllImageViewed() && currentSubQuestion.IsAllImageViewed();
        }

        /// <summary>
        /// 测试问题组是否答完
        /// </summary>
        /// <returns></returns>
        public override bool IsAllAnswed()
        {
            // A null or empty list counts as fully answered. Otherwise every sub-question must be
            // answered.
            if (ArrayUtil.IsNullOrEmpty(subQuestionList))
            {
                return true;
            }
            foreach (SubQuestion sq in subQuestionList)
            {
                if (!sq.IsAnswed)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 测试子问是否答完
        /// </summary>
        /// <returns></returns>
        public override bool IsSubAnswed(int subNumber)
        {
            if (subQuestionList == null)
            {
                return true;
            }
            // Out-of-range numbers count as answered, and 0 is read as sub-question 1. For
            // example, with two sub-questions, 3 returns true without checking anything, and 0
            // returns the state of the first.
            if (subNumber < 0 || subNumber > subQuestionList.Count)
            {
                return true;
            }
            if (subNumber == 0)
            {
                subNumber = 1;
            }
            return subQuestionList[subNumber - 1].IsAnswed;
        }

        /// <summary>
        /// 返回未答子问序号
        /// </summary>
        /// <returns></returns>
        public override string GetNoAnswedList(int baseNumber)
        {
            if (subQuestionList == null)
            {
                return "";
            }
            StringBuilder noAnswedList = new StringBuilder();
            // Each unanswered sub-question is written as baseNumber.i followed by a full-width
            // comma and a space, and the last two characters are cut afterwards. Example:
            // baseNumber 5 with sub-questions 1 and 3 unanswered gives "5.1， 5.3".
            for (int i = 1; i <= subQuestionList.Count; i++)
            {
                if (!subQuestionList[i - 1].IsAnswed)
                {
                    noAnswedList.Append(baseNumber + "." + i + "， ");
                }
            }
            if (noAnswedList.Length > 0)
            {
                noAnswedList.Remove(noAnswedList.Length - 2, 2);
            }
            return noAnswedList.ToString();
        }
    }
}
