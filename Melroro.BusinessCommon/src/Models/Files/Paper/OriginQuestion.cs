/*
 * Holds a question exactly as read from the paper XML and turns it into the typed question object
 * used while answering. TransferQuestion first checks that the owning QuestionType matches. It
 * then picks one of six builders from the numeric Type attribute and links the result to its type.
 * Finally it builds the answer state, either from an existing answer-file entry or as a new one.
 */
using System;
using System.Collections.Generic;
using Melroro.BusinessCommon.Models.Files.AnswerFile;
using Melroro.Common.Exceptions;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.Paper
{
    /// <summary>
    /// Question - 题目对象
    /// </summary>
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType = true)]
    public class OriginQuestion
    {
        /// <summary>
        /// 单选题为1
        /// 多选题为2
        /// 案例题为3
        /// 共用题干题型为4
        /// 单选配伍题为6
        /// 多选配伍题为7
        /// PF建立时注意其他地方都是用0表示单选，1表示多选，2表示案例，3表示共用题干
        /// 而该处直接映射原试卷XML的值
        /// </summary>
        private enum TypeEnum
        {
            /// <summary>
            /// TransferQuestion compares int.Parse(Type) with these values, so the XML must hold
            /// the bare number; the value 5 is not listed.
            /// </summary>
            DanXuan = 1,
            DuoXuan = 2,
            Anli= 3,
            GongYongTiGan = 4,
            DanXuanPeiWu = 6,
            DuoXuanPeiWu = 7
        }
        /// <summary>
        /// Named ref1 because ref is a C# keyword; serialized as repeated Ref elements.
        /// </summary>
        private List<Ref> ref1;
        private string qID;
        private string id;
        private string score;
        private string type;
        private string theme;
        private string prompt;
        private string question;
        private List<SubQuestion> subQuestion;
        private List<Answer> answer;
        /// <summary>
        /// SubQCount and AnswerCount are kept as strings, and nothing in this class updates them.
        /// </summary>
        private string subQCount;
        private string answerCount;
        /// <summary>
        /// Type - 属性TypeAttribute
        /// </summary>
        [XmlAttributeAttribute()]
        public string Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        /// <summary>
        /// Ref - 属性Ref
        /// </summary>
        [XmlElement("Ref")]
        public List<Ref> Ref
        {
            get { return this.ref1; }
            set { this.ref1 = value; }
        }

        /// <summary>
        /// QID - 属性QID
        /// </summary>
        [XmlAttributeAttribute()]
        public string QID
        {
            get { return this.qID; }
            set { this.qID = value; }
        }

        /// <summary>
        /// ID - 属性ID
        /// </summary>
        [XmlAttributeAttribute()]
        public string ID
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// Score - 属性Score
        /// </summary>
        [XmlAttributeAttribute()]
        public string Score
        {
            get { return this.score; }
            set { this.score = value; }
        }

        /// <summary>
        /// Theme - 属性Theme
        /// </summary>
        [XmlElement()]
        public string Theme
        {
            get { return this.theme; }
            set { this.theme = value; }
        }

        /// <summary>
        /// Prompt - 属性Prompt
        /// </summary>
        [XmlElement("Prompt")]
        public string Prompt
        {
            get { return this.prompt; }
            set { this.prompt = value; }
        }

        /// <summary>
        /// Question - 属性Question
        /// </summary>
        [XmlElement("Question")]
        public string Question
        {
            get { return this.question; }
            set { this.question = value; }
        }

        /// <summary>
        /// SubQuestion - 属性SubQuestion
        /// </summary>
        [XmlElement("SubQuestion")]
        public List<SubQuestion> SubQuestion
        {
            get { return this.subQuestion; }
            set { this.subQuestion = value; }
        }

        /// <summary>
        /// Answer - 属性Answer
        /// </summary>
        [XmlElement("Answer", IsNullable = true)]
        public List<Answer> Answer
        {
            get { return this.answer; }
            set { this.answer = value; }
        }

        /// <summary>
        /// SubQCount - 属性SubQCount
        /// </summary>
        [XmlAttributeAttribute()]
        public string SubQCount
        {
            get { return this.subQCount; }
            set { this.subQCount = value; }
        }

        /// <summary>
        /// AnswerCount - 属性AnswerCount
        /// </summary>
        [XmlAttributeAttribute()]
        public string AnswerCount
        {
            get { return this.answerCount; }
            set { this.answerCount = value; }
        }

        /// <summary>
        /// TransferQuestion - 将原题转换为所属题型的题对象
        /// </summary>
        /// <param name="questionType">@param questionType-所属题型对象</param>
        /// <param name="q">@param q-答题文件中的题，可为空</param>
        /// <param name="random">@param random-随机数生成器</param>
        public BaseQuestion TransferQuestion(QuestionType questionType, AFQuestion q, Random random)
        {
            // Both checks run before parsing. A null type throws BusinessException, and so does a
            // mismatch between this Type and the type's Type; the two are compared as strings, so
            // "1" and "01" count as different.
            if (questionType == null)
            {
                throw new BusinessException("题型对象为空，无法转成题对象");
            }
            if (this.Type != questionType.Type)
            {
                throw new BusinessException("指定的题型对象与原题所属的题型不一致！");
            }
            int questionType2;
            BaseQuestion baseQuestion = null;
            // int.Parse throws FormatException for a non-numeric Type; a value such as "2" selects
            // TransferToDuoXuan.
            questionType2 = int.Parse(this.Type);
            // These are separate if statements rather than else-if, but the enum values differ, so
            // at most one builder runs.
            if (questionType2 == (int)TypeEnum.DanXuan)
            {
                baseQuestion = this.TransferToDanXuan();
            }
            if (questionType2 == (int)TypeEnum.DuoXuan)
            {
                baseQuestion = this.TransferToDuoXuan();
            }
            if (questionType2 == (int)TypeEnum.Anli)
            {
                baseQuestion = this.TransferToAnLi();
            }
            if (questionType2 == (int)TypeEnum.GongYongTiGan)
            {
                baseQuestion = this.TransferToGytg();
            }
            if (questionType2 == (int)TypeEnum.DanXuanPeiWu)
            {
                baseQuestion = this.TransferToDanXuanPeiWu();
            }
            if (questionType2 == (int)TypeEnum.DuoXuanPeiWu)
            {
                baseQuestion = this.TransferToDuoXuanPeiWu();
            }
            // Set before ConstructAnswer, so the new question already points to its type when its
            // answers are built.
            baseQuestion.ParentType = questionType;

            // With an answer-file entry the saved answers are restored. Otherwise a new answer
            // list is built, with the flag set to true only when the type's IsAnswerRandom is
            // exactly "1", and the shared Random is passed along.
            if (q != null)
            {
                baseQuestion.ConstructAnswer(q);
            }
            else
            {
                baseQuestion.ConstructAnswer(questionType.IsAnswerRandom == "1", random);
            }
            return baseQuestion;
        }


        /// <summary>
        /// TransferToDanXuan - 将其他题转换为单选题
        /// </summary>
        /// <returns>返回单选题对象</returns>
        private DanXuanQuestion TransferToDanXuan()
        {
            //此处获取的单选题没有构造当前题中的答案列表，需要在后续操作中构造
            DanXuanQuestion danXuanQuestion = new DanXuanQuestion()
            {
                ID = ID,
                QID = QID,
                Score = Score,
                Theme = Theme,
                Ref = this.Ref,
                Answer = this.Answer,
            };
            // Plain choice questions get ID, QID, Score, Theme, Ref and the option list, but no
            // Prompt and no sub-questions.
            return danXuanQuestion;
        }

        /// <summary>
        /// TransferToDuoXuan - 将其他题转换为多选题
        /// </summary>
        /// <returns>返回多选题对象</returns>
        private DuoXuanQuestion TransferToDuoXuan()
        {
            //此处获取的多选题没有构造当前题中的答案列表，需要在后续操作中构造
            DuoXuanQuestion duoXuanQuestion = new DuoXuanQuestion()
            {
                ID = ID,
                QID = QID,
                Score = Score,
                Theme = Theme,
                Ref = this.Ref,
                Answer = this.Answer,
            };
            // Same fields as the single-choice copy; only the resulting class differs.
            return duoXuanQuestion;
        }

        /// <summary>
        /// TransferToAnli - 将其他题转换为案例题
        /// </summary>
        /// <returns>返回案例题对象</returns>
        private AnLiQuestion TransferToAnLi()
        {
            // Case questions get Prompt and the sub-question list but no Answer list.
            AnLiQuestion anliQuestion = new AnLiQuestion()
            {
                ID = ID,
                QID = QID,
                Score = Score,
                SubQuestionList = subQuestion,
                Prompt = Prompt,
                Ref = this.Ref,
                Theme = Theme,
            };
            return anliQuestion;
        }

        /// <summary>
        /// TransferToGytg - 将其他题转换为共用题干题
        /// </summary>
        /// <returns>返回共用题干题对象</returns>
        private GongYongTiGanQuestion TransferToGytg()
        {
            // Same field set as TransferToAnLi; only the resulting class differs.
            GongYongTiGanQuestion gytgQuestion = new GongYongTiGanQuestion()
            {
                ID = ID,
                QID = QID,
                Score = Score,
                SubQuestionList = subQuestion,
                Prompt = Prompt,
                Ref = this.Ref,
                Theme = Theme,
            };
            return gytgQuestion;
        }

        /// <summary>
        /// TransferToDanXuanPeiWu - 将其它题转换单选配伍题对象
        /// </summary>
        /// <returns>@return</returns>
        private DanXuanPeiWuQuestion TransferToDanXuanPeiWu()
        {
            //此处获取的单选题没有构造当前题中的答案列表，需要在后续操作中构造
            DanXuanPeiWuQuestion danXuanPeiWuQuestion = new DanXuanPeiWuQuestion()
            {
                ID = ID,
                QID = QID,
                Score = Score,
                Theme = theme,
                SubQuestionList = subQuestion,
                Prompt = Prompt,
                Ref = this.Ref,
            };
            // Matching questions read Theme directly from the field and, like the case types, get
            // SubQuestionList and Prompt but no Answer list.
            return danXuanPeiWuQuestion;
        }

        /// <summary>
        /// TransferToDuoXuanPeiWu - 将其他题转换为多选配伍题对象
        /// </summary>
        /// <returns>@return</returns>
        private DuoXuanPeiWuQuestion TransferToDuoXuanPeiWu()
        {
            //此处获取的单选题没有构造当前题中的答案列表，需要在后续操作中构造
            DuoXuanPeiWuQuestion duoXuanPeiWuQuestion = new DuoXuanPeiWuQuestion()
            {
                ID = ID,
                QID = QID,
                Score = Score,
                Theme = theme,
                SubQuestionList = subQuestion,
                Prompt = Prompt,
                Ref = this.Ref,
            };
            // Same field set as TransferToDanXuanPeiWu; only the resulting class differs.
            return duoXuanPeiWuQuestion;
        }
    }
}
