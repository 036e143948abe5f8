/*
 * Round-trips the common encryption and packing helpers inside a scratch folder. Files and strings
 * decrypt only with the password they were encrypted with. A packed folder unpacks to the same
 * contents, and a pack with one corrupted byte is rejected with BusinessException.
 */
using System.IO;
using System.Text;
using Melroro.Common.Exceptions;
using Melroro.Common.Util;
using Xunit;

namespace Melroro.Tests.Common
{
    public class EncryptionAndPackTests
    {
        [Fact]
        public void FileEncryptedWithCompressionDecryptsOnlyWithItsPassword()
        {
            using (var s = new Scratch())
            {
                // Two thousand copies of a line containing Chinese text make a large, repetitive,
                // non-ASCII input for the compressing file path.
                string text = new StringBuilder().Insert(0, "<Paper>试卷内容</Paper>\n", 2000).ToString();
                File.WriteAllText(s["plain.xml"], text);

                EncryptionUtil.EncryptFile(s.Rel("plain.xml"), s.Rel("cipher.dat"), "core-pwd");
                EncryptionUtil.DecryptFile(s.Rel("cipher.dat"), s.Rel("back.xml"), "core-pwd");

                Assert.Equal(text, File.ReadAllText(s["back.xml"]));
                // Checks that the cipher file is not just a copy of the plain text.
                Assert.NotEqual(File.ReadAllBytes(s["plain.xml"]), File.ReadAllBytes(s["cipher.dat"]));
                // A wrong password must raise BusinessException instead of writing some decrypted
                // output.
                Assert.Throws<BusinessException>(() => EncryptionUtil.DecryptFile(s.Rel("cipher.dat"), s.Rel("bad.xml"), "wrong-pwd"));
            }
        }

        [Fact]
        public void StringEncryptedToBase64DecryptsOnlyWithItsPassword()
        {
            string cipher = EncryptionUtil.EncryptStringToBase64String("123456", "system-pwd");

            Assert.Equal("123456", EncryptionUtil.DecryptStringFromBase64String(cipher, "system-pwd"));
            Assert.Throws<BusinessException>(() => EncryptionUtil.DecryptStringFromBase64String(cipher, "other-pwd"));
        }

        [Fact]
        public void PackedFolderUnpacksAndATamperedPackIsRefused()
        {
            using (var s = new Scratch())
            {
                Directory.CreateDirectory(s["src/photo"]);
                File.WriteAllText(s["src/ExamineeInfo.xml"], "<ExamineeInfo/>");
                File.WriteAllBytes(s["src/photo/1.jpg"], new byte[] { 1, 2, 3 });

                // Packs the folder together with its photo subfolder, so unpacking must rebuild
                // the nested path.
                PackUtil.Pack(s.Rel("src"), s.Rel("pack.zip"));
                PackUtil.UnPack(s.Rel("pack.zip"), s.Rel("out"));

                Assert.Equal("<ExamineeInfo/>", File.ReadAllText(s["out/ExamineeInfo.xml"]));
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(s["out/photo/1.jpg"]));

                byte[] pack = File.ReadAllBytes(s["pack.zip"]);
                // Flipping every bit of the last byte damages the archive's tail, and UnPack must
                // then throw.
                pack[pack.Length - 1] ^= 0xFF;
                File.WriteAllBytes(s["pack.zip"], pack);
                Assert.Throws<BusinessException>(() => PackUtil.UnPack(s.Rel("pack.zip"), s.Rel("out2")));
            }
        }
    }
}
