/*
 * Checks the form itself: its caption, icon and grid columns; the language menu retranslating the
 * texts, including the tooltip, the balloon and the refusal's lead-in; how licenses fill the grid
 * and raise the balloon; both ways of ending the program; and the fallback of Localization. Form
 * tests share the fixture's server process and take each request they cause from it. As a result,
 * no printed line is left over for a later test's Next().
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

using StudentLocalization;

namespace LicenseActivationGUI.Tests
{
    [Collection("stand-in")]
    public class StudyActivationFormTests
    {
        private readonly StandIn standIn;

        public StudyActivationFormTests(StandIn aStandIn)
        {
            standIn = aStandIn;
        }

        private static DataGridView Grid(Form form)
        {
            return (DataGridView)form.Controls["dataGridViewLicenses"];
        }

        [Fact]
        public void WindowOpensWithCaptionsIconAndGrid()
        {
            using (StudyActivationForm form = Dialogs.Open(standIn))
            {
                Assert.Equal("Study Token Tool", form.Text);
                Assert.NotNull(form.Icon);
                Assert.Equal("Activate token", form.Controls["buttonActivate"].Text);
                // The seven headers follow the order of the tab-separated fields that
                // LicenseHelper.ReadLicenses reads.
                Assert.Equal(new[] { "Installation ID", "Software ID", "Product Code", "License User", "License Name", "Expires", "Users" },
                    Grid(form).Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                Assert.True(form.Enabled);
            }
        }

        [Fact]
        public void LanguagesMenuSwitchesTheTexts()
        {
            using (StudyActivationForm form = Dialogs.Open(standIn))
            {
                ToolStripMenuItem file = (ToolStripMenuItem)form.MainMenuStrip.Items[0];
                ToolStripMenuItem languages = (ToolStripMenuItem)file.DropDownItems[0];
                Assert.Equal(new[] { "Deutsch de-DE", "English en-US" }, languages.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));

                // Choosing Deutsch retranslates the caption, buttons, menu and grid headers of the
                // open form at once.
                languages.DropDownItems[0].PerformClick();
                Assert.Equal("Study Token-Werkzeug", form.Text);
                Assert.Equal("Token aktivieren", form.Controls["buttonActivate"].Text);
                Assert.Equal("&Datei", file.Text);
                Assert.Equal("Läuft ab", Grid(form).Columns[5].HeaderText);
                // Each hover sets the text on the form's one tooltip, which the form disposes.
                Control activate = form.Controls["buttonActivate"];
                MethodInfo hover = typeof(Control).GetMethod("OnMouseHover", BindingFlags.NonPublic | BindingFlags.Instance);
                // Hovered twice, so that Single below fails if a hover adds a second ToolTip
                // instead of reusing the form's one.
                hover.Invoke(activate, new object[] { EventArgs.Empty });
                hover.Invoke(activate, new object[] { EventArgs.Empty });
                IContainer components = (IContainer)typeof(StudyActivationForm).GetField("components", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Assert.StartsWith("Klicken Sie hier, wenn", components.Components.OfType<ToolTip>().Single().GetToolTip(activate));
                // A License with every field unset is unbound and raises the balloon, whose text
                // is translated too.
                Assert.StartsWith("Es wurden ungebundene Tokens gefunden.",
                    Dialogs.BalloonShownBy(() => form.UpdateLicensesGrid(new List<License> { new License() })).Text);
                // The server's refusal is shown with the chosen language's lead-in.
                Assert.Equal(new[] { "Der Lizenzserver hat die Anfrage nicht ausgeführt:" + Environment.NewLine + "The license server stand-in refuses every request: query refused." },
                    Dialogs.Answer(() => Dialogs.Click(form, "buttonUpdateLicenses"), "OK"));
                // Taking the query line here keeps a later test that shares the fixture from
                // reading it.
                Assert.StartsWith("query", standIn.Next());

                languages.DropDownItems[1].PerformClick();
                Assert.Equal("Study Token Tool", form.Text);
                Assert.Equal("&File", file.Text);
                Assert.Equal("Expires", Grid(form).Columns[5].HeaderText);
            }
        }

        [Fact]
        public void GridShowsLicensesAndBalloonForUnboundOnes()
        {
            using (StudyActivationForm form = Dialogs.Open(standIn))
            {
                License bound = new License { InstallationId = "I1", ProductId = "P1", ProductCode = "C1", LicenseUser = "user", LicenseName = "N1",
                    IsTimeLimited = true, ExpirationDate = new DateTime(2027, 1, 31), IsUserLimited = true, AllowedUsers = 5 };
                // A bound license, with LicenseUser set, fills the grid without a balloon, so
                // BalloonShownBy returns null.
                Assert.Null(Dialogs.BalloonShownBy(() => form.UpdateLicensesGrid(new List<License> { bound })));

                License unbound = new License { InstallationId = "I2", ProductId = "P2", ProductCode = "C2", LicenseName = "N2" };
                Form balloon = Dialogs.BalloonShownBy(() => form.UpdateLicensesGrid(new List<License> { bound, unbound }));
                DataGridViewRowCollection rows = Grid(form).Rows;
                // Two rows, not three: each update replaces the grid's rows with the list it is
                // given.
                Assert.Equal(2, rows.Count);
                // The date is shown through DateTime.ToString in the current culture, and the user
                // count stays an int, here 5.
                Assert.Equal(new object[] { "I1", "P1", "C1", "user", "N1", bound.ExpirationDate.ToString(CultureInfo.CurrentCulture), 5 },
                    rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                // Without limits, Expires and Users hold empty strings, while the unset
                // LicenseUser stays null.
                Assert.Equal(new object[] { "I2", "P2", "C2", null, "N2", "", "" }, rows[1].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                Assert.Equal("Unbound tokens were found. Please, bind unbound tokens to an user account by clicking here.", balloon.Text);
            }
        }

        [Fact]
        public void CloseAndExitEndTheProgram()
        {
            foreach (Action<Form> end in new Action<Form>[] {
                shown => Dialogs.Click(shown, "buttonClose"),
                shown => ((ToolStripMenuItem)shown.MainMenuStrip.Items[0]).DropDownItems[1].PerformClick() })
            {
                // Created without Dialogs.Open, because Application.Run shows the form itself and
                // runs the message loop that the timers' ticks need.
                StudyActivationForm form = Program.CreateForm();
                using (Timer closer = new Timer())
                {
                    closer.Interval = 500;
                    closer.Tick += (sender, e) =>
                    {
                        // Waits until the form is shown and no modal box, such as the validation's
                        // refusal, is open; Stop makes the end run only once.
                        if (!form.Visible || Application.OpenForms.Cast<Form>().Any(f => f.Modal))
                            return;
                        closer.Stop();
                        end(form);
                    };
                    closer.Start();
                    Dialogs.Answer(() => Application.Run(form), "OK");
                }
                // Either way of ending closes the form, which disposes it and lets Application.Run
                // return.
                Assert.True(form.IsDisposed);
                // The validation on Load is the only request this form makes; taking it here
                // leaves nothing for the next pass or test to read.
                Assert.StartsWith("validate", standIn.Next());
            }
        }

        [Fact]
        public void LocalizationFallsBackToNeutralFileThenDefault()
        {
            Localization local = new Localization();
            local.Init("StudyLocalization", Application.StartupPath);
            // There is no fr-FR file, so the ResourceManager falls back to the neutral file, which
            // gives LANGUAGE as English. An unknown key gives null, and so the default.
            local.Culture = "fr-FR";
            Assert.Equal("English", local.GetString("LANGUAGE", "none"));
            Assert.Equal("none", local.GetString("NO_SUCH_KEY", "none"));

            // Init swaps the resource manager but keeps fr-FR. With no file of this base name, the
            // lookup throws MissingManifestResourceException, which GetString turns into the
            // default.
            local.Init("NoSuchTranslation", Application.StartupPath);
            Assert.Equal("none", local.GetString("LANGUAGE", "none"));
        }
    }
}
