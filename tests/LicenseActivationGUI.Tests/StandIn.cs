using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

using LicenseActivationGUI;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LicenseActivationGUI.Tests
{
    /// <summary>
    /// Starts the license server stand-in from the test output, on the address of the program's
    /// setting, and hands on the requests that it prints.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        private readonly Process process;
        private readonly BlockingCollection<string> lines = new BlockingCollection<string>();

        public StandIn()
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "LicenseServer.exe");
            start.WorkingDirectory = Application.StartupPath;
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            process = Process.Start(start);
            process.OutputDataReceived += (sender, e) => { if (e.Data != null) lines.Add(e.Data); };
            process.BeginOutputReadLine();
            Assert.StartsWith("License server stand-in listening", Next());
        }

        /// <summary>
        /// The next line that the stand-in printed, or null when none comes within five seconds.
        /// </summary>
        public string Next()
        {
            string line;
            lines.TryTake(out line, 5000);
            return line;
        }

        public void Dispose()
        {
            process.Kill();
            process.Dispose();
        }
    }

    [CollectionDefinition("stand-in")]
    public class StandInCollection : ICollectionFixture<StandIn>
    {
    }

    /// <summary>
    /// Drives the program's dialogs, which block the caller while they are open.
    /// </summary>
    public static class Dialogs
    {
        public static readonly string Refused = "The license server did not complete the request:" + Environment.NewLine
            + "The license server stand-in refuses every request: ";

        /// <summary>
        /// Runs action while a timer answers each dialog that it opens, in turn: an input box
        /// gets the next answer typed and accepted, a message box has the button of that caption
        /// pressed. Returns the message of each dialog answered.
        /// </summary>
        public static List<string> Answer(Action action, params string[] answers)
        {
            List<string> messages = new List<string>();
            Queue<string> queue = new Queue<string>(answers);
            HashSet<Form> answered = new HashSet<Form>();
            using (Timer timer = new Timer())
            {
                timer.Interval = 100;
                timer.Tick += (sender, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (!dialog.Modal || queue.Count == 0 || !answered.Add(dialog))
                            continue;
                        string answer = queue.Dequeue();
                        TextBox box = dialog.Controls.OfType<TextBox>().FirstOrDefault();
                        if (box != null)
                        {
                            messages.Add(dialog.Controls.OfType<Label>().Single().Text);
                            box.Text = answer;
                            ((Button)dialog.AcceptButton).PerformClick();
                        }
                        else
                        {
                            messages.Add((string)dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog));
                            dialog.Controls.OfType<Button>().Single(b => b.Text == answer).PerformClick();
                        }
                    }
                };
                timer.Start();
                action();
            }
            Assert.Empty(queue);
            return messages;
        }

        /// <summary>
        /// Creates the form as Program joins it and shows it, answering the refusal of the
        /// validation on Load.
        /// </summary>
        public static StudyActivationForm Open(StandIn standIn)
        {
            StudyActivationForm form = Program.CreateForm();
            // Mono's NotifyIcon(IContainer) does not add the icon to the container, so disposing
            // the form would leave the tray icon and its balloons to the finalizer, which fails
            // once the display is gone. Added here as .NET's constructor does.
            BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
            ((IContainer)typeof(StudyActivationForm).GetField("components", field).GetValue(form))
                .Add((Component)typeof(StudyActivationForm).GetField("notifyIconBind", field).GetValue(form));
            Assert.Equal(new[] { Refused + "validate refused." }, Answer(form.Show, "OK"));
            Assert.Equal("validate installation=" + Environment.MachineName, standIn.Next());
            return form;
        }

        /// <summary>
        /// The tray balloon that action shows, or null when it shows none.
        /// </summary>
        public static Form BalloonShownBy(Action action)
        {
            Func<Form[]> balloons = () => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "BalloonWindow").ToArray();
            Form[] before = balloons();
            action();
            return balloons().Except(before).SingleOrDefault();
        }

        public static void Click(Form form, string button)
        {
            ((Button)form.Controls[button]).PerformClick();
        }
    }
}
