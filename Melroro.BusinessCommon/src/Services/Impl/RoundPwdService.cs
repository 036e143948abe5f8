/*
 * Reads and writes the system password and the per-round exam passwords held in the shared
 * CommonFile.RoundPwdFile object. Getters decrypt the stored text through EncryptRoundPwdLService
 * with the organization id; the Set...Pwd methods encrypt plain text the same way, while the
 * SetCrypt... methods store text that is already encrypted. Every setter changes the shared object
 * and then writes the whole file with FileManager.Write. EncryptRoundPwdLService must be assigned
 * before any call that encrypts or decrypts.
 */
using System.Collections.Generic;
using Melroro.BusinessCommon.Models.Files.RoundPwd;
using Melroro.BusinessCommon.Global;
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Services.Impl
{
    public class RoundPwdService : IRoundPwdService, IRRoundPwdService
    {
        /// <summary>
        /// Supplied from outside through the property; no default instance is created here.
        /// </summary>
        private IEncryptRoundPwdService encryptRoundPwdLService;
        public IEncryptRoundPwdService EncryptRoundPwdLService
        {
            get { return encryptRoundPwdLService; }
            set { encryptRoundPwdLService = value; }
        }
        #region IRoundPwdService 成员

        /// <summary>
        /// 获取系统口令
        /// </summary>
        /// <param name="organizationId"></param>
        /// <returns></returns>
        public string GetSystemPwd(string organizationId)
        {
            RoundPwd roundPwdFile = CommonFile.RoundPwdFile;
            // If either value is the empty string, the result is empty and the decryptor is not
            // called.
            if (organizationId != "" && roundPwdFile.SystemPwd != "")
            {
                return this.EncryptRoundPwdLService.DecryptSystemPwd(organizationId, roundPwdFile.SystemPwd);
            }
            return "";
        }

        /// <summary>
        ///  获取考试口令
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="roundId"></param>
        /// <returns></returns>
        public string GetTestPwd(string organizationId, string roundId)
        {
            RoundPwd roundPwdFile = CommonFile.RoundPwdFile;
            if (roundPwdFile == null)
            {
                return "";
            }
            // GetRound locates the round by id; an unknown round or an empty or null organization
            // id gives an empty string.
            RPRound round = roundPwdFile.GetRound(roundId);
            if (!string.IsNullOrEmpty(organizationId) && round != null)
            {
                return this.EncryptRoundPwdLService.DecryptTestPwd(organizationId, round.TestPwd);
            }
            return "";
        }

        /// <summary>
        /// 设置系统口令
        /// </summary>
        /// <param name="cryptSystemPwd"></param>
        public void SetCryptSystemPwd(string cryptSystemPwd)
        {
            RoundPwd roundPwdFile = CommonFile.RoundPwdFile;
            // The value is stored unchanged, so it must already be in the encrypted form that
            // GetSystemPwd decrypts.
            roundPwdFile.SystemPwd = cryptSystemPwd;
            FileManager.Write(roundPwdFile);
        }

        /// <summary>
        /// 设置考试口令
        /// </summary>
        /// <param name="roundId"></param>
        /// <param name="cryptTestPwd"></param>
        public void SetCryptTestPwd(string roundId, string cryptTestPwd)
        {
            RoundPwd roundPwdFile = CommonFile.RoundPwdFile;
            // Three cases: with no rounds, a new list holding just this round replaces Round; an
            // unknown id is appended; a known id has its password overwritten. For example,
            // setting round "2" when only "1" exists leaves two rounds.
            if (roundPwdFile.Round == null || roundPwdFile.Round.Count == 0)
            {
                List<RPRound> roundList = new List<RPRound>();
                RPRound roundItem = new RPRound();
                roundItem.RoundID = roundId;
                roundItem.TestPwd = cryptTestPwd;
                roundList.Add(roundItem);
                roundPwdFile.Round = roundList;
            }
            else
            {
                RPRound round = roundPwdFile.GetRound(roundId);
                if (round == null)
                {
                    RPRound roundItem = new RPRound();
                    roundItem.RoundID = roundId;
                    roundItem.TestPwd = cryptTestPwd;
                    roundPwdFile.Round.Add(roundItem);
                }
                else
                {
                    round.TestPwd = cryptTestPwd;
                }
            }
            // The write happens in every case, so each call saves the full password file.
            FileManager.Write(roundPwdFile);

        }

        /// <summary>
        /// 设置系统口令
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="systemPwd"></param>
        public void SetSystemPwd(string organizationId, string systemPwd)
        {
            RoundPwd roundPwdFile = CommonFile.RoundPwdFile;
            // The plain password is encrypted with the organization id before it is stored, unlike
            // SetCryptSystemPwd, which stores text that is already encrypted.
            roundPwdFile.SystemPwd = this.EncryptRoundPwdLService.EncryptSystemPwd(organizationId, systemPwd);
            FileManager.Write(roundPwdFile);
        }

        /// <summary>
        /// 设置考试口令
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="roundId"></param>
        /// <param name="testPwd"></param>
        public void SetTestPwd(string organizationId, string roundId, string testPwd)
        {
            RoundPwd roundPwdFile = CommonFile.RoundPwdFile;
            // Same three cases as SetCryptTestPwd, but each branch encrypts testPwd with
            // organizationId before storing it.
            if (roundPwdFile.Round == null || roundPwdFile.Round.Count == 0)
            {
                List<RPRound> roundList = new List<RPRound>();
                RPRound roundItem = new RPRound();
                roundItem.RoundID = roundId;
                roundItem.TestPwd = this.EncryptRoundPwdLService.EncryptTestPwd(organizationId, testPwd);
                roundList.Add(roundItem);
                roundPwdFile.Round = roundList;
            }
            else
            {
                RPRound round = roundPwdFile.GetRound(roundId);
                if (round == null)
                {
                    RPRound roundItem = new RPRound();
                    roundItem.RoundID = roundId;
                    roundItem.TestPwd = this.EncryptRoundPwdLService.EncryptTestPwd(organizationId, testPwd);
                    roundPwdFile.Round.Add(roundItem);
                }
                else
                {
                    round.TestPwd = this.EncryptRoundPwdLService.EncryptTestPwd(organizationId, testPwd);
                }
            }
            FileManager.Write(roundPwdFile);
        }
        #endregion
    }
}
