/*
 * Checks the password service against an encrypt-round password file for the sample organization,
 * copied into the client's data folder before each test. The first test covers exam, system and
 * monitor password checks, core and pack password lookups, and an encrypt/decrypt round trip. The
 * second covers the delete-data and uninstall passwords that Constant derives per organization.
 */
using System.IO;
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Services.Impl;
using Melroro.Common.Exceptions;
using Xunit;

namespace Melroro.Tests.BusinessCommon
{
    public class PasswordTests
    {
        /// <summary>
        /// Builds the sample packs, then copies the organization's encrypt-round password file from
        /// the scratch pack folder into Data/OriginalData/Paper/EncryptRoundInfo under the bin
        /// directory, overwriting any earlier copy, before the service is made.
        /// </summary>
        private static EncryptRoundPwdService ServiceWithThePaperPack()
        {
            Packs.Make();
            string target = Path.Combine(Helpers.BinDir, "Data", "OriginalData", "Paper", "EncryptRoundInfo");
            Directory.CreateDirectory(target);
            File.Copy(Path.Combine(Helpers.BinDir, "scratch", "packs", "Paper", "EncryptRoundInfo", SampleData.OrgId + "_EncryptRoundPwd.xml"),
                Path.Combine(target, SampleData.OrgId + "_EncryptRoundPwd.xml"), true);
            return new EncryptRoundPwdService();
        }

        [Fact]
        public void ExamSystemAndMonitorPasswordsAreCheckedAgainstThePack()
        {
            var service = ServiceWithThePaperPack();
            string org = SampleData.OrgId;

            Assert.True(service.IsTestPwdRight(org, "01", SampleData.ExamPwd));
            Assert.False(service.IsTestPwdRight(org, "01", SampleData.TestRoundPwd));
            Assert.True(service.IsSystemPwdRight(org, SampleData.SystemPwd));
            Assert.False(service.IsSystemPwdRight(org, "654321"));
            Assert.True(service.IsMonitorPwdRight(org, "02", "01", SampleData.MonitorPwd));
            Assert.False(service.IsMonitorPwdRight(org, "02", "01", SampleData.ExamPwd));
            Assert.Equal(SampleData.CorePwd("01"), service.GetCorePassword(org, "01", SampleData.ExamPwd));
            // A wrong exam password for round "01" raises BusinessException instead of returning a
            // value.
            Assert.Throws<BusinessException>(() => service.GetCorePassword(org, "01", "9999"));
            // The same core password is reached through the loaded pack's GetPaperKey for round
            // "01" and "01".
            Assert.Equal(SampleData.CorePwd("01"), service.GetEncryptRoundPwd(org).GetPaperKey("01", "01", SampleData.ExamPwd));
            Assert.Equal(SampleData.PackPwd, service.GetPackPwd(org, SampleData.SystemPwd));
            // Encrypting and then decrypting a test password gives back the original.
            Assert.Equal(SampleData.ExamPwd, service.DecryptTestPwd(org, service.EncryptTestPwd(org, SampleData.ExamPwd)));
        }

        [Fact]
        public void DeleteDataAndUninstallPasswordsComeFromTheOrganizationsKeys()
        {
            // The returned service is not used; the call only puts the organization's password
            // file in place for Constant.
            ServiceWithThePaperPack();

            string del = Constant.GetDelDataPwd(SampleData.OrgId);
            string uninstall = Constant.GetUninstallPwd(SampleData.OrgId);

            // Both passwords are four digits and differ, and an organization id with no keys is
            // refused.
            Assert.Matches("^[0-9]{4}$", del);
            Assert.Matches("^[0-9]{4}$", uninstall);
            Assert.NotEqual(del, uninstall);
            Assert.Throws<BusinessException>(() => Constant.GetDelDataPwd("999999"));
        }
    }
}
