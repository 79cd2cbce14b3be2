/*
 * Displays the licenses in a grid and hands each button action to a LicenseHelper, disabling the
 * form just before each activation, cancellation, binding or deactivation starts. The constructor
 * stores the helper, builds the controls, initializes the localization object from the translation
 * files in the startup directory, fills the Languages menu and applies the texts. Choosing a
 * language sets the culture on the localization object and re-runs LoadTexts, and hover tooltips
 * are looked up again on each hover, so they follow the current language too. UpdateLicensesGrid
 * is public so outside code can refill the grid, and unbound licenses make the tray icon show a
 * balloon tip whose click starts binding.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Text;
using System.Windows.Forms;

using Pridelio.Licensing;

namespace LicenseActivationGUI
{
    /// <summary>
    /// Main UI form for token activation.  This will be connected to the LicenseHelper object
    /// that holds all the logic of the license handling process.
    /// </summary>
    public class StudyActivationForm : Form
    {
        /// <summary>
        /// The default translation file.
        /// It is combined with the culture tag and the resources extension
        /// and looked up in the application's directory.
        /// </summary>
        private const string defaultTranslationFile = "StudyLocalization";

        /// <summary>
        /// Joined with the base name and a wildcard, it forms the search pattern
        /// "StudyLocalization*.resources", which matches both "StudyLocalization.resources" and
        /// culture files such as "StudyLocalization.de-DE.resources".
        /// </summary>
        private const string translationExtension = ".resources";

        /// <summary>
        /// License helper object containing logic to perform activation processes
        /// </summary>
        private LicenseHelper licenseHelper;

        /// <summary>
        /// Localization object.
        /// </summary>
        private StudentLocalization.Localization LOCAL;
        /// <summary>
        /// Owns notifyIconBind and toolTip1, so Dispose releases both through this container.
        /// </summary>
        private IContainer components;
        private Button buttonActivate;
        private Button buttonCancellation;
        private Button buttonBind;
        private Button buttonUninstall;
        private Button buttonClose;
        private DataGridView dataGridViewLicenses;
        private Button buttonUpdateLicenses;
        private MenuStrip menuStripFile;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem languageToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private DataGridViewTextBoxColumn DataColumnInstallationId;
        private DataGridViewTextBoxColumn DataColumnSWID;
        private DataGridViewTextBoxColumn DataColumnProductCode;
        private DataGridViewTextBoxColumn DataColumnLicenseUser;
        private DataGridViewTextBoxColumn DataColumnLicenseName;
        private DataGridViewTextBoxColumn DataColumnExpireDate;
        private DataGridViewTextBoxColumn DataColumnUsers;
        /// <summary>
        /// Made visible in InitializeComponent; it shows a balloon when UpdateLicensesGrid finds an
        /// unbound license, and clicking the balloon starts binding.
        /// </summary>
        private NotifyIcon notifyIconBind;
        /// <summary>
        /// Shows the buttons' tooltips. Owned by components, so one is made for the form and
        /// disposed with it.
        /// </summary>
        private ToolTip toolTip1;

        /// <summary>
        /// Gets the current locale instance.
        /// </summary>
        public StudentLocalization.Localization ActivationLocalization { get { return LOCAL; } }

        /// <summary>
        /// Constructor. Passes an instance of LicenseHelper class to the form's constructor.
        /// This object will contain all the logic of the activation process and the form only
        /// concerns itself with user input handling and UI rendition
        /// </summary>
        /// <param name="aHelper">Instance of LicenseHelper</param>
        public StudyActivationForm(LicenseHelper aHelper)
        {
            // Stored first, so the Load handler and the button handlers wired up in
            // InitializeComponent find it already set.
            licenseHelper = aHelper;

            // Must run before the localization steps, because LoadTexts and
            // PopulateAvailableLanguagesMenu write to controls that are created here.
            InitializeComponent();
            LOCAL = new StudentLocalization.Localization();
            // Uses the same base name and directory as the menu's file search, so every language
            // listed in the menu has a file this object can load.
            LOCAL.Init(defaultTranslationFile, Application.StartupPath);
            PopulateAvailableLanguagesMenu();
            LoadTexts();
        }

        /// <summary>
        /// Go through the application's directory and look for translation files. If a file is found, an
        /// item is created for it under the Languages menu strip tool 
        /// </summary>
        private void PopulateAvailableLanguagesMenu()
        {
            // Keys are the menu text, the language name plus a space plus the tag (for example
            // "Deutsch de-DE"), and values are the bare culture tags; the SortedList puts the menu
            // in alphabetical order of that text.
            SortedList<string, string> dictToView = new SortedList<string, string>();

            // Load the default translations file for reading the strings
            // so that language names on the list are read in the curretn culture 
            // instead of in something else. (Also supports possible translation of language names)
            ResourceManager defaultRM
                = ResourceManager.CreateFileBasedResourceManager(defaultTranslationFile,
                                Application.StartupPath, null);

            // Translation files are found only in the executable's own directory, not in
            // subfolders.
            DirectoryInfo dirInfo = new DirectoryInfo(Application.StartupPath);
            FileInfo[] files = dirInfo.GetFiles(defaultTranslationFile + "*" + translationExtension);
            foreach (FileInfo file in files)
            {
                // "StudyLocalization.fr-FR.resources" yields "fr-FR"; the base file without a
                // culture yields null.
                string culture = RipCulture(file.Name);
                if (culture == null) continue; // Default translations skipped
                // Only the first file with a given culture tag gets a menu item.
                if (dictToView.ContainsValue(culture))
                {
                    continue; // Don't allow duplicates
                }

                string name = null;
                try
                {
                    // Reads the LANGUAGE entry for that culture through the file-based manager,
                    // which falls back to the base file when the culture file lacks the key; an
                    // unknown tag makes CultureInfo throw CultureNotFoundException, a subclass of
                    // ArgumentException.
                    name = defaultRM.GetString("LANGUAGE", new CultureInfo(culture));
                }
                catch (ArgumentException) // Ignore malform culture strings
                {
                    continue;
                }

                // The key contains the culture, and cultures are unique by this point, so Add does
                // not meet a duplicate key; a null name still gives a key such as " fr-FR".
                dictToView.Add(name + " " + culture, culture);

            }

            foreach (KeyValuePair<string, string> kvp in dictToView)
            {
                // Add(string) returns the created item, and its Tag keeps the culture for
                // ToolStripLanguageItem_Click.
                ToolStripItem languageItem = languageToolStripMenuItem.DropDownItems.Add(kvp.Key);
                languageItem.Tag = kvp.Value;
                languageItem.Click += new EventHandler(ToolStripLanguageItem_Click);
            }

            // Closes the resource sets that the manager opened from disk while reading the
            // language names.
            defaultRM.ReleaseAllResources();
        }

        /// <summary>
        /// Event handler for the language menu strip tool items Click event.
        /// Updates the culture of the localization object and forces the form to refresh
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void ToolStripLanguageItem_Click(object sender, EventArgs e)
        {
            // The sender is an item created in PopulateAvailableLanguagesMenu, which is the only
            // place this handler is attached.
            ToolStripItem tsender = (ToolStripItem)sender;
            // The tag is the culture string taken from the file name; LoadTexts must follow, or
            // the visible texts stay in the previous language.
            LOCAL.Culture = (string)tsender.Tag;
            LoadTexts();
        }

        /// <summary>
        /// Updates the texts on the form
        /// </summary>
        private void LoadTexts()
        {
            // Each GetString call pairs a resource key with English text written next to it; the
            // title set here is reused for the balloon title and the confirmation box.
            Text = "Study " + LOCAL.GetString("ACTIVATIONTOOL_TITLE", "Token Tool");
            buttonActivate.Text = LOCAL.GetString("ACTIVATIONTOOL_BUTTON_ACTIVATETOKEN", "Activate token");
            buttonCancellation.Text = LOCAL.GetString("ACTIVATIONTOOL_BUTTON_CANCELTOKEN", "Cancel token");
            buttonBind.Text = LOCAL.GetString("ACTIVATIONTOOL_BUTTON_BINDTOKENS", "Bind tokens to an account");
            buttonUninstall.Text = LOCAL.GetString("ACTIVATIONTOOL_BUTTON_UNINSTALLTOKENS", "Deactivate all tokens");
            buttonClose.Text = LOCAL.GetString("stCloseText", "Close");

            DataColumnInstallationId.HeaderText = LOCAL.GetString("ACTIVATIONTOOL_DATACOLUMNHEADER_INSTALLATIONID", "Installation ID");
            DataColumnSWID.HeaderText = LOCAL.GetString("ACTIVATIONTOOL_DATACOLUMNHEADER_SOFTWAREID", "Software ID");
            DataColumnProductCode.HeaderText = LOCAL.GetString("ACTIVATIONTOOL_DATACOLUMNHEADER_PRODUCTCODE", "Product Code");
            DataColumnLicenseUser.HeaderText = LOCAL.GetString("ACTIVATIONTOOL_DATACOLUMNHEADER_LICENSEUSER", "License User");
            DataColumnLicenseName.HeaderText = LOCAL.GetString("ACTIVATIONTOOL_DATACOLUMNHEADER_LICENSENAME", "License Name");
            DataColumnExpireDate.HeaderText = LOCAL.GetString("ACTIVATIONTOOL_DATACOLUMNHEADER_EXPIRERATE", "Expires");
            DataColumnUsers.HeaderText = LOCAL.GetString("ACTIVATIONTOOL_DATACOLUMNHEADER_USERS", "Users");

            buttonUpdateLicenses.Text = LOCAL.GetString("ACTIVATIONTOOL_BUTTON_UPDATELICENSES", "Retrieve lost licenses");

            // The menu strip and its File item both take the "fileText" entry.
            menuStripFile.Text = LOCAL.GetString("fileText", "&File");
            fileToolStripMenuItem.Text = LOCAL.GetString("fileText", "&File");
            languageToolStripMenuItem.Text = LOCAL.GetString("ACTIVATIONTOOL_MENU_LANGUAGES", "&Languages");
            exitToolStripMenuItem.Text = LOCAL.GetString("exitText", "&Exit");

            // Has to come after Text is set above, so the balloon title matches the localized
            // window title.
            notifyIconBind.BalloonTipTitle = Text;
            notifyIconBind.BalloonTipText = LOCAL.GetString("ACTIVATIONTOOL_TOOLTIP_BIND", "Unbound tokens were found. Please, bind unbound tokens to an user account by clicking here.");

            // Header texts may change length with the language, so column widths are computed
            // again.
            dataGridViewLicenses.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        /// <summary>
        /// Cuts the culture tag from the file name.
        /// Returns culture or null if no culture tag was found.
        /// </summary>
        /// <param name="file">File name</param>
        /// <returns>Culture tag</returns>
        private string RipCulture(string file)
        {
            // For "StudyLocalization.de-DE.resources" the first dot is at index 17 and the last at
            // 23.
            int firstPoint = file.IndexOf(".");
            int lastPoint = file.LastIndexOf(".");
            if (firstPoint != lastPoint)
            {
                // Takes the text between the two dots: Substring(18, 23 - 17 - 1 = 5) gives
                // "de-DE".
                return file.Substring(firstPoint + 1, lastPoint - firstPoint - 1);

            }
            // A name with a single dot, such as the base file "StudyLocalization.resources", has
            // no culture part.
            return null;
        }

        /// <summary>
        /// Instructs the licenseHelper object to start the activation process
        /// after disabling the form's UI temporarily
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void buttonActivate_Click(object sender, EventArgs e)
        {

            // Disabling the form stops further clicks while the helper runs the process, and
            // BringToFront keeps the window in view.
            Enabled = false;
            this.BringToFront();

            licenseHelper.StartActivationProcess();
        }

        /// <summary>
        /// Instructs the licenseHelper object to start the cancellation process
        /// after disabling the form's UI temporarily
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void buttonCancellation_Click(object sender, EventArgs e)
        {
            Enabled = false;
            this.BringToFront();

            licenseHelper.StartCancellationProcess();
        }

        /// <summary>
        /// Instructs the licenseHelper object to start the binding process
        /// after disabling the form's UI temporarily
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void buttonBind_Click(object sender, EventArgs e)
        {
            Enabled = false;
            this.BringToFront();

            licenseHelper.StartBindingProcess();
        }

        /// <summary>
        /// Instructs the licenseHelper object to start the uninstallation process
        /// after disabling the form's UI temporarily
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void buttonUninstall_Click(object sender, EventArgs e)
        {
            // The box has only Yes and No buttons, so returning on No means only Yes goes on to
            // disable the form and start deactivation.
            if (MessageBox.Show(LOCAL.GetString("ACTIVATIONTOOL_AREYOUSURE_DEACTIVATE_ALL", "Are you sure you want to deactivate all tokens?"),
                Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            Enabled = false;
            this.BringToFront();

            licenseHelper.StartUninstallationProcess();
        }

        /// <summary>
        /// Closes the program
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Dispose(true) goes through the override below, which also disposes the tray icon and
            // the tooltip held by components; the Exit menu item does the same.
            Close();
            Dispose(true);
        }

        /// <summary>
        /// Validates the user licensing upon loading of the form
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void StudyActivationForm_Load(object sender, EventArgs e)
        {
            // Validation starts when the form loads, after the constructor has set up the helper
            // and the texts.
            licenseHelper.StartGenericValidationProcess();
        }

        /// <summary>
        /// Updates the grid view seen on the form with a correct set of licenses.
        /// </summary>
        /// <param name="licenses"></param>
        public void UpdateLicensesGrid(List<License> licenses)
        {
            // Clearing comes before the null check, so a null list leaves an empty grid instead of
            // stale rows.
            dataGridViewLicenses.Rows.Clear();

            if (licenses == null)
                return;

            bool unbound = false;
            foreach (License lic in licenses)
            {
                // Rows.Add() returns the new row's index; cell indexes 0 to 6 follow the column
                // order given to Columns.AddRange in InitializeComponent.
                int newRow = dataGridViewLicenses.Rows.Add();
                dataGridViewLicenses.Rows[newRow].Cells[0].Value = lic.InstallationId;
                dataGridViewLicenses.Rows[newRow].Cells[1].Value = lic.ProductId;
                dataGridViewLicenses.Rows[newRow].Cells[2].Value = lic.ProductCode;
                dataGridViewLicenses.Rows[newRow].Cells[3].Value = lic.LicenseUser;
                dataGridViewLicenses.Rows[newRow].Cells[4].Value = lic.LicenseName;
                // The expiry date is shown only for time-limited licenses, formatted with the
                // thread's current culture; other licenses get an empty cell.
                if (lic.IsTimeLimited) dataGridViewLicenses.Rows[newRow].Cells[5].Value = lic.ExpirationDate.ToString(CultureInfo.CurrentCulture);
                else dataGridViewLicenses.Rows[newRow].Cells[5].Value = "";
                if (lic.IsUserLimited) dataGridViewLicenses.Rows[newRow].Cells[6].Value = lic.AllowedUsers;
                else dataGridViewLicenses.Rows[newRow].Cells[6].Value = "";
                // A license with a null or empty user counts as unbound, and one such license is
                // enough to raise the flag.
                if (lic.LicenseUser == null || lic.LicenseUser == "")
                    unbound = true;	
            }

            // Widths are fitted to the newly added cell contents, not only to the headers.
            dataGridViewLicenses.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

            // At most one balloon is shown per refresh, however many licenses are unbound; the
            // argument is a timeout of 30000 ms.
            if (unbound)
                notifyIconBind.ShowBalloonTip(30000);

        }

        /// <summary>
        /// Queries the licenses once user presses the Update button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonUpdateLicenses_Click(object sender, EventArgs e)
        {
            // Unlike the other actions, the form stays enabled while the query runs.
            licenseHelper.QueryLicenses();
        }

        /// <summary>
        /// Event handler for the File > Exit menu item
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
            Dispose(true);
        }

        /// <summary>
        /// When a balloon tip is clicked on, the Binding routine
        /// is immediatelly launched.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void notifyIconBind_BalloonTipClicked(object sender, EventArgs e)
        {
            // Clicking the balloon does the same as the Bind button.
            Enabled = false;
            this.BringToFront();

            licenseHelper.StartBindingProcess();
        }

        /// <summary>
        /// The tip is looked up on each hover, so it follows a language change without extra code.
        /// </summary>
        private void buttonActivate_MouseHover(object sender, EventArgs e)
        {
            string tip = LOCAL.GetString("ACTIVATIONTOOL_BUTTONTOOLTIP_ACTIVATE", "Please click here if you have just installed the software for the first time or have previously cancelled or deactivated one or all tokens.");
            // The sender is the button that raised the event, since each handler is attached only
            // to its own button.
            toolTip1.SetToolTip((Button)sender, tip);
        }

        private void buttonCancellation_MouseHover(object sender, EventArgs e)
        {
            string tip = LOCAL.GetString("ACTIVATIONTOOL_BUTTONTOOLTIP_CANCEL", "Please click here to cancel an existing token. This will allow you to activate the token at a later date on this or another PC/Server.");
            toolTip1.SetToolTip((Button)sender, tip);
        }

        private void buttonBind_MouseHover(object sender, EventArgs e)
        {
            string tip = LOCAL.GetString("ACTIVATIONTOOL_BUTTONTOOLTIP_BIND", "Please click here to link the activated tokens to a Pridelio License account.  This will ensure that any future upgrade tokens that you are entitled to are sent to the correct account.");
            toolTip1.SetToolTip((Button)sender, tip);
        }

        private void buttonUpdateLicenses_MouseHover(object sender, EventArgs e)
        {
            string tip = LOCAL.GetString("ACTIVATIONTOOL_BUTTONTOOLTIP_UPDATELICENSES", "Please click here to retrieve details of all your token entitlement that have been activated on this PC/Server before and the software will reactivate them for you.");
            toolTip1.SetToolTip((Button)sender, tip);
        }

        private void buttonUninstall_MouseHover(object sender, EventArgs e)
        {
            string tip = LOCAL.GetString("ACTIVATIONTOOL_BUTTONTOOLTIP_DEACTIVATE_ALL", "Please click here to deactivate all your Pridelio tokens.  This will allow you to move all your tokens to a different PC or overcome any possible token confusion on this PC by starting again.");
            toolTip1.SetToolTip((Button)sender, tip);
        }

        /// <summary>
        /// Managed components are released only on an explicit dispose; the base call then disposes
        /// the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StudyActivationForm));
            buttonActivate = new Button();
            buttonCancellation = new Button();
            buttonBind = new Button();
            buttonUninstall = new Button();
            buttonClose = new Button();
            dataGridViewLicenses = new DataGridView();
            DataColumnInstallationId = new DataGridViewTextBoxColumn();
            DataColumnSWID = new DataGridViewTextBoxColumn();
            DataColumnProductCode = new DataGridViewTextBoxColumn();
            DataColumnLicenseUser = new DataGridViewTextBoxColumn();
            DataColumnLicenseName = new DataGridViewTextBoxColumn();
            DataColumnExpireDate = new DataGridViewTextBoxColumn();
            DataColumnUsers = new DataGridViewTextBoxColumn();
            buttonUpdateLicenses = new Button();
            menuStripFile = new MenuStrip();
            fileToolStripMenuItem = new ToolStripMenuItem();
            languageToolStripMenuItem = new ToolStripMenuItem();
            exitToolStripMenuItem = new ToolStripMenuItem();
            notifyIconBind = new NotifyIcon(components);
            toolTip1 = new ToolTip(components);
            ((ISupportInitialize)dataGridViewLicenses).BeginInit();
            menuStripFile.SuspendLayout();
            SuspendLayout();
            // 
            // buttonActivate
            // 
            buttonActivate.BackColor = SystemColors.ButtonFace;
            buttonActivate.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            buttonActivate.Location = new Point(12, 36);
            buttonActivate.Name = "buttonActivate";
            buttonActivate.Size = new Size(225, 55);
            buttonActivate.TabIndex = 0;
            buttonActivate.Text = "Activate token";
            buttonActivate.UseVisualStyleBackColor = false;
            buttonActivate.Click += new EventHandler(buttonActivate_Click);
            buttonActivate.MouseHover += new EventHandler(buttonActivate_MouseHover);
            // 
            // buttonCancellation
            // 
            buttonCancellation.BackColor = SystemColors.ButtonFace;
            buttonCancellation.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            buttonCancellation.Location = new Point(12, 97);
            buttonCancellation.Name = "buttonCancellation";
            buttonCancellation.Size = new Size(225, 55);
            buttonCancellation.TabIndex = 2;
            buttonCancellation.Text = "Cancel token";
            buttonCancellation.UseVisualStyleBackColor = false;
            buttonCancellation.Click += new EventHandler(buttonCancellation_Click);
            buttonCancellation.MouseHover += new EventHandler(buttonCancellation_MouseHover);
            // 
            // buttonBind
            // 
            buttonBind.BackColor = SystemColors.ButtonFace;
            buttonBind.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            buttonBind.Location = new Point(12, 158);
            buttonBind.Name = "buttonBind";
            buttonBind.Size = new Size(225, 55);
            buttonBind.TabIndex = 3;
            buttonBind.Text = "Bind token(s) to an account";
            buttonBind.UseVisualStyleBackColor = false;
            buttonBind.Click += new EventHandler(buttonBind_Click);
            buttonBind.MouseHover += new EventHandler(buttonBind_MouseHover);
            // 
            // buttonUninstall
            // 
            buttonUninstall.BackColor = SystemColors.ButtonFace;
            buttonUninstall.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            buttonUninstall.Location = new Point(12, 280);
            buttonUninstall.Name = "buttonUninstall";
            buttonUninstall.Size = new Size(225, 55);
            buttonUninstall.TabIndex = 4;
            buttonUninstall.Text = "Deactivate all tokens";
            buttonUninstall.UseVisualStyleBackColor = false;
            buttonUninstall.Click += new EventHandler(buttonUninstall_Click);
            buttonUninstall.MouseHover += new EventHandler(buttonUninstall_MouseHover);
            // 
            // buttonClose
            // 
            buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            buttonClose.BackColor = SystemColors.ButtonFace;
            buttonClose.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            buttonClose.Location = new Point(13, 464);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(225, 55);
            buttonClose.TabIndex = 5;
            buttonClose.Text = "Close";
            buttonClose.UseVisualStyleBackColor = false;
            buttonClose.Click += new EventHandler(buttonClose_Click);
            // 
            // dataGridViewLicenses
            // 
            dataGridViewLicenses.AllowUserToAddRows = false;
            dataGridViewLicenses.AllowUserToDeleteRows = false;
            dataGridViewLicenses.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewLicenses.Columns.AddRange(new DataGridViewColumn[] {
            DataColumnInstallationId,
            DataColumnSWID,
            DataColumnProductCode,
            DataColumnLicenseUser,
            DataColumnLicenseName,
            DataColumnExpireDate,
            DataColumnUsers});
            dataGridViewLicenses.Location = new Point(244, 36);
            dataGridViewLicenses.Name = "dataGridViewLicenses";
            dataGridViewLicenses.ReadOnly = true;
            dataGridViewLicenses.RowHeadersVisible = false;
            dataGridViewLicenses.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewLicenses.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewLicenses.Size = new Size(660, 483);
            dataGridViewLicenses.TabIndex = 6;
            // 
            // DataColumnInstallationId
            // 
            DataColumnInstallationId.HeaderText = "InstallationId";
            DataColumnInstallationId.Name = "DataColumnInstallationId";
            DataColumnInstallationId.ReadOnly = true;
            DataColumnInstallationId.Width = 91;
            // 
            // DataColumnSWID
            // 
            DataColumnSWID.HeaderText = "SWID";
            DataColumnSWID.Name = "DataColumnSWID";
            DataColumnSWID.ReadOnly = true;
            DataColumnSWID.Width = 61;
            // 
            // DataColumnProductCode
            // 
            DataColumnProductCode.HeaderText = "ProductCode";
            DataColumnProductCode.Name = "DataColumnProductCode";
            DataColumnProductCode.ReadOnly = true;
            DataColumnProductCode.Width = 94;
            // 
            // DataColumnLicenseUser
            // 
            DataColumnLicenseUser.HeaderText = "User";
            DataColumnLicenseUser.Name = "DataColumnLicenseUser";
            DataColumnLicenseUser.ReadOnly = true;
            DataColumnLicenseUser.Width = 54;
            // 
            // DataColumnLicenseName
            // 
            DataColumnLicenseName.HeaderText = "LicenseName";
            DataColumnLicenseName.Name = "DataColumnLicenseName";
            DataColumnLicenseName.ReadOnly = true;
            DataColumnLicenseName.Width = 97;
            // 
            // DataColumnExpireDate
            // 
            DataColumnExpireDate.HeaderText = "Expires";
            DataColumnExpireDate.Name = "DataColumnExpireDate";
            DataColumnExpireDate.ReadOnly = true;
            DataColumnExpireDate.Width = 66;
            // 
            // DataColumnUsers
            // 
            DataColumnUsers.HeaderText = "Users";
            DataColumnUsers.Name = "DataColumnUsers";
            DataColumnUsers.ReadOnly = true;
            DataColumnUsers.Width = 59;
            // 
            // buttonUpdateLicenses
            // 
            buttonUpdateLicenses.BackColor = SystemColors.ButtonFace;
            buttonUpdateLicenses.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            buttonUpdateLicenses.Location = new Point(12, 219);
            buttonUpdateLicenses.Name = "buttonUpdateLicenses";
            buttonUpdateLicenses.Size = new Size(225, 55);
            buttonUpdateLicenses.TabIndex = 7;
            buttonUpdateLicenses.Text = "Update lost licenses";
            buttonUpdateLicenses.UseVisualStyleBackColor = false;
            buttonUpdateLicenses.Click += new EventHandler(buttonUpdateLicenses_Click);
            buttonUpdateLicenses.MouseHover += new EventHandler(buttonUpdateLicenses_MouseHover);
            // 
            // menuStripFile
            // 
            menuStripFile.Items.AddRange(new ToolStripItem[] {
            fileToolStripMenuItem});
            menuStripFile.Location = new Point(0, 0);
            menuStripFile.Name = "menuStripFile";
            menuStripFile.Size = new Size(916, 24);
            menuStripFile.TabIndex = 8;
            menuStripFile.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            languageToolStripMenuItem,
            exitToolStripMenuItem});
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Size = new Size(37, 20);
            fileToolStripMenuItem.Text = "&File";
            // 
            // languageToolStripMenuItem
            // 
            languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            languageToolStripMenuItem.Size = new Size(131, 22);
            languageToolStripMenuItem.Text = "&Languages";
            // 
            // exitToolStripMenuItem
            // 
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.Size = new Size(131, 22);
            exitToolStripMenuItem.Text = "&Exit";
            exitToolStripMenuItem.Click += new EventHandler(exitToolStripMenuItem_Click);
            // 
            // notifyIconBind
            // 
            notifyIconBind.BalloonTipIcon = ToolTipIcon.Info;
            notifyIconBind.BalloonTipText = "Please, bind tokens to an user account.";
            notifyIconBind.BalloonTipTitle = "Study Token Tool";
            notifyIconBind.Icon = ((Icon)(resources.GetObject("notifyIconBind.Icon")));
            notifyIconBind.Visible = true;
            notifyIconBind.BalloonTipClicked += new EventHandler(notifyIconBind_BalloonTipClicked);
            // 
            // StudyActivationForm
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(39)))), ((int)(((byte)(43)))));
            ClientSize = new Size(916, 531);
            Controls.Add(buttonUpdateLicenses);
            Controls.Add(dataGridViewLicenses);
            Controls.Add(buttonClose);
            Controls.Add(buttonUninstall);
            Controls.Add(buttonBind);
            Controls.Add(buttonCancellation);
            Controls.Add(buttonActivate);
            Controls.Add(menuStripFile);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MainMenuStrip = menuStripFile;
            MinimumSize = new Size(932, 508);
            Name = "StudyActivationForm";
            Text = "Study Token Tool";
            Load += new EventHandler(StudyActivationForm_Load);
            ((ISupportInitialize)dataGridViewLicenses).EndInit();
            menuStripFile.ResumeLayout(false);
            menuStripFile.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
