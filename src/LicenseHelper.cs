using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

using LicenseActivationGUI;
using Microsoft.VisualBasic;

namespace Pridelio.Licensing
{
    /// <summary>
    /// Holds the logic of the license handling process. Each job posts one operation for this
    /// installation to the license server and shows the licenses it answers with on the
    /// StudyActivationForm.
    /// </summary>
    public class LicenseHelper
    {
        /// <summary>
        /// Address of the license server; the operation name is appended to it.
        /// </summary>
        private string serverUrl;

        /// <summary>
        /// The licenses of this installation as the server last sent them. Kept as it was when a
        /// request fails.
        /// </summary>
        private List<License> licenses = new List<License>();

        /// <summary>
        /// The form that shows the licenses and lends its title and texts to the dialogs.
        /// </summary>
        public StudyActivationForm ActivationForm { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="aServerUrl">Address of the license server</param>
        public LicenseHelper(string aServerUrl)
        {
            serverUrl = aServerUrl;
        }

        /// <summary>
        /// Asks for a token and activates it on this installation.
        /// </summary>
        public void StartActivationProcess()
        {
            Run("activate", "token", Ask("ACTIVATIONTOOL_PROMPT_ACTIVATETOKEN", "Please enter the token to activate:"));
        }

        /// <summary>
        /// Asks for a token and cancels it, so it can be activated again later.
        /// </summary>
        public void StartCancellationProcess()
        {
            Run("cancel", "token", Ask("ACTIVATIONTOOL_PROMPT_CANCELTOKEN", "Please enter the token to cancel:"));
        }

        /// <summary>
        /// Asks for an account and binds the tokens of this installation to it.
        /// </summary>
        public void StartBindingProcess()
        {
            Run("bind", "account", Ask("ACTIVATIONTOOL_PROMPT_BINDACCOUNT", "Please enter the account to bind the tokens to:"));
        }

        /// <summary>
        /// Deactivates all tokens of this installation.
        /// </summary>
        public void StartUninstallationProcess()
        {
            Run("deactivate", null, null);
        }

        /// <summary>
        /// Retrieves the licenses that were activated on this installation before.
        /// </summary>
        public void QueryLicenses()
        {
            Run("query", null, null);
        }

        /// <summary>
        /// Validates the licenses of this installation.
        /// </summary>
        public void StartGenericValidationProcess()
        {
            Run("validate", null, null);
        }

        /// <summary>
        /// Shows an input box with the localized prompt.
        /// </summary>
        /// <returns>The answer; empty for Cancel or an empty field</returns>
        private string Ask(string promptKey, string defaultPrompt)
        {
            return Interaction.InputBox(ActivationForm.ActivationLocalization.GetString(promptKey, defaultPrompt),
                ActivationForm.Text, "", -1, -1);
        }

        /// <summary>
        /// Posts the operation with this installation and, where the job takes one, the field.
        /// An empty answer to the prompt sends nothing. Either way the grid is refreshed and the
        /// form, which the button handlers disabled, is enabled again.
        /// </summary>
        /// <param name="operation">Operation name appended to the server's address</param>
        /// <param name="field">Name of the job's own field, or null</param>
        /// <param name="value">The field's value from the prompt, or null</param>
        private void Run(string operation, string field, string value)
        {
            if (value != "")
            {
                NameValueCollection fields = new NameValueCollection();
                fields.Add("installation", Environment.MachineName);
                if (field != null)
                    fields.Add(field, value);
                try
                {
                    using (WebClient client = new WebClient())
                        licenses = ReadLicenses(Encoding.UTF8.GetString(client.UploadValues(serverUrl + operation, fields)));
                }
                catch (WebException ex)
                {
                    // A refusal's body is the reason; without an answer the error says what failed.
                    string reason = ex.Message;
                    if (ex.Response != null)
                        using (StreamReader reader = new StreamReader(ex.Response.GetResponseStream()))
                            reason = reader.ReadToEnd();
                    MessageBox.Show(ActivationForm.ActivationLocalization.GetString("ACTIVATIONTOOL_MESSAGE_SERVERREFUSED", "The license server did not complete the request:")
                        + Environment.NewLine + reason, ActivationForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            ActivationForm.UpdateLicensesGrid(licenses);
            ActivationForm.Enabled = true;
        }

        /// <summary>
        /// Reads the server's answer: a license a line, its fields tab-separated in the grid's
        /// order, with an empty expiration date (yyyy-MM-dd) or user count where there is no limit.
        /// </summary>
        /// <param name="answer">Body of the server's answer</param>
        /// <returns>The licenses</returns>
        internal static List<License> ReadLicenses(string answer)
        {
            List<License> read = new List<License>();
            foreach (string line in answer.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] fields = line.Split('\t');
                License lic = new License();
                lic.InstallationId = fields[0];
                lic.ProductId = fields[1];
                lic.ProductCode = fields[2];
                lic.LicenseUser = fields[3];
                lic.LicenseName = fields[4];
                lic.IsTimeLimited = fields[5] != "";
                if (lic.IsTimeLimited)
                    lic.ExpirationDate = DateTime.ParseExact(fields[5], "yyyy-MM-dd", CultureInfo.InvariantCulture);
                lic.IsUserLimited = fields[6] != "";
                if (lic.IsUserLimited)
                    lic.AllowedUsers = int.Parse(fields[6], CultureInfo.InvariantCulture);
                read.Add(lic);
            }
            return read;
        }
    }
}
