/*
 * Exercises the shared libraries without any window: the history database helper, the two AES
 * helpers, the byte and match extension methods, the encrypted XML settings, the log writer and
 * the machine information array. The settings and log tests work on files in the working
 * directory. The log writer follows the settings, so the order of steps inside a test matters:
 * nothing is logged before the settings file exists with logging on.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Logger_Handdler;
using Xunit;

namespace MyRouter.Tests
{
    public class LibraryTests : TempFolder
    {
        [Fact]
        public void HistoryRowIsWrittenAndReadBack()
        {
            var db = new DBConnecter.DBDatabaseHelper();
            // One insert into an empty store must yield exactly one history row, with the SSID and
            // card in their own columns.
            db.InsertNewHistory("MyRouterWiFi", "eth0");

            DataTable history = db.GetAllRecordes().Tables["TB_MyRouterHistory"];

            Assert.Equal(1, history.Rows.Count);
            Assert.Equal("MyRouterWiFi", history.Rows[0]["History_WiFiName"]);
            Assert.Equal("eth0", history.Rows[0]["History_NetworkCard"]);
            // The database file is created on first use in the working directory.
            Assert.True(File.Exists("DBMyRouter.s3db"));
        }

        [Fact]
        public void UtilitiesAesRoundTripsAndRefusesWrongPassword()
        {
            // The ciphertext must differ from the plain text, and decrypting with the same
            // password must give it back unchanged.
            string cipher = Utilities.Encryption.AESEncryption.SetEncryptData("hello router", "secret");

            Assert.NotEqual("hello router", cipher);
            Assert.Equal("hello router", Utilities.Encryption.AESEncryption.SetDecryptData(cipher, "secret"));
            string wrong = null;
            try { wrong = Utilities.Encryption.AESEncryption.SetDecryptData(cipher, "other"); }
            catch (System.Security.Cryptography.CryptographicException) { }
            // A wrong password may either throw CryptographicException, which leaves wrong null,
            // or return other text; both pass.
            Assert.NotEqual("hello router", wrong);
        }

        [Fact]
        public void MyRouterToolsAesRoundTripsAndRefusesWrongPassword()
        {
            string cipher = MyRouterTools.AESEncryption.SetEncryptData("hello router", "secret");

            Assert.Equal("hello router", MyRouterTools.AESEncryption.SetDecryptData(cipher, "secret"));
            // Unlike the Utilities helper, this one is expected to return without throwing on a
            // wrong password, only with different text.
            Assert.NotEqual("hello router", MyRouterTools.AESEncryption.SetDecryptData(cipher, "other"));
        }

        [Fact]
        public void ByteAndMatchHelpersKeepThePositionsOfTheirInput()
        {
            // Without(start, length): from {1,2,3,4,5}, starting at index 1 and taking 2 bytes
            // gives {2,3}.
            Assert.Equal(new byte[] { 2, 3 }, new byte[] { 1, 2, 3, 4, 5 }.Without(1L, 2L));

            // Each match keeps its position in the input: ab at 0, c at 2, ab again at 3.
            var matches = "abcab".IndexOfAny(new[] { "ab", "c" });
            Assert.Equal(new[] { 0, 2, 3 }, matches.Select(m => m.Index));
        }

        [Fact]
        public void SettingsAreCreatedReadAndUpdated()
        {
            // Creating the settings writes the encrypted file and loads defaults, with the
            // language en.
            SettingsClass.CreateXMLFileSettings();
            Assert.True(File.Exists("MyRouterApp.xml.enc"));
            Assert.Equal("en", SettingsClassEntity.Language);

            // UpdateXMLFile returns 1 on success; the name holds an ampersand, which must survive
            // the XML round trip.
            Assert.Equal(1, SettingsClass.UpdateXMLFile(false, "false", "true", "de", "Ann & Bob", "ann@example.org"));
            // Two fields are cleared first, so the values checked below can only come from reading
            // the file again.
            SettingsClassEntity.Language = SettingsClassEntity.UserFullName = string.Empty;
            SettingsClass.GetXMLFileSettings();

            Assert.False(SettingsClassEntity.EnableLoggingFile);
            Assert.False(SettingsClassEntity.AutoCheckUpdate);
            Assert.Equal("de", SettingsClassEntity.Language);
            Assert.Equal("Ann & Bob", SettingsClassEntity.UserFullName);
            Assert.Equal("ann@example.org", SettingsClassEntity.UserEmailAddress);
        }

        [Fact]
        public void LogIsWrittenOnlyWhenTheSettingsEnableIt()
        {
            // Before any settings file exists, WriteLog must not create the log.
            LogFile.WriteLog("Error", "NoSettings", "title", "description");
            Assert.False(File.Exists("LogFile.log"));

            SettingsClass.CreateXMLFileSettings();
            SettingsClass.UpdateXMLFile(true, "true", "true", "en", "Ann", "ann@example.org");
            LogFile.WriteLog("Error", "FormA", "first", "description");
            // With logging on, an entry carries the form name and the title in this exact layout.
            Assert.Contains("Form Name: FormA Error Title:first", File.ReadAllText("LogFile.log"));

            SettingsClass.UpdateXMLFile(false, "true", "true", "en", "Ann", "ann@example.org");
            LogFile.WriteLog("Error", "FormB", "second", "description");
            // After logging is switched off, a new entry must not be appended to the existing log.
            Assert.DoesNotContain("FormB", File.ReadAllText("LogFile.log"));
        }

        [Fact]
        public void HelpClassFormatsBytesAndSplitsInput()
        {
            // 1536 / 1024 = 1.5 gives 1.5 KB; 2 × 1024³ gives 2 GB with no fraction; 0 gives 0
            // Bytes.
            Assert.Equal("1.5 KB", HelpClass.formatBytes(1536));
            Assert.Equal("2 GB", HelpClass.formatBytes(2L * 1024 * 1024 * 1024));
            Assert.Equal("0 Bytes", HelpClass.formatBytes(0));

            // In abcab the b inside each ab is not reported on its own, so only the two ab matches
            // come back.
            var matches = "abcab".IndexOfAny(new[] { "ab", "b" });
            Assert.Equal(new[] { "ab", "ab" }, matches.Select(m => m.Value).ToArray());

            // The single-argument Without drops the first 2 bytes of {1,2,3,4}, leaving {3,4}.
            Assert.Equal(new byte[] { 3, 4 }, new byte[] { 1, 2, 3, 4 }.Without(2));
            // A 1-byte input is shorter than the 2 bytes to drop, and gives null.
            Assert.Null(new byte[] { 1 }.Without(2));
        }

        [Fact]
        public void GeneralMachineInformationDescribesThisMachine()
        {
            var info = MachineInformation.GetMachineInformation.ArrGeneralMachineInformation();

            // The machine name, OS version and user name are expected at indexes 1, 3 and 5 of the
            // array.
            Assert.Equal(Environment.MachineName, info[1]);
            Assert.Equal(Environment.OSVersion.ToString(), info[3]);
            Assert.Equal(Environment.UserName, info[5]);
        }
    }
}
