/*
 * Checks the licence and settings start-up code and the activation window's product-code
 * colouring. Deriving from TempFolder gives each test a fresh empty working directory, so the
 * relative file names used here resolve inside it.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MyRouter.License;
using Xunit;

namespace MyRouter.Tests
{
    public class StartTests : TempFolder
    {
        /// <summary>
        /// Reads a private instance field by name through reflection; with a wrong name, GetField
        /// returns null and GetValue throws.
        /// </summary>
        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        [Fact]
        public void StartWithTheFreeLicenceCreatesSettingsAndVerifiesTheLicence()
        {
            // What "Activate later" saves on the first start.
            Program.MyLicense.SaveLicenseXml(true);
            Assert.Contains("<LicenseType>Free</LicenseType>", File.ReadAllText("MyRouterLicense.xml"));

            // Calls the private static loader with no arguments; the assertions expect it to write
            // MyRouterApp.xml.enc, set the language to en and leave the licence unlicensed.
            typeof(Program).GetMethod("LoadMyRouterSettings", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

            Assert.True(File.Exists("MyRouterApp.xml.enc"));
            Assert.Equal("en", SettingsClassEntity.Language);
            Assert.False(Program.MyLicense.Licensed);
            Assert.Null(Program.MyLicense.Status);
        }

        [Fact]
        public void ChangedLicenceFileIsCorruptAndActivationIsRefused()
        {
            // A new instance rather than Program.MyLicense; the two handlers capture each event's
            // message.
            var license = new MyRouterLicense();
            string locked = null, activationError = null;
            license.LockFeatures += (sender, e) => locked = e.Msg;
            license.activateError += (sender, e) => activationError = e.Msg;

            license.SaveLicenseXml(true);
            // Editing the saved type after saving must make verification report Corrupt License.
            File.WriteAllText("MyRouterLicense.xml", File.ReadAllText("MyRouterLicense.xml").Replace(">Free<", ">Full<"));
            license.VerifyLicense("MyRouterLicense.xml");
            Assert.Equal("Corrupt License", locked);

            license.Activate("ABCD-1234-EFGH-5678", "password");
            Assert.StartsWith("Exception: ", activationError);
            Assert.False(license.Licensed);
        }

        [Fact]
        public void ProductCodeBoxTurnsGreenOnlyForACompleteCode()
        {
            using (var activation = new frmActivation())
            {
                var productCode = (TextBox)Field(activation, "txtProductCode");

                // Lower-case letters in four groups of four still count as complete.
                productCode.Text = "ab12-CD34-ef56-GH78";
                Assert.Equal(Color.LightGreen, productCode.BackColor);
                productCode.Text = "AB12-CD34-EF56";
                Assert.Equal(Color.FromArgb(224, 0, 0), productCode.BackColor);
                productCode.Text = string.Empty;
                Assert.Equal(Color.White, productCode.BackColor);
            }
        }
    }
}
