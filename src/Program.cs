using System;
using System.Windows.Forms;

using Pridelio.Licensing;

namespace LicenseActivationGUI
{
    /// <summary>
    /// Starts the token tool: joins the LicenseHelper and the StudyActivationForm.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(CreateForm());
        }

        /// <summary>
        /// Creates the helper for the configured license server and the form with it, then hands
        /// the form to the helper, which shows the licenses and texts on it.
        /// </summary>
        /// <returns>The main form</returns>
        internal static StudyActivationForm CreateForm()
        {
            LicenseHelper helper = new LicenseHelper(Properties.Settings.Default.LicenseServerUrl);
            StudyActivationForm form = new StudyActivationForm(helper);
            helper.ActivationForm = form;
            return form;
        }
    }
}
