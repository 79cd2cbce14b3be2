/*
 * Drives each job of LicenseHelper through the form's buttons and tray balloon against the server
 * process of the shared StandIn fixture, which prints each request as its operation and
 * URL-decoded fields and refuses it. Every form comes from Dialogs.Open, which already takes the
 * validation request, so standIn.Next() yields the request of the job under test. The refusal box
 * gets OK, and the form must be enabled again afterwards. ReadLicenses is checked on its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

using Pridelio.Licensing;

namespace LicenseActivationGUI.Tests
{
    /// <summary>
    /// Same collection as the form tests, so both classes share one server process and run one
    /// after another.
    /// </summary>
    [Collection("stand-in")]
    public class LicenseHelperTests
    {
        private readonly StandIn standIn;

        public LicenseHelperTests(StandIn aStandIn)
        {
            standIn = aStandIn;
        }

        /// <summary>
        /// The answers go to the input box, or for uninstall to the confirmation's Yes button,
        /// before the refusal's OK. The field column is what follows the installation in the
        /// printed request: UploadValues joins the fields with &amp; and the server decodes them.
        /// </summary>
        [Theory]
        [InlineData("buttonActivate", "T-1", "activate", "&token=T-1")]
        [InlineData("buttonCancellation", "T-2", "cancel", "&token=T-2")]
        [InlineData("buttonBind", "someone@example.com", "bind", "&account=someone@example.com")]
        [InlineData("buttonUninstall", "Yes", "deactivate", "")]
        [InlineData("buttonUpdateLicenses", null, "query", "")]
        public void ButtonReachesServerAndShowsItsRefusal(string button, string answer, string operation, string field)
        {
            using (StudyActivationForm form = Dialogs.Open(standIn))
            {
                string[] answers = answer == null ? new[] { "OK" } : new[] { answer, "OK" };
                List<string> messages = Dialogs.Answer(() => Dialogs.Click(form, button), answers);

                Assert.Equal(operation + " installation=" + Environment.MachineName + field, standIn.Next());
                Assert.Equal(Dialogs.Refused + operation + " refused.", messages.Last());
                Assert.True(form.Enabled);
            }
        }

        [Fact]
        public void BalloonClickBindsTokens()
        {
            using (StudyActivationForm form = Dialogs.Open(standIn))
            {
                // A License with no LicenseUser counts as unbound, so this grid update raises the
                // tray balloon.
                Form balloon = Dialogs.BalloonShownBy(() => form.UpdateLicensesGrid(new List<License> { new License() }));
                MethodInfo click = balloon.GetType().GetMethod("HandleMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
                // The balloon's non-public mouse handler is called as a left click would call it;
                // it leads to the account prompt, answered acct, and then the refusal gets OK.
                Dialogs.Answer(() => click.Invoke(balloon, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) }), "acct", "OK");

                Assert.Equal("bind installation=" + Environment.MachineName + "&account=acct", standIn.Next());
                Assert.True(form.Enabled);
            }
        }

        [Fact]
        public void EmptyTokenAndNoSendNothing()
        {
            using (StudyActivationForm form = Dialogs.Open(standIn))
            {
                // With an empty answer, Answer returns only the prompt's own text: Run posted
                // nothing, so no refusal box opened.
                Assert.Equal(new[] { "Please enter the token to activate:" }, Dialogs.Answer(() => Dialogs.Click(form, "buttonActivate"), ""));
                Assert.True(form.Enabled);
                Assert.Equal(new[] { "Are you sure you want to deactivate all tokens?" }, Dialogs.Answer(() => Dialogs.Click(form, "buttonUninstall"), "No"));
                Assert.True(form.Enabled);

                // The next request the stand-in gets is this query: nothing came before it.
                Dialogs.Answer(() => Dialogs.Click(form, "buttonUpdateLicenses"), "OK");
                Assert.StartsWith("query", standIn.Next());
            }
        }

        [Fact]
        public void UnreachableServerShowsConnectionError()
        {
            // Nothing listens on port 1, so the WebException has no Response and Run shows the
            // exception's message instead of a body.
            LicenseHelper helper = new LicenseHelper("http://localhost:1/");
            using (StudyActivationForm form = new StudyActivationForm(helper))
            {
                helper.ActivationForm = form;
                string message = Dialogs.Answer(form.Show, "OK").Single();
                Assert.StartsWith("The license server did not complete the request:" + Environment.NewLine, message);
                Assert.Contains("refused", message);
                Assert.True(form.Enabled);
            }
        }

        [Fact]
        public void ReadLicensesReadsLimitsAndEmptyFields()
        {
            // The line ends mix \r\n and \n; RemoveEmptyEntries drops the empty piece between \r
            // and \n. The second line splits into seven fields, with an empty user, date and
            // count.
            List<License> read = LicenseHelper.ReadLicenses("I1\tP1\tC1\tuser\tN1\t2027-01-31\t5\r\nI2\tP2\tC2\t\tN2\t\t\n");

            Assert.Equal(2, read.Count);
            Assert.Equal(new object[] { "I1", "P1", "C1", "user", "N1", true, new DateTime(2027, 1, 31), true, 5 },
                new object[] { read[0].InstallationId, read[0].ProductId, read[0].ProductCode, read[0].LicenseUser, read[0].LicenseName,
                    read[0].IsTimeLimited, read[0].ExpirationDate, read[0].IsUserLimited, read[0].AllowedUsers });
            Assert.Equal(new object[] { "", "N2", false, false }, new object[] { read[1].LicenseUser, read[1].LicenseName, read[1].IsTimeLimited, read[1].IsUserLimited });
        }
    }
}
