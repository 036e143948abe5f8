/*
 * Models one exam question read from the paper XML and keeps its runtime answering state, with
 * SubQuestion as the concrete leaf type carrying prompt, text and option count. Answers are saved
 * as an AFQuestion: GetAFQuestion writes the current option order to O and the checked options to
 * S, and ConstructAnswer(AFQuestion) reads them back to restore order and checks. ParentType is
 * excluded from XML, so it has to be assigned before CheckForSave runs. Navigation checks decide
 * whether a question may be left or entered from IsAnswed and whether going back is allowed, and
 * the position and sub-question methods are virtual single-question defaults.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Melroro.BusinessCommon.Models.Files.AnswerFile;
using Melroro.Common.Exceptions;
using Melroro.Common.Util;
using Melroro.Framework;
using Melroro.Common.Util.Files;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.Paper
{
    [Serializable]
    public abstract class BaseQuestion : Model
    {
        /// <summary>
        /// Used both when writing option lists and when splitting them in ConstructAnswer, so saved
        /// answers can only be read back with the same separator.
        /// </summary>
        private const char optionSplitter = ',';

        /// <summary>
        /// 是否答过
        /// </summary>
        public event EventHandler AnswedChanged;

        /// <summary>
        /// 是否已经看到此题
        /// </summary>
        public event EventHandler Seeing;

        private string theme;

        [XmlElement]
        public string Theme
        {
            get { return theme; }
            set { theme = value; }
        }

        /// <summary>
        /// Reference materials for the question. IsAllImageViewed checks the ones whose type is
        /// img.
        /// </summary>
        private List<Ref> ref1;

        /// <summary>
        /// 上级节点类型
        /// </summary>
        private QuestionType parentType;

        /// <summary>
        /// 上级节点类型
        /// </summary>
        [XmlIgnore]
        public QuestionType ParentType
        {
            get { return parentType; }
            set { parentType = value; }
        }

        [XmlElement("Ref")]
        public List<Ref> Ref
        {
            get { return ref1; }
            set { ref1 = value; }
        }

        private string qID;

        [XmlAttribute]
        public string QID
        {
            get { return qID; }
            set { qID = value; }
        }

        private string id;

        /// <summary>
        /// 题号
        /// </summary>
        [XmlAttribute]
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        private string score;

        /// <summary>
        /// 题目满分
        /// </summary>
        [XmlAttribute]
        public string Score
        {
            get { return score; }
            set { score = value; }
        }

        private List<Answer> answer;

        /// <summary>
        /// 可选答案
        /// </summary>
        [XmlElement("Answer", IsNullable = true)]
        public List<Answer> Answer
        {
            get { return answer; }
            set { answer = value; }
        }

        private bool isSaw;

        /// <summary>
        /// 是否看到了此题目，即是到过此题
        /// </summary>
        [XmlIgnore]
        public bool IsSaw
        {
            get { return isSaw; }
            set { isSaw = value; }
        }

        /// <summary>
        /// Set by ConstructAnswer when a saved answer has a non-empty S. MoveOut, MoveIn,
        /// CheckForSave and the answered-state helpers all key off this flag.
        /// </summary>
        private bool isAnswed;

        /// <summary>
        /// 是否回答了此题目
        /// </summary>
        [XmlIgnore]
        public bool IsAnswed
        {
            get { return isAnswed; }
            set { isAnswed = value; }
        }

        /// <summary>
        /// Appends each option's AID followed by the splitter in the current list order, then drops
        /// the trailing splitter. A null list yields an empty string.
        /// </summary>
        protected string GetOptionListString()
        {
            if (answer == null)
            {
                return "";
            }
            StringBuilder builder = new StringBuilder();
            foreach (Answer anwser in this.Answer)
            {
                builder.Append(anwser.AID + optionSplitter);
            }
            if (builder.Length > 0)
            {
                builder.Remove(builder.Length - 1, 1);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Works like the option list but keeps only checked options, so S lists the chosen AIDs in
        /// display order. When no option is checked, the result is an empty string.
        /// </summary>
        public string GetAnswerListString()
        {
            if (answer == null)
            {
                return "";
            }
            StringBuilder builder = new StringBuilder();
            foreach (Answer anwser in this.Answer)
            {
                if (anwser.IsChecked)
                {
                    builder.Append(anwser.AID + optionSplitter);
                }
            }
            if (builder.Length > 0)
            {
                builder.Remove(builder.Length - 1, 1);
            }
            return builder.ToString();
        }
        public virtual AFQuestion GetAFQuestion()
        {
            AFQuestion quest = new AFQuestion();
            quest.I = this.qID;
            quest.O = this.GetOptionListString();
            quest.S = this.GetAnswerListString();
            return quest;
        }

        /// <summary>
        /// An answered question can always be left. An unanswered one cannot be left when going
        /// back is not allowed. When going back is allowed, it can be left only if no option is
        /// checked, so a partial selection not yet marked answered blocks leaving.
        /// </summary>
        public virtual bool MoveOut(bool isQBack)
        {
            if (this.isAnswed)
            {
                return true;
            }
            else
            {
                //如果未回答的题目不可回退，强迫必须回答此题目
                if (!isQBack)
                {
                    return false;
                }
                else
                {
                    if (!ArrayUtil.IsNullOrEmpty(this.answer))
                    {
                        foreach (Answer anw in this.answer)
                        {
                            if (anw.IsChecked)
                            {
                                return false;
                            }
                        }
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// Follows the MoveOut rules but throws a BusinessException instead of returning false. It
        /// reads the back rule from ParentType.IsQBack equal to "1", and types "2" and "7" get the
        /// multi-select message, so ParentType must be set.
        /// </summary>
        public virtual void CheckForSave()
        {
            if (this.isAnswed)
            {
                return;
            }
            //如果一定要回答此题目
            if(this.parentType.IsQBack != "1")
            {
                if (this.parentType.Type == "2" || this.parentType.Type == "7")
                {
                    throw new BusinessException("当前题型为多选题，必须选择两个及以上答案。");
                }
                else
                {
                    throw new BusinessException("当前题型不可回退，请按顺序作答。");
                }
            }
            //对于可以回退的题目,无任何答案：考生可以选择提交和继续答题
            else
            {
                if (!ArrayUtil.IsNullOrEmpty(this.answer))
                {
                    foreach (Answer anw in this.answer)
                    {
                        if (anw.IsChecked)
                        {
                            throw new BusinessException("当前题型为多选题，必须选择两个及以上答案。");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Entering is refused only when going back is not allowed and the question is already
        /// answered. subNumber is not used at this level.
        /// </summary>
        public virtual bool MoveIn(bool isQBack, int subNumber)
        {
            if (!isQBack && this.isAnswed)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// A single question has no inner positions, so Next, Previous and CurrentNumber all return
        /// 0.
        /// </summary>
        public virtual int Next()
        {
            return 0;
        }

        public virtual int Previous()
        {
            return 0;
        }

        public virtual int CurrentNumber()
        {
            return 0;
        }

        /// <summary>
        /// Returns itself, since there is no sub-question to choose.
        /// </summary>
        public virtual BaseQuestion GetCurrentQuestion()
        {
            return this;
        }

        /// <summary>
        /// The event is raised only when it has subscribers, so a null delegate is never invoked.
        /// </summary>
        public virtual void OnAnswedChanged()
        {
            if (this.AnswedChanged != null)
            {
                this.AnswedChanged(this, new EventArgs());
            }
        }

        public virtual void OnSeeing()
        {
            if (this.Seeing != null)
            {
                this.Seeing(this, new EventArgs());
            }
        }

        public virtual void ClearCurrent()
        { }

        //构造题目的回答情况
        public virtual void ConstructAnswer(AFQuestion q)
        {
            // A null saved question is an error. A question without options returns early and
            // leaves IsAnswed unchanged.
            if (q == null)
            {
                throw new BusinessException("答卷题对象为空");
            }
            if (this.answer == null)
            {
                return;
            }
            string optionList = q.O;
            // Entries in O are 1-based positions in the original option list. For example, O
            // "3,1,2" over options A,B,C builds the order C,A,B. Non-numeric entries are skipped,
            // and a position outside 1..Count throws.
            string[] aids = optionList.Split(new char[] { optionSplitter });
            List<Answer> newAnswers = new List<Answer>();
            int aidOrder;
            //首先按题中选项对于选项排序
            foreach (string tempaid in aids)
            {
                if (int.TryParse(tempaid, out aidOrder))
                {
                    newAnswers.Add(answer[aidOrder - 1]);
                }
            }

            int checkOrder;
            string anwserList = q.S;
            //如果选项列表不是空的，表明此题目已经回答过
            if (!string.IsNullOrEmpty(anwserList))
            {
                // Any non-empty S counts as answered, even if none of its entries parse.
                this.isAnswed = true;
                //选择题的选择顺序无所谓
                string[] answIds = anwserList.Split(new char[] { optionSplitter });
                foreach (string tempaid in answIds)
                {
                    if (int.TryParse(tempaid, out checkOrder))
                    {
                        // Checks are applied through the original list before it is replaced, so S
                        // also uses original 1-based positions. With the example above, S "1"
                        // checks A, which is then shown second.
                        answer[checkOrder - 1].IsChecked = true;
                    }
                }
            }
            //如果选项列表为空，表示无作答

            //排序好的答案列表
            this.answer = newAnswers;
        }



        //构造答案的选项次序
        public virtual void ConstructAnswer(bool isAnswerRandom, Random random)
        {
            //如果选项需要随机排序
            if (isAnswerRandom)
            {
                // The options are reordered by ArrayUtil.RandomList with the given Random only
                // when the flag is set. Without the flag, the XML order is kept.
                this.answer = ArrayUtil.RandomList(this.answer, random) as List<Answer>;
            }
        }


        /// <summary>
        /// A single question has no sub-questions to move between, so any move is allowed.
        /// </summary>
        public virtual bool InnerMove(int destSubNumber)
        {
            return true;
        }

        /// <summary>
        /// Returns true when there are no references or when every reference of type img, matched
        /// case-insensitively, has been viewed. References with a null Type are ignored.
        /// </summary>
        public virtual bool IsAllImageViewed()
        {
            //如果没有参考资料
            if (this.ref1 == null)
            {
                return true;
            }
            //参考资料存在，需要检查是否所有图片都看到
            foreach (Ref r in this.ref1)
            {
                if (r.Type != null && r.Type.ToLower() == "img" && !r.IsViewed)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 本函数被答题对象的IsAllAnswed调用
        /// </summary>
        /// <returns></returns>
        public virtual bool IsAllAnswed()
        {
            return this.isAnswed;
        }

        /// <summary>
        /// 本函数被答题对象的IsAllSubAnswed调用
        /// </summary>
        /// <param name="subNumber"></param>
        /// <returns></returns>
        public virtual bool IsSubAnswed(int subNumber)
        {
            return this.isAnswed;
        }

        /// <summary>
        /// 获取本题目未作答的题目列表
        /// </summary>
        /// <param name="baseNumber"></param>
        /// <returns></returns>
        public virtual string GetNoAnswedList(int baseNumber)
        {
            // Returns the question's number as text when it is unanswered and an empty string
            // otherwise. For baseNumber 5, an unanswered question gives "5".
            if (this.isAnswed)
            {
                return "";
            }
            else
            {
                return baseNumber.ToString();
            }
        }
    }

    /// <summary>
    /// 子题目类，此类没有TypeList属性
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class SubQuestion : BaseQuestion
    {
        /// <summary>
        /// Prompt, Question and Count are kept as raw XML strings. Count is neither parsed nor
        /// compared with the Answer list here.
        /// </summary>
        private string prompt;

        private string question;

        private string count;

        /// <summary>
        /// 题目开头的标识
        /// </summary>
        [XmlElement]
        public string Prompt
        {
            get { return prompt; }
            set { prompt = value; }
        }

        /// <summary>
        /// 题目
        /// </summary>
        [XmlElement]
        public string Question
        {
            get { return question; }
            set { question = value; }
        }

        /// <summary>
        /// 选项个数
        /// </summary>
        [XmlAttribute]
        public string Count
        {
            get { return count; }
            set { count = value; }
        }
    }
}
