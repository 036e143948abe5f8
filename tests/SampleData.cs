/*
 * Builds the sample data that the tests give to the exam programs. Each XML model goes through
 * Write, which sets its path and saves it with FileManager, and PackUtil zips whole folders.
 * MakeExamineePack lays out the rooms, rounds, subjects, examinees and photos. MakePaperPack
 * encrypts each round's paper with that round's CorePwd, zips the papers and encrypts the zip with
 * PackPwd, and stores the keys that open them in an encrypted round-password file. MakeServerData
 * and MakePracticeData call both pack builders and rearrange what they write into the layouts that
 * the server and the practice client read. Paths stay in the program's relative, backslash form
 * for FileManager, PackUtil and EncryptionUtil, and go through Full for the other file calls.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml.Serialization;
using Melroro.BusinessCommon.Models.Files.EncryptRoundPwd;
using Melroro.BusinessCommon.Models.Files.ExamArrange;
using Melroro.BusinessCommon.Models.Files.ExamineeInfo;
using Melroro.BusinessCommon.Models.Files.OrganizationInfo;
using Melroro.BusinessCommon.Models.Files.Paper;
using Melroro.BusinessCommon.Models.Files.PaperInfo;
using Melroro.BusinessCommon.Models.Files.RoomInfo;
using Melroro.BusinessCommon.Models.Files.RoomRoundSubject;
using Melroro.BusinessCommon.Models.Files.RoundInfo;
using Melroro.BusinessCommon.Models.RoundSubjectPaper;
using Melroro.BusinessCommon.Models.SubjectInfo;
using Melroro.Common.Util;
using Melroro.Common.Util.Files;

namespace Melroro.Tests
{
    /// <summary>
    /// Makes the sample examinee pack and paper pack through the project's own FileManager,
    /// EncryptionUtil and PackUtil: one organization, two rooms, round "01" and test round "00",
    /// examinees with photos, and a paper holding every question type with an image.
    /// </summary>
    public static class SampleData
    {
        /// <summary>
        /// Part of the examinee zip's name New_440100.zip, the encrypted password file's name and
        /// both organization key strings.
        /// </summary>
        public const string OrgId = "440100";
        /// <summary>
        /// Its hash goes into OrgPwd and PackPwd is encrypted with it, so this one password opens
        /// the paper zip. MakeServerData also stores it encrypted with the KeyForSystem string.
        /// </summary>
        public const string SystemPwd = "123456";
        /// <summary>
        /// ExamPwd and MonitorPwd belong to round 01 in both rooms. TestRoundPwd is used as both
        /// passwords of round 00 in every room, the practice room included.
        /// </summary>
        public const string ExamPwd = "1111";
        public const string MonitorPwd = "2222";
        public const string TestRoundPwd = "0000";
        /// <summary>
        /// The key that encrypts the plain round-password file into EncryptRoundInfo.
        /// </summary>
        public const string XmlFileKey = "<XML_FILE_KEY_PLACEHOLDER>";
        /// <summary>
        /// The password of papers.zip inside the paper pack.
        /// </summary>
        public const string PackPwd = "pack-440100";
        /// <summary>
        /// Each room gets round 01 and test round 00 with Seats examinees each, so two rooms of
        /// three seats give six examinees per round, plus the practice examinee.
        /// </summary>
        public static readonly string[] Rooms = { "01", "02" };
        public const string PracticeRoom = "110101001";
        public const int Seats = 3;

        /// <summary>Examinee of a room and seat in round 01 (room 01 seat 1 is 2026010101).</summary>
        public static string ExamineeId(string room, int seat) => "202601" + room + seat.ToString("00");

        /// <summary>Examinee of a room and seat in the test round 00, as the client makes it.</summary>
        public static string TestExamineeId(string room, int seat) => room + seat.ToString("00");

        /// <summary>
        /// The key of a round's paper files. WritePaper encrypts Paper.xml and img1.jpg with it,
        /// and RoundPwd stores it encrypted with the round's exam password. For example,
        /// CorePwd("01") is "core-01".
        /// </summary>
        public static string CorePwd(string round) => "core-" + round;

        /// <summary>Writes the examinee pack's files into dir (a path as the program names it) and packs them into zip.</summary>
        public static void MakeExamineePack(string dir, string zip)
        {
            var leaf = new Organization { OrgID = OrgId, OrgName = "示例市考试中心", Level = "2", OrganizationList = new List<Organization>() };
            Write(dir, "OrganizationInfo.xml", new OrganizationInfo { OrganizationList = new List<Organization> { leaf } });
            var roomInfo = new RoomInfo { Room = new List<Room>() };
            var arrange = new ExamArrange { Room = new List<EARoom>() };
            var rrs = new RoomRoundSubject { Room = new List<RRSRoom>() };
            var examinees = new ExamineeInfo { Examinee = new List<Examinee>() };
            // The photo folder is made before the loop because each photo.Save writes straight
            // into it.
            Directory.CreateDirectory(Full(dir + "\\photo"));
            foreach (string room in Rooms)
            {
                roomInfo.Room.Add(new Room { RoomID = room, RoomName = "第" + room + "试室", OrgID = OrgId });
                var round = new EARound { RoundID = "01", Exam = new List<Exam>() };
                var test = new EARound { RoundID = "00", Exam = new List<Exam>() };
                // For room 01 seat 2, round 01 gets examinee 2026010102 and round 00 gets 0102,
                // both on machine "2". Only the round 01 id gets an ExamineeInfo entry and a
                // photo.
                for (int seat = 1; seat <= Seats; seat++)
                {
                    string id = ExamineeId(room, seat);
                    round.Exam.Add(new Exam { ExamineeID = id, MachineID = seat.ToString(), SubjectID = "S01" });
                    test.Exam.Add(new Exam { ExamineeID = TestExamineeId(room, seat), MachineID = seat.ToString(), SubjectID = "S00" });
                    // The CardID ends in the room and the two-digit seat, so each examinee's card
                    // differs. Photo names the file saved just below.
                    examinees.Examinee.Add(new Examinee { ExamineeID = id, ExamineeName = "考生" + room + seat, Sex = "男", CardType = "身份证", CardID = "44010020000101" + room + seat.ToString("00"), Corp = "示例医院", Photo = id + ".jpg" });
                    // A plain grey 90×120 JPEG named after the examinee id, as the Photo field
                    // names it.
                    using (var photo = new Bitmap(90, 120))
                    {
                        Graphics.FromImage(photo).Clear(Color.LightGray);
                        photo.Save(Full(dir + "\\photo\\" + id + ".jpg"), ImageFormat.Jpeg);
                    }
                }
                // Round 01 and round 00 go under each room, each with the seats filled above.
                arrange.Room.Add(new EARoom { RoomID = room, Round = new List<EARound> { round, test } });
                // The subjects match those in the Exam entries: S01 for round 01 and S00 for round
                // 00.
                rrs.Room.Add(new RRSRoom
                {
                    RoomID = room,
                    Round = new List<RRSRound>
                    {
                        new RRSRound { RoundID = "01", Subject = new List<RRSSubject> { new RRSSubject { SubjectID = "S01" } } },
                        new RRSRound { RoundID = "00", Subject = new List<RRSSubject> { new RRSSubject { SubjectID = "S00" } } }
                    }
                });
            }
            // The practice edition's room, round 00 and examinee (UCPracticeLogin names them).
            roomInfo.Room.Add(new Room { RoomID = PracticeRoom, RoomName = "练习试室", OrgID = OrgId });
            // The practice room has round 00 only, with examinee 1001 on machine 1. That examinee
            // has no Photo and no image is saved for it.
            arrange.Room.Add(new EARoom { RoomID = PracticeRoom, Round = new List<EARound> { new EARound { RoundID = "00", Exam = new List<Exam> { new Exam { ExamineeID = "1001", MachineID = "1", SubjectID = "S00" } } } } });
            rrs.Room.Add(new RRSRoom { RoomID = PracticeRoom, Round = new List<RRSRound> { new RRSRound { RoundID = "00", Subject = new List<RRSSubject> { new RRSSubject { SubjectID = "S00" } } } } });
            examinees.Examinee.Add(new Examinee { ExamineeID = "1001", ExamineeName = "练习考生", Sex = "男", CardType = "身份证", CardID = "440100200001011001", Corp = "示例医院" });
            // Written only after the loop and the practice entries, so each file holds every room.
            Write(dir, "RoomInfo.xml", roomInfo);
            Write(dir, "RoundInfo.xml", new RoundInfo
            {
                Round = new List<Round>
                {
                    new Round { RoundID = "01", RoundName = "第一场", ExamTime = "60" },
                    new Round { RoundID = "00", RoundName = "测试场", ExamTime = "10" }
                }
            });
            Write(dir, "SubjectInfo.xml", new SubjectInfo
            {
                Subject = new List<Subject>
                {
                    new Subject { SubjectID = "S01", SubjectName = "内科学", SpecialtyID = "SP1", SpecialtyName = "内科", LevelID = "L1", LevelName = "中级" },
                    new Subject { SubjectID = "S00", SubjectName = "测试科目", SpecialtyID = "SP0", SpecialtyName = "测试", LevelID = "L0", LevelName = "测试" }
                }
            });
            Write(dir, "ExamArrange.xml", arrange);
            Write(dir, "ExamineeInfo.xml", examinees);
            Write(dir, "RoomRoundSubject.xml", rrs);
            // Zips the whole folder, photo subfolder included, into zip.
            PackUtil.Pack(dir, zip);
        }

        /// <summary>Writes the paper pack's files into dir and packs them into zip.</summary>
        public static void MakePaperPack(string dir, string zip)
        {
            // A sibling folder of dir. With dir "scratch\packs\Paper", the papers go to
            // "scratch\packs\Paper_papers" and their plain copies to
            // "scratch\packs\Paper_papers_plain".
            string papers = dir + "_papers";
            WritePaper(papers, "P01", "01", FullPaper());
            WritePaper(papers, "P00", "00", TestPaper());
            // The unencrypted zip stays beside the papers folder, and only its encrypted copy,
            // papers.zip, goes into dir and so into the pack.
            PackUtil.Pack(papers, papers + ".zip");
            EncryptionUtil.EncryptFile(papers + ".zip", dir + "\\papers.zip", PackPwd);

            // Both papers name their file Paper.xml. WritePaper keeps them apart in a
            // Papers\<PaperID> folder.
            Write(dir, "PaperInfo.xml", new PaperInfo
            {
                PaperVersion = "202612-01",
                Paper = new List<Paper>
                {
                    new Paper { PaperID = "P01", PaperName = "内科学试卷", PaperFile = "Paper.xml", SubjectID = "S01", IsSelect = "1" },
                    new Paper { PaperID = "P00", PaperName = "测试试卷", PaperFile = "Paper.xml", SubjectID = "S00", IsSelect = "1" }
                }
            });
            // Links each round's subject to its paper: round 01 to P01 and round 00 to P00.
            Write(dir, "RoundSubjectPaper.xml", new RoundSubjectPaper
            {
                Round = new List<RSPRound>
                {
                    new RSPRound { RoundID = "01", Subject = new List<RSPSubject> { new RSPSubject { SubjectID = "S01", PaperID = "P01" } } },
                    new RSPRound { RoundID = "00", Subject = new List<RSPSubject> { new RSPSubject { SubjectID = "S00", PaperID = "P00" } } }
                }
            });

            // OrgPwd is XML-serialized and Base64-encoded. It holds the SystemPwd hash, PackPwd
            // encrypted with SystemPwd and the two key strings that MakeServerData encrypts its
            // passwords with.
            var pwd = new EncryptRoundPwd
            {
                OrgPwd = Base64(new OrgPwdObject
                {
                    SystemPwdMD5 = EncryptionUtil.Hash(SystemPwd),
                    PaperKey2DES = EncryptionUtil.EncryptStringToBase64String(PackPwd, SystemPwd),
                    KeyForSystem = "key-system-" + OrgId,
                    KeyForTest = "key-test-" + OrgId
                }),
                Pwds = new List<ERPRoundPwd>()
            };
            // Two entries per room, round 01 with its own passwords and round 00 with TestRoundPwd
            // for both, then one round 00 entry for the practice room.
            foreach (string room in Rooms)
            {
                pwd.Pwds.Add(RoundPwd(room, "01", ExamPwd, MonitorPwd));
                pwd.Pwds.Add(RoundPwd(room, "00", TestRoundPwd, TestRoundPwd));
            }
            pwd.Pwds.Add(RoundPwd(PracticeRoom, "00", TestRoundPwd, TestRoundPwd));
            // The plain file is written to a "_plain" sibling so it stays out of the pack. Only
            // the encrypted copy lands in EncryptRoundInfo inside dir.
            Write(dir + "_plain", "EncryptRoundPwd.xml", pwd);
            EncryptionUtil.EncryptFile(dir + "_plain\\EncryptRoundPwd.xml", dir + "\\EncryptRoundInfo\\" + OrgId + "_EncryptRoundPwd.xml", XmlFileKey);
            // The pack holds papers.zip, PaperInfo.xml, RoundSubjectPaper.xml and the
            // EncryptRoundInfo folder.
            PackUtil.Pack(dir, zip);
        }

        /// <summary>
        /// Writes what the exam server holds into dir (a path as the program names it): both packs,
        /// unpacked too, the rounds' passwords (RoundPwd.xml, encrypted with the organization's keys)
        /// and round 01 let in for both rooms (RoundState.xml).
        /// </summary>
        public static void MakeServerData(string dir)
        {
            string original = dir + "\\Data\\OriginalData";
            // The builders' working folders, dir_examinee and dir_paper with their "_papers" and
            // "_plain" siblings, sit beside dir. Only the two zips go into OriginalData.
            MakeExamineePack(dir + "_examinee", original + "\\New_" + OrgId + ".zip");
            MakePaperPack(dir + "_paper", original + "\\PaperInfo.zip");
            // Unpacked copies are kept next to the zips, in Examinee and Paper.
            PackUtil.UnPack(original + "\\New_" + OrgId + ".zip", original + "\\Examinee");
            PackUtil.UnPack(original + "\\PaperInfo.zip", original + "\\Paper");
            // SystemPwd is encrypted with the KeyForSystem string, and each round's exam password
            // with the KeyForTest string, the same strings stored in OrgPwd.
            Write(dir + "\\Data\\RunData", "RoundPwd.xml", new Melroro.BusinessCommon.Models.Files.RoundPwd.RoundPwd
            {
                SystemPwd = EncryptionUtil.EncryptStringToBase64String(SystemPwd, "key-system-" + OrgId),
                Round = new List<Melroro.BusinessCommon.Models.Files.RoundPwd.RPRound>
                {
                    new Melroro.BusinessCommon.Models.Files.RoundPwd.RPRound { RoundID = "01", TestPwd = EncryptionUtil.EncryptStringToBase64String(ExamPwd, "key-test-" + OrgId) },
                    new Melroro.BusinessCommon.Models.Files.RoundPwd.RPRound { RoundID = "00", TestPwd = EncryptionUtil.EncryptStringToBase64String(TestRoundPwd, "key-test-" + OrgId) }
                }
            });
            // Round 01 gets State "0" in each of the two rooms. Round 00 and the practice room get
            // no entry.
            var state = new Melroro.BusinessCommon.Models.Files.RoundState.RoundState();
            foreach (string room in Rooms)
            {
                state.Round.Add(new Melroro.BusinessCommon.Models.Files.RoundState.RSRound { RoomID = room, RoundID = "01", State = "0" });
            }
            Write(dir + "\\Data\\RunData", "RoundState.xml", state);
        }

        /// <summary>
        /// Writes the practice edition's data into dir: both packs as the client holds them once
        /// imported (unpacked, the papers taken out of papers.zip).
        /// </summary>
        public static void MakePracticeData(string dir)
        {
            string original = dir + "\\Data\\OriginalData";
            // Here the pack folders themselves sit inside OriginalData and the zips go beside dir.
            MakeExamineePack(original + "\\Examinee", dir + "_examinee.zip");
            MakePaperPack(original + "\\Paper", dir + "_paper.zip");
            // MakePaperPack's "_papers" sibling of OriginalData\Paper is
            // OriginalData\Paper_papers. Its encrypted Papers folder is moved into Paper, as if
            // taken out of papers.zip.
            Directory.Move(Full(original + "\\Paper_papers\\Papers"), Full(original + "\\Paper\\Papers"));
            // Removes the working siblings: the emptied papers folder, the plain papers and the
            // plain password file, then the unencrypted papers zip.
            foreach (string scratch in new[] { "\\Paper_papers", "\\Paper_papers_plain", "\\Paper_plain" }) Directory.Delete(Full(original + scratch), true);
            File.Delete(Full(original + "\\Paper_papers.zip"));
        }

        /// <summary>
        /// Both passwords are hashed. PaperKey1DES holds the round's CorePwd encrypted with the
        /// exam password, so that password leads to the round's paper key.
        /// </summary>
        private static ERPRoundPwd RoundPwd(string room, string round, string examPwd, string monitorPwd)
        {
            return new ERPRoundPwd
            {
                RoomID = room,
                RoundID = round,
                RoundPwdObj = Base64(new RoundPwdObject
                {
                    TestPwdMD5 = EncryptionUtil.Hash(examPwd),
                    MonitorPwdMD5 = EncryptionUtil.Hash(monitorPwd),
                    PaperKey1DES = EncryptionUtil.EncryptStringToBase64String(CorePwd(round), examPwd)
                })
            };
        }

        /// <summary>The paper of round 01: one question of every type, the single choice with an image, and three optional questions of which two are answered.</summary>
        public static PFPaper FullPaper()
        {
            return new PFPaper
            {
                FileName = "Paper.xml",
                QuestionTypeList = new List<QuestionType>
                {
                    Type("1", "A1型题（单选题）", Q("1", "Q11", "高血压的诊断标准是", null, 5, new Ref { Type = "img", Title = "血压计", Src = "P01\\img1.jpg" }), Q("1", "Q12", "正常成人心率为", null, 4)),
                    Type("2", "X型题（多选题）", Q("2", "Q21", "属于降压药的是", null, 5)),
                    Type("3", "案例分析题", Q("3", "Q31", "患者男，60岁，头痛三天", 2, 4)),
                    Type("4", "A3型题（共用题干）", Q("4", "Q41", "患者女，45岁，胸闷", 2, 5)),
                    Type("6", "B1型题（单选配伍）", Q("6", "Q61", "以下药物的作用：A.利尿 B.扩张血管 C.减慢心率 D.抑制血管紧张素转换酶 E.阻断钙通道", 2, 5)),
                    Type("7", "多选配伍题", Q("7", "Q71", "以下疾病的表现：A.头痛 B.胸闷 C.心悸 D.水肿 E.乏力", 2, 5)),
                    Optional(Type("1", "选做题（三题选做两题）", Q("1", "Q81", "选做题一", null, 4), Q("1", "Q82", "选做题二", null, 4), Q("1", "Q83", "选做题三", null, 4)), 2)
                }
            };
        }

        /// <summary>
        /// "QT1" becomes "QT1S", so the optional type does not share the QTID of the single-choice
        /// type. SelectCount "2" with IsSelectAll "0" gives three questions of which two are
        /// answered.
        /// </summary>
        private static QuestionType Optional(QuestionType type, int selectCount)
        {
            type.QTID += "S";
            type.IsSelectAll = "0";
            type.SelectCount = selectCount.ToString();
            return type;
        }

        /// <summary>The paper of the test round 00: two single choices.</summary>
        public static PFPaper TestPaper()
        {
            return new PFPaper
            {
                FileName = "Paper.xml",
                QuestionTypeList = new List<QuestionType> { Type("1", "测试题（单选题）", Q("1", "T11", "1+1等于", null, 4), Q("1", "T12", "2+2等于", null, 4)) }
            };
        }

        /// <summary>
        /// QTID is "QT" plus the type number, and QCount is the number of questions given. Every
        /// other setting is the same for all types.
        /// </summary>
        private static QuestionType Type(string type, string name, params OriginQuestion[] questions)
        {
            return new QuestionType
            {
                QTID = "QT" + type,
                QTName = name,
                Type = type,
                QCount = questions.Length.ToString(),
                Score = "1",
                IsQBack = "1",
                IsQTBack = "1",
                IsQuestionRandom = "0",
                IsAnswerRandom = "0",
                IsSelectAll = "1",
                Description = name + "：每题有若干备选答案，请选择最合适的答案。",
                QuestionList = new List<OriginQuestion>(questions)
            };
        }

        /// <summary>
        /// With subQuestions null, the question is plain. With a number, it gets a prompt and
        /// sub-questions, each with its own options. For example, Q31 with 2 and 4 gets Q31_1 and
        /// Q31_2, each with four options.
        /// </summary>
        private static OriginQuestion Q(string type, string qid, string theme, int? subQuestions, int answers, params Ref[] refs)
        {
            var q = new OriginQuestion { Type = type, QID = qid, ID = qid, Score = "1", Theme = Rtf(theme), Ref = new List<Ref>(refs), Answer = Answers(answers) };
            if (subQuestions.HasValue)
            {
                q.Prompt = Rtf("请根据题干回答下列问题");
                q.SubQuestion = new List<SubQuestion>();
                for (int i = 1; i <= subQuestions.Value; i++)
                {
                    q.SubQuestion.Add(new SubQuestion { QID = qid + "_" + i, ID = qid + "_" + i, Score = "1", Question = Rtf("第" + i + "问"), Count = answers.ToString(), Answer = Answers(answers) });
                }
                q.SubQCount = subQuestions.Value.ToString();
            }
            q.AnswerCount = answers.ToString();
            return q;
        }

        /// <summary>The options, their ids their numbers in the question (1, 2, ...), as the answer file names them.</summary>
        private static List<Answer> Answers(int count)
        {
            // For a count of 3, AID and ID run "1", "2", "3" and the values are the RTF texts
            // ending in A, B and C.
            var list = new List<Answer>();
            for (int i = 0; i < count; i++)
            {
                list.Add(new Answer { AID = (i + 1).ToString(), ID = (i + 1).ToString(), Value = Rtf("备选答案" + (char)('A' + i)) });
            }
            return list;
        }

        public static string Rtf(string text)
        {
            var sb = new System.Text.StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0\fnil\fcharset134 SimSun;}}\f0\fs24 ");
            foreach (char c in text)
            {
                sb.Append(c < 128 ? c.ToString() : "\\u" + (short)c + "?");
            }
            return sb.Append("}").ToString();
        }

        private static void WritePaper(string papers, string paperId, string round, PFPaper paper)
        {
            // For example, scratch\packs\Paper_papers_plain\P01, outside the folder that is
            // zipped.
            string plain = papers + "_plain\\" + paperId;
            Directory.CreateDirectory(Full(plain));
            // Mac is filled from the paper's own CreateCheckCode before the save, so it is written
            // into Paper.xml.
            paper.Mac = paper.CreateCheckCode();
            Melroro.Common.Util.Xml.ObjectXmlUtil.Save(paper, Full(plain + "\\Paper.xml"));
            // Encrypted with the key of the paper's round into Papers\<paperId>, the folder that
            // PackUtil zips.
            EncryptionUtil.EncryptFile(plain + "\\Paper.xml", papers + "\\Papers\\" + paperId + "\\Paper.xml", CorePwd(round));
            // Every paper gets an img1.jpg, the test paper too. Q11's Ref Src "P01\img1.jpg"
            // points at P01's image.
            using (var image = new Bitmap(160, 120))
            {
                Graphics.FromImage(image).Clear(Color.LightGray);
                image.Save(Full(plain + "\\img1.jpg"), ImageFormat.Jpeg);
            }
            EncryptionUtil.EncryptFile(plain + "\\img1.jpg", papers + "\\Papers\\" + paperId + "\\img1.jpg", CorePwd(round));
        }

        /// <summary>
        /// FilePath is set to the relative name before FileManager.Write. Any name.backup left
        /// beside the file is then deleted, so packs made from the folder hold only the named
        /// files. File.Delete does nothing when the file is absent.
        /// </summary>
        private static void Write(string dir, string name, ITransactionFile file)
        {
            Directory.CreateDirectory(Full(dir));
            file.FilePath = dir + "\\" + name;
            FileManager.Write(file);
            File.Delete(Full(dir + "\\" + name + ".backup"));
        }

        /// <summary>
        /// Serializes by the value's runtime type, so the nested password objects keep their own
        /// XML shape, then Base64-encodes the bytes.
        /// </summary>
        private static string Base64(object value)
        {
            using (var stream = new MemoryStream())
            {
                new XmlSerializer(value.GetType()).Serialize(stream, value);
                return System.Convert.ToBase64String(stream.ToArray());
            }
        }

        private static string Full(string path) => PathUtil.GetFullPath(path);
    }
}
