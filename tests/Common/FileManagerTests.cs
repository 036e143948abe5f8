/*
 * Checks FileManager's writing and reading of FileBase files, including the integrity code it
 * stores and its fallback to a backup copy. It also checks that StringUtil's XML serialization
 * gives back an object of the same type.
 */
using System;
using System.IO;
using Melroro.Common.Exceptions;
using Melroro.Common.Util;
using Melroro.Common.Util.Files;
using Xunit;

namespace Melroro.Tests.Common
{
    /// <summary>
    /// Smallest FileBase subclass used here: one string property whose text can be edited in the
    /// saved XML.
    /// </summary>
    [Serializable]
    public class SampleFile : FileBase
    {
        public string Name { get; set; }
    }

    public class FileManagerTests
    {
        [Fact]
        public void WrittenFileIsReadBackWithItsIntegrityCode()
        {
            using (var s = new Scratch())
            {
                FileManager.Write(new SampleFile { Name = "考场一", FilePath = s.Rel("a.xml") });

                SampleFile read = FileManager.Read<SampleFile>(s.Rel("a.xml"));

                Assert.Equal("考场一", read.Name);
                // The stored Mac equals a code freshly computed from the read object.
                Assert.Equal(read.CreateCheckCode(), read.Mac);
            }
        }

        [Fact]
        public void TamperedFileFallsBackToItsBackupThenIsRefused()
        {
            using (var s = new Scratch())
            {
                FileManager.Write(new SampleFile { Name = "before", FilePath = s.Rel("a.xml") });
                // Editing the saved text breaks its integrity code, so the read returns "before"
                // from the backup that Write made.
                File.WriteAllText(s["a.xml"], File.ReadAllText(s["a.xml"]).Replace("before", "after"));

                Assert.Equal("before", FileManager.Read<SampleFile>(s.Rel("a.xml")).Name);

                // Copying the edited file over the backup leaves no valid copy, so reading throws
                // FileException.
                File.Copy(s["a.xml"], s["a.xml.backup"], true);
                Assert.Throws<FileException>(() => FileManager.Read<SampleFile>(s.Rel("a.xml")));
            }
        }

        [Fact]
        public void XmlSerializedObjectDeserializesBackToItsType()
        {
            byte[] xml = StringUtil.XmlSerializeObject(new SampleFile { Name = "考场一" });

            Assert.Equal("考场一", Assert.IsType<SampleFile>(StringUtil.DeXmlSerializeObject(xml, typeof(SampleFile))).Name);
        }
    }
}
