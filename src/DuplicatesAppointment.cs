/*
 * Drives a settings page for finding duplicate Outlook calendar appointments. Saved options are
 * loaded from Settings into the controls and a folder grid, with a snapshot kept in two
 * dictionaries and a copied DataTable. Check box and radio handlers write each change straight
 * into Settings.Default, Apply copies the text boxes and folder table there, OK saves Settings,
 * and Cancel writes the snapshot back before saving, which undoes changes made since loading. The
 * folder list lives in dtFullPath, as rows with FullPath and OutlookFolders columns, and is stored
 * in Settings as DataSet XML. Remove_Duplicate_Process locks the page, reads its limits from
 * Settings and passes each listed folder to a SaveEmailsAttachments helper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DataTable = System.Data.DataTable;

namespace Duplicate_Appointment_Remover
{
    public partial class DuplicatesAppointment : Form
    {
        /// <summary>
        /// Outlook application passed in by the caller. Its Session supplies the default calendar,
        /// folder lookup by name and the folder picker, and it is handed on to every helper and
        /// ChooseFolder dialog this page creates.
        /// </summary>
        Microsoft.Office.Interop.Outlook.Application application;
        /// <summary>
        /// Snapshot of the folder table taken when settings were loaded, which Cancel serializes
        /// back into PathsOfFolder. It stays null when no saved list existed at load time.
        /// </summary>
        DataTable dtCollectionOfUserConfigFile;
        /// <summary>
        /// Working list of folders to scan, bound to dgvOutlookFolder. Each row carries a FullPath
        /// column, used for matching and scanning, and an OutlookFolders column, the text shown in
        /// the grid. It is null until a saved list is loaded or a gridrow overload assigns a table.
        /// </summary>
        DataTable dtFullPath;
        /// <summary>
        /// The single ToolTip built by GenerateToolTip, which holds the hover text for the controls
        /// on the page.
        /// </summary>
        ToolTip ttDuplicates_Appointment;


        #region Constructors

        /// <summary>
        /// Builds the page on its own. cvTac is assigned before the setup calls because
        /// initializeSettingsfile changes Checked and Text values. That raises handlers that
        /// dereference cvTac.btnApplyChanges, and a null cvTac there would throw and cut setup
        /// short.
        /// </summary>
        public DuplicatesAppointment(Microsoft.Office.Interop.Outlook.Application app)
        {
            // Must run first, because every setup call below writes to controls it creates.
            InitializeComponent();
            application = app;
            // Shown on its own, the page's handlers enable and disable its own OK, Cancel and Apply.
            cvTac = new TurboAddinMerge.TurboConfigurationAddIns(btnApply, btnCancel, btnOk);
            // A failure anywhere in setup shows its message and stack trace. The form is still
            // constructed with whatever state was reached before the failure.
            try
            {
                // Order matters here: the settings load fills dtFullPath, which gridrow then binds
                // to the grid.
                initializeSettingsfile();
                GenerateToolTip();
                gridrow();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Holds the OK, Cancel and Apply buttons this page enables and disables. btnApplyChanges
        /// is switched on by every edit handler and switched off by Apply and for the length of a
        /// removal run.
        /// </summary>
        TurboAddinMerge.TurboConfigurationAddIns cvTac;

        /// <summary>
        /// Builds the page for a host that supplies its own button set through lvTac. Setup
        /// otherwise matches the other constructor, and cvTac is again assigned before any handler
        /// that reads it can fire.
        /// </summary>
        public DuplicatesAppointment(Microsoft.Office.Interop.Outlook.Application app, TurboAddinMerge.TurboConfigurationAddIns lvTac)
        {
            InitializeComponent();
            application = app;
            cvTac = lvTac;
            try
            {
                initializeSettingsfile();
                GenerateToolTip();
                gridrow();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
        }

        #endregion

        #region Set Configuration

        /// <summary>
        /// Copies every saved option from Settings.Default into its control and into the snapshot
        /// dictionaries that Cancel restores, then loads the saved folder table. Both dictionaries
        /// are cleared first because Add throws on a key that is already present, so a second call
        /// would otherwise fail on its first entry.
        /// </summary>
        public void initializeSettingsfile()
        {
            collectionOfUserConfigFile.Clear();
            collectionOfUserConfigFileFortxt.Clear();

            // OnOff has no control of its own on the page. It enables or disables the whole tab
            // control and is mirrored into the hidden label, whose text Apply later reads back.
            if (Duplicate_Appointment_Remover.Properties.Settings.Default.OnOff == true)
            {
                collectionOfUserConfigFile.Add("OnOff", true);
                tabDuplicateEmails.Enabled = true;
                lblStatusOnOff_DuplicateAppointment.Text = "true";
            }
            else
            {
                collectionOfUserConfigFile.Add("OnOff", false);
                tabDuplicateEmails.Enabled = false;
                lblStatusOnOff_DuplicateAppointment.Text = "false";
            }

            // Setting Checked raises CheckedChanged when the value changes, which writes the same
            // value back to Settings and enables Apply. Checking one radio button also unchecks
            // the other in the same group box. If both saved flags are true, the move option ends
            // up checked and the delete handler has already written false to Settings, while the
            // snapshot still holds both saved values.
            if (Duplicate_Appointment_Remover.Properties.Settings.Default.rbtnDeleteDuplicates == true)
            {
                rbtnDeleteDuplicates.Checked = true;
                collectionOfUserConfigFile.Add("rbtnDeleteDuplicates", true);
            }
            else
            {
                rbtnDeleteDuplicates.Checked = false;
                collectionOfUserConfigFile.Add("rbtnDeleteDuplicates", false);
            }

            if (Duplicate_Appointment_Remover.Properties.Settings.Default.rbtnMoveDuplicates == true)
            {
                rbtnMoveDuplicates.Checked = true;
                collectionOfUserConfigFile.Add("rbtnMoveDuplicates", true);
            }
            else
            {
                rbtnMoveDuplicates.Checked = false;
                collectionOfUserConfigFile.Add("rbtnMoveDuplicates", false);
            }
            // Each comparison check box follows the same pattern: the control state and the
            // snapshot entry both come from the matching Settings flag.
            if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbSubject == true)
            {
                cbSubject.Checked = true;
                collectionOfUserConfigFile.Add("cbSubject", true);
            }
            else
            {
                cbSubject.Checked = false;
                collectionOfUserConfigFile.Add("cbSubject", false);
            }

            if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbLocation == true)
            {
                cbLocation.Checked = true;
                collectionOfUserConfigFile.Add("cbLocation", true);
            }
            else
            {
                cbLocation.Checked = false;
                collectionOfUserConfigFile.Add("cbLocation", false);
            }
            if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbStart == true)
            {
                cbStart.Checked = true;
                collectionOfUserConfigFile.Add("cbStart", true);
            }
            else
            {
                cbStart.Checked = false;
                collectionOfUserConfigFile.Add("cbStart", false);
            }
            if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbEnd == true)
            {
                cbEnd.Checked = true;
                collectionOfUserConfigFile.Add("cbEnd", true);
            }
            else
            {
                cbEnd.Checked = false;
                collectionOfUserConfigFile.Add("cbEnd", false);
            }
            if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbBody == true)
            {
                cbBody.Checked = true;
                collectionOfUserConfigFile.Add("cbBody", true);
            }
            else
            {
                cbBody.Checked = false;
                collectionOfUserConfigFile.Add("cbBody", false);
            }
            if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbCategories == true)
            {
                cbCategories.Checked = true;
                collectionOfUserConfigFile.Add("cbCategories", true);
            }
            else
            {
                cbCategories.Checked = false;
                collectionOfUserConfigFile.Add("cbCategories", false);
            }
            if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbRecurrences == true)
            {
                cbRecurrences.Checked = true;
                collectionOfUserConfigFile.Add("cbRecurrences", true);
            }
            else
            {
                cbRecurrences.Checked = false;
                collectionOfUserConfigFile.Add("cbRecurrences", false);
            }
           
            if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbRequiredAttendees == true)
            {
                cbRequiredAttendees.Checked = true;
                collectionOfUserConfigFile.Add("cbRequiredAttendees", true);
            }
            else
            {
                cbRequiredAttendees.Checked = false;
                collectionOfUserConfigFile.Add("cbRequiredAttendees", false);
            }

            // The seconds tolerance falls back to 2 when the setting is null or empty. The
            // fallback also goes into the snapshot, so a later Cancel writes 2 into Settings.
            // Setting Text raises TextChanged, which enables Apply.
            if (Duplicate_Appointment_Remover.Properties.Settings.Default.txtAdvanceSeconds != null && Duplicate_Appointment_Remover.Properties.Settings.Default.txtAdvanceSeconds.ToString() != "")
            {
                txtAdvanceSeconds.Text = Duplicate_Appointment_Remover.Properties.Settings.Default.txtAdvanceSeconds.ToString() ?? "";
                collectionOfUserConfigFileFortxt.Add("txtAdvanceSeconds", Duplicate_Appointment_Remover.Properties.Settings.Default.txtAdvanceSeconds.ToString());
            }
            else // set default value
            {
                string lvID = "2";
                txtAdvanceSeconds.Text = lvID;
                collectionOfUserConfigFileFortxt.Add("txtAdvanceSeconds", lvID);
            }


            // Maximum duplicates falls back to 1000 in the same way. For example, an empty setting
            // shows 1000 in the box, and a later Cancel stores 1000.
            if (Duplicate_Appointment_Remover.Properties.Settings.Default.txtMaxDuplicates != null && Duplicate_Appointment_Remover.Properties.Settings.Default.txtMaxDuplicates.ToString() != "")
            {
                txtMaxDuplicates.Text = Duplicate_Appointment_Remover.Properties.Settings.Default.txtMaxDuplicates.ToString() ?? "";
                collectionOfUserConfigFileFortxt.Add("txtMaxDuplicates", Duplicate_Appointment_Remover.Properties.Settings.Default.txtMaxDuplicates.ToString());
            }
            else// set default value
            {
                string lvID = "1000";
                txtMaxDuplicates.Text = lvID;
                collectionOfUserConfigFileFortxt.Add("txtMaxDuplicates", lvID);
            }
            String lvFullpath;


            // With no saved destination, CreatingCustomFolder is called on the default calendar
            // with the name Turbo Add-ins Duplicates, and getFullPathViaEnumerateFolders supplies
            // the path that becomes the default. When that lookup returns null, the text box and
            // the snapshot both get an empty string.
            if (Duplicate_Appointment_Remover.Properties.Settings.Default.txtMoveDuplicates != null && Duplicate_Appointment_Remover.Properties.Settings.Default.txtMoveDuplicates.ToString() != "")
            {
                txtMoveDuplicates.Text = Duplicate_Appointment_Remover.Properties.Settings.Default.txtMoveDuplicates.ToString() ?? "";
                collectionOfUserConfigFileFortxt.Add("txtMoveDuplicates", Duplicate_Appointment_Remover.Properties.Settings.Default.txtMoveDuplicates.ToString());
            }
            else// set default value
            {
                Microsoft.Office.Interop.Outlook.Folder lvRootFolder = application.Session.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderCalendar) as Microsoft.Office.Interop.Outlook.Folder;
                var SaveEmailsAttachments = new SaveEmailsAttachments(application);
                SaveEmailsAttachments.CreatingCustomFolder(lvRootFolder, "Turbo Add-ins Duplicates");
                lvFullpath = SaveEmailsAttachments.getFullPathViaEnumerateFolders(lvRootFolder, "Turbo Add-ins Duplicates") ?? "";
                txtMoveDuplicates.Text = lvFullpath;
                string lvEntryID = "";
                string folderPath = lvFullpath ?? "";
                // GetFolder returns null for a path it cannot walk, so the EntryID read is guarded
                // by the null check.
                Microsoft.Office.Interop.Outlook.Folder tmp = this.GetFolder(folderPath);
                if (tmp != null)
                {
                  lvEntryID = tmp.EntryID;
                }
                collectionOfUserConfigFileFortxt.Add("txtMoveDuplicates", lvFullpath);
            }

            // An empty string and the two spellings of an empty NewDataSet element are treated as
            // having no saved list. In that case dtFullPath and the snapshot both stay null.
            if (Duplicate_Appointment_Remover.Properties.Settings.Default.PathsOfFolder != null && Duplicate_Appointment_Remover.Properties.Settings.Default.PathsOfFolder != "<NewDataSet/>" && Duplicate_Appointment_Remover.Properties.Settings.Default.PathsOfFolder != "" && Duplicate_Appointment_Remover.Properties.Settings.Default.PathsOfFolder != "<NewDataSet />")
            {

                XmlDocument xmlDoc = new XmlDocument();
                string lvXmlString = Duplicate_Appointment_Remover.Properties.Settings.Default.PathsOfFolder.ToString();
                // The string is parsed into an XmlDocument first, so malformed XML throws here and
                // reaches the caller before the DataSet reads it. For the constructors, that
                // caller's catch shows a message box.
                MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(lvXmlString));
                xmlDoc.Load(stream);
                StringReader sr = new StringReader(xmlDoc.OuterXml);
                DataSet lvDataSet = new DataSet();
                lvDataSet.ReadXml(sr);
                // Only the first table is used. ReadXml infers its FullPath and OutlookFolders
                // columns from the XML written by Apply or Cancel.
                dtFullPath = lvDataSet.Tables[0];
                // A copy, so rows cleared or merged in place in dtFullPath leave it as loaded.
                dtCollectionOfUserConfigFile = dtFullPath.Copy();
            }


        }

        /// <summary>
        /// Persists whatever Settings.Default holds. That includes check box and radio changes
        /// already written by their handlers, even if Apply was never pressed, while text box edits
        /// reach Settings only through Apply. The page is hidden rather than closed.
        /// </summary>
        public void Duplicates_Appointment_Ok()
        {
            Duplicate_Appointment_Remover.Properties.Settings.Default.Save();
            this.Hide();
        }

        /// <summary>
        /// Rolls Settings back to the snapshot from the last initializeSettingsfile, saves, and
        /// hides the page. The controls keep their edited state; only Settings is restored. The
        /// dictionary indexers throw KeyNotFoundException if that load never finished, and the
        /// catch then shows only the stack trace and leaves the page visible.
        /// </summary>
        public void Duplicates_Appointment_Cancel()
        {
            try
            {
                if (collectionOfUserConfigFile["OnOff"] == true)
                {
                    Duplicate_Appointment_Remover.Properties.Settings.Default.OnOff = true;
                }
                else
                {
                    Duplicate_Appointment_Remover.Properties.Settings.Default.OnOff = false;
                }


                if (collectionOfUserConfigFile["rbtnDeleteDuplicates"] == true)
                {
                    Duplicate_Appointment_Remover.Properties.Settings.Default.rbtnDeleteDuplicates = true;
                }
                else
                {
                    Duplicate_Appointment_Remover.Properties.Settings.Default.rbtnDeleteDuplicates = false;
                }

                if (collectionOfUserConfigFile["rbtnMoveDuplicates"] == true)
                {
                    Duplicate_Appointment_Remover.Properties.Settings.Default.rbtnMoveDuplicates = true;
                }
                else
                {
                    Duplicate_Appointment_Remover.Properties.Settings.Default.rbtnMoveDuplicates = false;
                }

                if (collectionOfUserConfigFile["cbSubject"] == true)
                {
                    Duplicate_Appointment_Remover.Properties.Settings.Default.cbSubject = true;
                }
                else
                {
                    Duplicate_Appointment_Remover.Properties.Settings.Default.cbSubject = false;
                }
                if (collectionOfUserConfigFile["cbLocation"] == true)
                {
                     Duplicate_Appointment_Remover.Properties.Settings.Default.cbLocation = true;
                }
                else
                {
                     Duplicate_Appointment_Remover.Properties.Settings.Default.cbLocation = false   ;
                }
                if (collectionOfUserConfigFile["cbStart"] == true)
                {
                     Duplicate_Appointment_Remover.Properties.Settings.Default.cbStart = true;
                }
                else
                {
                     Duplicate_Appointment_Remover.Properties.Settings.Default.cbStart = false;
                }
                if (collectionOfUserConfigFile["cbEnd"] == true)
                {
                     Duplicate_Appointment_Remover.Properties.Settings.Default.cbEnd= true;
                }
                else
                {
                    Duplicate_Appointment_Remover.Properties.Settings.Default.cbEnd = false;
                }
                if (collectionOfUserConfigFile["cbBody"] == true)
                {
                    Duplicate_Appointment_Remover.Properties.Settings.Default.cbBody = true;
                }
                else
                {
                    Duplicate_Appointment_Remover.Properties.Settings.Default.cbBody = false;
                }
                if (collectionOfUserConfigFile["cbCategories"] == true)
                {
                    Duplicate_Appointment_Remover.Properties.Settings.Default.cbCategories = true;
                }
                else
                {
                    Duplicate_Appointment_Remover.Properties.Settings.Default.cbCategories = false;
                }
                if (collectionOfUserConfigFile["cbRecurrences"] == true)
                {
                    Duplicate_Appointment_Remover.Properties.Settings.Default.cbRecurrences = true;
                }
                else
                {
                    Duplicate_Appointment_Remover.Properties.Settings.Default.cbRecurrences = false;
                }
                if (collectionOfUserConfigFile["cbRequiredAttendees"] == true)
                {
                    Duplicate_Appointment_Remover.Properties.Settings.Default.cbRequiredAttendees = true;
                }
                else
                {
                    Duplicate_Appointment_Remover.Properties.Settings.Default.cbRequiredAttendees = false;
                }
               


                // The text values come back exactly as captured at load, including the 2 and 1000
                // fallbacks and any destination path chosen during load.
                Duplicate_Appointment_Remover.Properties.Settings.Default.txtAdvanceSeconds = collectionOfUserConfigFileFortxt["txtAdvanceSeconds"].ToString();
                Duplicate_Appointment_Remover.Properties.Settings.Default.txtMaxDuplicates = collectionOfUserConfigFileFortxt["txtMaxDuplicates"].ToString();
                Duplicate_Appointment_Remover.Properties.Settings.Default.txtMoveDuplicates = collectionOfUserConfigFileFortxt["txtMoveDuplicates"].ToString();

                // The folder list is written as DataSet XML with the default NewDataSet root, the
                // same form that initializeSettingsfile and the choose-folder handlers parse.
                if (dtCollectionOfUserConfigFile != null && dtCollectionOfUserConfigFile.Rows.Count >= 0)
                {

                    Duplicate_Appointment_Remover.Properties.Settings.Default.PathsOfFolder = "";
                    StringWriter sw1 = new StringWriter();
                    // Commits pending row edits and drops rows marked deleted before the table is
                    // copied.
                    dtCollectionOfUserConfigFile.AcceptChanges();
                    DataSet ds = new DataSet();
                    // A DataTable can belong to only one DataSet, so a copy is added and the
                    // snapshot itself stays out of any DataSet.
                    ds.Tables.Add(dtCollectionOfUserConfigFile.Copy());
                    ds.WriteXml(sw1);

                    Duplicate_Appointment_Remover.Properties.Settings.Default.PathsOfFolder = sw1.ToString();
                }
                else
                {
                    // No list was loaded, so a list written by Apply since then is taken back.
                    Duplicate_Appointment_Remover.Properties.Settings.Default.PathsOfFolder = "";
                }
                // Save writes the restored values to the user settings store. Hide runs only if
                // every step above succeeded.
                Duplicate_Appointment_Remover.Properties.Settings.Default.Save();
                this.Hide();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.StackTrace ?? "");
            }

        }

        /// <summary>
        /// Copies the text boxes, the hidden OnOff label and the option controls into
        /// Settings.Default and serializes dtFullPath into PathsOfFolder, without saving to disk.
        /// OK or Cancel then decides whether the result is kept. Apply is greyed out at the end, so
        /// only a later edit handler turns it back on.
        /// </summary>
        public void Duplicates_Appointment_Apply()
        {

            // An empty maximum aborts the whole Apply before anything else is written, and Apply
            // stays enabled.
            if (txtMaxDuplicates.Text != "")
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.txtMaxDuplicates = txtMaxDuplicates.Text;
            }
            else
            {
                MessageBox.Show("Please fill maximum duplicates field and Try Again", "Configuration Error");
                return;
            }

            // An empty seconds field is stored as 0, unlike the load fallback of 2.
            if (txtAdvanceSeconds.Text != "")
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.txtAdvanceSeconds = txtAdvanceSeconds.Text;
            }
            else
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.txtAdvanceSeconds = "0";
            }

            // An empty destination leaves the stored path unchanged.
            if (txtMoveDuplicates.Text != "")
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.txtMoveDuplicates = txtMoveDuplicates.Text;
            }


            // OnOff is taken from the hidden label set during load, so Apply keeps the loaded
            // value rather than reading any visible control.
            if (lblStatusOnOff_DuplicateAppointment.Text == "true")
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.OnOff = true;
                tabDuplicateEmails.Enabled = true;
            }
            else
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.OnOff = false;
                tabDuplicateEmails.Enabled = false;
            }

            // The CheckedChanged handlers have already written these flags, so writing them again
            // here yields the same values.
            if (rbtnDeleteDuplicates.Checked == true)
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.rbtnDeleteDuplicates = true;
            }
            else
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.rbtnDeleteDuplicates = false;
            }

            if (rbtnMoveDuplicates.Checked == true)
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.rbtnMoveDuplicates = true;
            }
            else
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.rbtnMoveDuplicates = false;
            }

            if (cbSubject.Checked == true)
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbSubject = true;
            }
            else
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbSubject = false;
            }
            if (cbLocation.Checked == true)
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbLocation = true;
            }
            else
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbLocation = false;
            }
            if (cbStart.Checked == true)
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbStart = true;
            }
            else
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbStart = false;
            }
            if (cbEnd.Checked == true)
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbEnd = true;
            }
            else
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbEnd = false;
            }
            if (cbBody.Checked == true)
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbBody = true;
            }
            else
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbBody = false;
            }
            if (cbCategories.Checked == true)
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbCategories = true;
            }
            else
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbCategories = false;
            }
            if (cbRecurrences.Checked == true)
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbRecurrences = true;
            }
            else
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbRecurrences = false;
            }

            if (cbRequiredAttendees.Checked == true)
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbRequiredAttendees = true;
            }
            else
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbRequiredAttendees = false;
            }


            // A null dtFullPath clears PathsOfFolder, so Apply with no folder chosen stores an
            // empty list.
            if (dtFullPath != null && dtFullPath.Rows.Count >= 0)
            {

                Duplicate_Appointment_Remover.Properties.Settings.Default.PathsOfFolder = "";
                StringWriter sw1 = new StringWriter();
                // Commits pending edits and drops deleted rows in the live table itself, not only
                // in the copy.
                dtFullPath.AcceptChanges();
                DataSet ds = new DataSet();
                // A DataTable can belong to only one DataSet, and this one may still belong to the
                // DataSet it was read into, so only a copy can be added to a new DataSet.
                ds.Tables.Add(dtFullPath.Copy());
                ds.WriteXml(sw1);

                Duplicate_Appointment_Remover.Properties.Settings.Default.PathsOfFolder = sw1.ToString();
            }
            else
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.PathsOfFolder = "";
            }
            // Reached only when the empty-maximum check above did not return.
            cvTac.btnApplyChanges.Enabled = false;
        }

        #endregion

        #region Button Events

        /// <summary>
        /// Opens the folder chooser in its mode 0 and passes the currently selected paths, trimmed
        /// and lower-cased. The list comes from dtFullPath when it exists, otherwise from the XML
        /// in Settings, otherwise it is empty. Apply is enabled before the dialog opens, whether or
        /// not anything changes.
        /// </summary>
        private void btnChooseFolder_Click(object sender, EventArgs e)
        {
            cvTac.btnApplyChanges.Enabled = true;
            // Stays empty in the last branch, so the dialog then receives no preselected paths.
            List<string> SelectedFolder = new List<string>();
            if (dtFullPath != null && dtFullPath.Rows.Count >= 0)
            {
                foreach (DataRow lvRow in dtFullPath.Rows)
                {
                    SelectedFolder.Add(lvRow["FullPath"].ToString().Trim().ToLower());
                }
                var ChooseFolder = new ChooseFolder(application, this, 0, SelectedFolder);
                ChooseFolder.ShowDialog();
            }
            else
            {
                // Uses the same emptiness checks as the load. The parsed table here is local and
                // is not assigned to dtFullPath.
                if (Duplicate_Appointment_Remover.Properties.Settings.Default.PathsOfFolder != null && Duplicate_Appointment_Remover.Properties.Settings.Default.PathsOfFolder != "<NewDataSet/>" && Duplicate_Appointment_Remover.Properties.Settings.Default.PathsOfFolder != "" && Duplicate_Appointment_Remover.Properties.Settings.Default.PathsOfFolder != "<NewDataSet />")
                {

                    XmlDocument xmlDoc = new XmlDocument();
                    string lvXmlString = Duplicate_Appointment_Remover.Properties.Settings.Default.PathsOfFolder.ToString();
                    MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(lvXmlString));
                    xmlDoc.Load(stream);
                    StringReader sr = new StringReader(xmlDoc.OuterXml);
                    DataSet lvDataSet = new DataSet();
                    lvDataSet.ReadXml(sr);
                    DataTable dtOutlookFolder = lvDataSet.Tables[0];

                    foreach (DataRow lvRow in dtOutlookFolder.Rows)
                    {
                        SelectedFolder.Add(lvRow["FullPath"].ToString().Trim().ToLower());
                    }
                    var ChooseFolder = new ChooseFolder(application, this, 0, SelectedFolder);
                    ChooseFolder.ShowDialog();
                }
                else
                {
                    var ChooseFolder = new ChooseFolder(application, this,0, SelectedFolder);
                    ChooseFolder.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Works like the single-folder handler but uses the three-argument ChooseFolder
        /// constructor, without the 0 argument.
        /// </summary>
        private void btnChooseMultiFolder_Click(object sender, EventArgs e)
        {
            cvTac.btnApplyChanges.Enabled = true;
            List<string> SelectedFolder = new List<string>();
            if (dtFullPath != null && dtFullPath.Rows.Count >= 0)
            {
                foreach (DataRow lvRow in dtFullPath.Rows)
                {
                    SelectedFolder.Add(lvRow["FullPath"].ToString().Trim().ToLower());
                }
                var ChooseFolder = new ChooseFolder(application, this, SelectedFolder);
                ChooseFolder.ShowDialog();
            }
            else
            {
                if (Duplicate_Appointment_Remover.Properties.Settings.Default.PathsOfFolder != null && Duplicate_Appointment_Remover.Properties.Settings.Default.PathsOfFolder != "<NewDataSet/>" && Duplicate_Appointment_Remover.Properties.Settings.Default.PathsOfFolder != "" && Duplicate_Appointment_Remover.Properties.Settings.Default.PathsOfFolder != "<NewDataSet />")
                {

                    XmlDocument xmlDoc = new XmlDocument();
                    string lvXmlString = Duplicate_Appointment_Remover.Properties.Settings.Default.PathsOfFolder.ToString();
                    MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(lvXmlString));
                    xmlDoc.Load(stream);
                    StringReader sr = new StringReader(xmlDoc.OuterXml);
                    DataSet lvDataSet = new DataSet();
                    lvDataSet.ReadXml(sr);
                    DataTable dtOutlookFolder = lvDataSet.Tables[0];

                    foreach (DataRow lvRow in dtOutlookFolder.Rows)
                    {
                        SelectedFolder.Add(lvRow["FullPath"].ToString().Trim().ToLower());
                    }
                    var ChooseFolder = new ChooseFolder(application, this, SelectedFolder);
                    ChooseFolder.ShowDialog();
                }
                else
                {
                    var ChooseFolder = new ChooseFolder(application, this, SelectedFolder);
                    ChooseFolder.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Lets the user pick the destination for moved duplicates through Outlook's folder picker.
        /// A folder whose default item class is IPM.Appointment is accepted at once. Any other
        /// folder prompts Yes/No, where No reopens the picker and Yes accepts it. Accepting also
        /// checks the move option, whose handler writes Settings, but the path itself reaches
        /// Settings only through Apply.
        /// </summary>
        private void btnHDChooseFolder_Click(object sender, EventArgs e)
        {
            try
            {
                cvTac.btnApplyChanges.Enabled = true;
                while (true)
                {
                    // A cancelled picker gives null and ends the loop with nothing changed. The as
                    // cast also gives null for any result that is not a Folder.
                    Microsoft.Office.Interop.Outlook.Folder oFolder = application.Session.PickFolder() as Microsoft.Office.Interop.Outlook.Folder;
                    if (oFolder == null) break;

                    // An exact, case-sensitive comparison of the folder's default message class.
                    if (oFolder.DefaultMessageClass == "IPM.Appointment")
                    {
                        txtMoveDuplicates.Text = oFolder.FolderPath.ToString() ?? "";
                        rbtnMoveDuplicates.Checked = true;
                        break;
                    }

                    string lvMsg = "The default item for the folder " + oFolder.Name.ToString() +
                                   " is not appointments. Do you want to continue?";

                    var lvRes = MessageBox.Show(lvMsg ?? "", "Configuration Error", MessageBoxButtons.YesNo);

                    if (DialogResult.Yes == lvRes)
                    {
                        txtMoveDuplicates.Text = oFolder.FolderPath.ToString() ?? "";
                        rbtnMoveDuplicates.Checked = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.StackTrace ?? "");
            }

        }

        /// <summary>
        /// Starts a removal run that uses the values last written to Settings, not unapplied text
        /// box edits.
        /// </summary>
        private void btnRemoveNow_Click(object sender, EventArgs e)
        {
            Remove_Duplicate_Process();
        }

        /// <summary>
        /// The OK, Apply and Cancel buttons on this form only forward to the public methods, which
        /// a host can also call directly.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            Duplicates_Appointment_Apply();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Duplicates_Appointment_Cancel();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Duplicates_Appointment_Ok();

        }

        #endregion

        #region Datagridview Events and properties



        /// <summary>
        /// Rebuilds the grid with one text column bound to OutlookFolders and binds it to
        /// dtFullPath. AutoGenerateColumns is turned off before binding, so FullPath stays hidden.
        /// Every call enables Apply, including the call made during construction. A vertical scroll
        /// bar appears only past three rows: 4 rows show it, 3 do not.
        /// </summary>
        public void gridrow()
        {
            try
            {
                cvTac.btnApplyChanges.Enabled = true;
                // Clearing the columns first keeps a repeated call from stacking a second bound
                // column.
                dgvOutlookFolder.Columns.Clear();
                dgvOutlookFolder.AutoGenerateColumns = false;
                dgvOutlookFolder.DataSource = null;
                dgvOutlookFolder.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                DataGridViewTextBoxColumn column1 = new DataGridViewTextBoxColumn();
                column1.DefaultCellStyle.Font = new Font("Arial", 9.25F, FontStyle.Regular);
                column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                column1.DataPropertyName = "OutlookFolders";
                column1.ReadOnly = true;
                dgvOutlookFolder.Columns.Add(column1);

                if (dtFullPath != null && dtFullPath.Rows.Count >= 0)
                {
                    if (dtFullPath.Rows.Count > 3)
                    {
                        dgvOutlookFolder.ScrollBars = ScrollBars.Vertical;
                    }
                    else
                    {
                        dgvOutlookFolder.ScrollBars = ScrollBars.None;
                    }
                    // Binds the table itself, not a copy, so rows later added to or cleared from
                    // dtFullPath show in the grid.
                    dgvOutlookFolder.DataSource = dtFullPath;
                }
                else
                {
                    dgvOutlookFolder.DataSource = null;
                }
            }
            catch (Exception ex)
            {

            }

        }

        /// <summary>
        /// Updates the folder list from a table of chosen paths. A non-zero checkForDelete clears
        /// the list in either mode and empties PathsOfFolder in Settings at once. Otherwise,
        /// checkMultiFolder 0 replaces dtFullPath with rgdata.dtPaths, and any other value merges
        /// new paths into the existing table, or adopts rgdata.dtPaths when there is none. Any
        /// exception is caught, and the grid stays as far as it got.
        /// </summary>
        public void gridrow(retriveGridData rgdata, int checkMultiFolder, int checkForDelete = 0)
        {
            try
            {
                cvTac.btnApplyChanges.Enabled = true;
                dgvOutlookFolder.Columns.Clear();
                dgvOutlookFolder.AutoGenerateColumns = false;
                dgvOutlookFolder.DataSource = null;
                dgvOutlookFolder.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                DataGridViewTextBoxColumn column1 = new DataGridViewTextBoxColumn();
                column1.DefaultCellStyle.Font = new Font("Arial", 8.25F, FontStyle.Regular);
                column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                column1.DataPropertyName = "OutlookFolders";
                column1.ReadOnly = true;
                dgvOutlookFolder.Columns.Add(column1);

                if (checkMultiFolder == 0)
                {
                    if (checkForDelete != 0)
                    {
                        if (dtFullPath != null)
                        {
                            // Rows are removed from the same table object, so every reference to
                            // it sees the table empty. Writing PathsOfFolder here changes Settings
                            // before any Apply, and Cancel later restores it from the snapshot.
                            dtFullPath.Rows.Clear();
                            dtFullPath.AcceptChanges();
                            dgvOutlookFolder.DataSource = null;
                            Duplicate_Appointment_Remover.Properties.Settings.Default.PathsOfFolder = "";
                        }
                        else
                        {
                            dgvOutlookFolder.DataSource = null;
                            Duplicate_Appointment_Remover.Properties.Settings.Default.PathsOfFolder = "";
                        }
                    }
                    else
                    {
                        // A null rgdata in replace mode unbinds the grid but leaves dtFullPath as
                        // it was, so Apply still stores the old list.
                        if (rgdata != null && rgdata.dtPaths.Rows.Count >= 0)
                        {
                            if (rgdata.dtPaths.Rows.Count > 3)
                            {
                                dgvOutlookFolder.ScrollBars = ScrollBars.Vertical;
                            }
                            else
                            {
                                dgvOutlookFolder.ScrollBars = ScrollBars.None;

                            }
                            // dtFullPath becomes the caller's table object itself, so later edits
                            // made through rgdata show up in the grid and in Apply.
                            dtFullPath = null;
                            dtFullPath = rgdata.dtPaths;
                            dtFullPath.AcceptChanges();
                            dgvOutlookFolder.DataSource = dtFullPath;
                        }
                        else
                        {
                            dgvOutlookFolder.DataSource = null;
                        }
                    }
                }
                else
                {
                    if (checkForDelete == 0)
                    {
                        // Merge mode with an existing list. A null rgdata here unbinds the grid
                        // but keeps the rows.
                        if (dtFullPath != null && dtFullPath.Rows.Count >= 0)
                        {
                            if (rgdata != null && rgdata.dtPaths.Rows.Count >= 0)
                            {
                                foreach (DataRow lvRow in rgdata.dtPaths.Rows)
                                {
                                    // Looks up the incoming path with a DataTable filter. Single
                                    // quotes are doubled, so a name such as Q'3 becomes the
                                    // literal 'Q''3' and cannot end the string early. The incoming
                                    // value is trimmed, while the stored values are compared as
                                    // they are.
                                    DataRow[] rowFind =
                                        dtFullPath.Select("FullPath ='" + lvRow["FullPath"].ToString().Trim().Replace("'", "''") + "'");
                                    // Only paths not yet listed are imported, so choosing the same
                                    // folder twice adds one row. ImportRow copies values by column
                                    // name, together with the row state.
                                    if (rowFind != null && rowFind.Length == 0)
                                    {
                                        dtFullPath.ImportRow(lvRow);
                                    }
                                }
                                // Marks the imported rows unchanged before the grid rebinds.
                                dtFullPath.AcceptChanges();
                                if (dtFullPath.Rows.Count > 3)
                                {
                                    dgvOutlookFolder.ScrollBars = ScrollBars.Vertical;
                                }
                                else
                                {
                                    dgvOutlookFolder.ScrollBars = ScrollBars.None;
                                }
                                dgvOutlookFolder.DataSource = dtFullPath;
                            }
                            else
                            {
                                dgvOutlookFolder.DataSource = null;
                            }
                        }
                        else
                        {
                            if (rgdata != null && rgdata.dtPaths.Rows.Count >= 0)
                            {
                                // With no list yet, merge mode adopts the caller's table just as
                                // replace mode does.
                                dtFullPath = null;
                                dtFullPath = rgdata.dtPaths;
                                dtFullPath.AcceptChanges();
                                if (dtFullPath.Rows.Count > 3)
                                {
                                    dgvOutlookFolder.ScrollBars = ScrollBars.Vertical;
                                }
                                else
                                {
                                    dgvOutlookFolder.ScrollBars = ScrollBars.None;
                                }
                                dgvOutlookFolder.DataSource = dtFullPath;
                            }
                            else
                            {
                                dgvOutlookFolder.DataSource = null;

                            }
                        }
                    }
                    else
                    {
                        if (dtFullPath != null)
                        {
                            dtFullPath.Rows.Clear();
                            dtFullPath.AcceptChanges();
                            dgvOutlookFolder.DataSource = null;
                            Duplicate_Appointment_Remover.Properties.Settings.Default.PathsOfFolder = "";
                        }
                        else
                        {
                            dgvOutlookFolder.DataSource = null;
                            Duplicate_Appointment_Remover.Properties.Settings.Default.PathsOfFolder = "";
                        }
                    }
                }





            }
            catch (Exception ex)
            {

            }

        }

        #endregion

        #region Change Properties

        /// <summary>
        /// Typing only enables Apply. The text reaches Settings when Apply runs.
        /// </summary>
        private void txtMaxDuplicates_TextChanged(object sender, EventArgs e)
        {
            cvTac.btnApplyChanges.Enabled = true;
        }


        private void txtAdvanceSeconds_TextChanged(object sender, EventArgs e)
        {
            cvTac.btnApplyChanges.Enabled = true;
        }

        #endregion

        #region KeyPress Events

        /// <summary>
        /// Only digits pass. Backspace is allowed again after the digit test so
        /// corrections still work. Keys such as Delete and the arrows raise no KeyPress and are
        /// unaffected.
        /// </summary>
        private void txtMaxDuplicates_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
            if (e.KeyChar == (char)Keys.Back) e.Handled = false;
        }


        /// <summary>
        /// Uses the same digit-and-Backspace filter as the maximum field, so typed tolerances are
        /// whole seconds.
        /// </summary>
        private void txtAdvanceSeconds_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar)) e.Handled = true;
            if (e.KeyChar == (char)Keys.Back) e.Handled = false;
        }


        #endregion

        #region Remove Duplicate Process
        /// <summary>
        /// Runs one removal pass over every folder in dtFullPath. The page's buttons and option
        /// groups are disabled first and re-enabled on each exit: the no-criteria return, the
        /// move-into-scanned-folder return, normal completion and the catch. The helper receives
        /// this form, whose progress bar and folder label are public.
        /// </summary>
        public void Remove_Duplicate_Process()
        {
            try
            {
                cvTac.btnApplyChanges.Enabled = false;
                cvTac.btnCancel.Enabled = false;
                cvTac.btnOk.Enabled = false;

                btnRemoveNow.Enabled = false;
                gbDataToCompare.Enabled = false;
                gbHandlingDuplicates.Enabled = false;
                gbWhereToScan.Enabled = false;

                btnRemoveNow.Text = "Working...";
                int lvMaxDuplicates = 0;
                int lvAdvanceSeconds = 0;

                // One helper object serves the whole run. It writes the log, reports whether
                // comparison fields were chosen, counts and scans folders, and holds the counter
                // read for the final message.
                SaveEmailsAttachments objDuplicateRemover = new SaveEmailsAttachments(application, this);
                objDuplicateRemover.LogMessage("Start Time");

                Boolean MatchingCriteriaChosen = false;


                MatchingCriteriaChosen = objDuplicateRemover.ValidateAndFillTheDataTableColumns();

                // With no comparison field chosen, the run stops before any folder is counted or
                // touched.
                if (MatchingCriteriaChosen == false)
                {
                    MessageBox.Show("You must specify at least one field of data to compare.", "Configuration Error");
                    cvTac.btnApplyChanges.Enabled = true;
                    cvTac.btnCancel.Enabled = true;
                    cvTac.btnOk.Enabled = true;

                    btnRemoveNow.Enabled = true;
                    gbDataToCompare.Enabled = true;
                    gbHandlingDuplicates.Enabled = true;
                    gbWhereToScan.Enabled = true;

                    btnRemoveNow.Text = "Remove Now";
                    return;
                }

                // The limits are read from Settings, not from the text boxes, so numbers typed but
                // not yet applied are not used in this run. Text beyond the Int32 range throws
                // OverflowException, which lands in the outer catch. That catch restores the
                // controls and shows the error.
                if (Duplicate_Appointment_Remover.Properties.Settings.Default.txtMaxDuplicates.ToString() != "")
                {
                    lvMaxDuplicates =
                        Convert.ToInt32(
                            Duplicate_Appointment_Remover.Properties.Settings.Default.txtMaxDuplicates.ToString());
                }

                if (Duplicate_Appointment_Remover.Properties.Settings.Default.txtAdvanceSeconds.ToString() != "")
                {
                    lvAdvanceSeconds =
                        Convert.ToInt32(
                            Duplicate_Appointment_Remover.Properties.Settings.Default.txtAdvanceSeconds.ToString());
                }

                // When moving, the destination must not also be one of the scanned folders. Paths
                // are compared after trimming, case-sensitively, and the first match aborts the
                // run with a message that names that row's display text.
                if (Duplicate_Appointment_Remover.Properties.Settings.Default.rbtnMoveDuplicates == true)
                {
                    // An empty destination path skips this check entirely.
                    string moveDuplicatesFolderPath = objDuplicateRemover.initializeDuplicateFolder();
                    if (moveDuplicatesFolderPath != "" && dtFullPath != null)
                    {
                        foreach (DataRow lvRow in dtFullPath.Rows)
                        {
                            string lvFullpath = lvRow["FullPath"].ToString() ?? "";

                            if (lvFullpath.Trim() == moveDuplicatesFolderPath.Trim())
                            {
                                MessageBox.Show(
                                    "Cannot remove duplicate from '" + lvRow["OutlookFolders"].ToString() +
                                    "'.Change the move duplicate folder to continue", "Configuration Error");
                                cvTac.btnApplyChanges.Enabled = true;
                                cvTac.btnCancel.Enabled = true;
                                cvTac.btnOk.Enabled = true;

                                btnRemoveNow.Enabled = true;
                                gbDataToCompare.Enabled = true;
                                gbHandlingDuplicates.Enabled = true;
                                gbWhereToScan.Enabled = true;

                                btnRemoveNow.Text = "Remove Now";
                                return;
                            }
                        }
                    }
                }


                // Works in two passes. The first sums CountFolders over every path to size the
                // progress bar, and the second scans each folder. For example, counts of 120 and
                // 30 give a maximum of 150.
                if (dtFullPath != null && dtFullPath.Rows.Count >= 0)
                {
                    int totalItemcount = 0;
                    foreach (DataRow lvRow in dtFullPath.Rows)
                    {
                        string lvFullpath = lvRow["FullPath"].ToString() ?? "";
                        objDuplicateRemover.LogMessage("Full Path " + lvFullpath);
                        totalItemcount += objDuplicateRemover.CountFolders(lvFullpath);
                    }

                    objDuplicateRemover.LogMessage(totalItemcount + "");

                    // Maximum is set before Minimum, and a total of 0 leaves both at 0.
                    pbRemoveDuplicates.Maximum = totalItemcount;
                    pbRemoveDuplicates.Minimum = 0;


                    // A zero total skips scanning and reports the selection as empty, even when
                    // several folders are listed.
                    if (totalItemcount > 0)
                    {
                        lblFolderProgress.Text = "Please Wait...";

                        foreach (DataRow lvRow in dtFullPath.Rows)
                        {
                            string lvFullpath = lvRow["FullPath"].ToString() ?? "";
                            // An exception from one folder is caught here, so the remaining
                            // folders are still scanned.
                            try
                            {
                                // Every call gets the same limits and the run-wide total, not that
                                // folder's own count.
                                objDuplicateRemover.getAlltheAppointmentinDataTable(lvMaxDuplicates,
                                    lvAdvanceSeconds, lvFullpath, totalItemcount);
                            }
                            catch (Exception ex)
                            {
                            }
                        }

                        lblFolderProgress.Text = "";
                        pbRemoveDuplicates.Value = 0;

                        // The reported number is one less than the helper's counter, floored at
                        // zero. A counter of 5 reports 4, and a counter of 1 or 0 reports 0.
                        string message = (objDuplicateRemover.lvEliminateAppointmentCount > 1
                            ? (objDuplicateRemover.lvEliminateAppointmentCount - 1)
                            : 0) + " Duplicate appointment has been removed from " + totalItemcount + " appointments.";

                        MessageBox.Show(message ?? "", "Turbo Add-ins");
                    }
                    else
                    {
                        MessageBox.Show("The folder selected is empty.", "Duplicate Appointment Remover");
                    }

                    // These resets run after both the scanned case and the empty case.
                    lblFolderProgress.Text = "";
                    pbRemoveDuplicates.Value = 0;
                }
                else
                {
                    MessageBox.Show("Please select a folder and then try again.", "Duplicate Appointment Remover");
                }

                objDuplicateRemover.LogMessage("End Time");
                btnRemoveNow.Text = "Remove Now";
                cvTac.btnApplyChanges.Enabled = true;
                cvTac.btnCancel.Enabled = true;
                cvTac.btnOk.Enabled = true;

                btnRemoveNow.Enabled = true;
                gbDataToCompare.Enabled = true;
                gbHandlingDuplicates.Enabled = true;
                gbWhereToScan.Enabled = true;
            }
            catch (Exception ex)
            {
                cvTac.btnApplyChanges.Enabled = true;
                cvTac.btnCancel.Enabled = true;
                cvTac.btnOk.Enabled = true;

                btnRemoveNow.Enabled = true;
                gbDataToCompare.Enabled = true;
                gbHandlingDuplicates.Enabled = true;
                gbWhereToScan.Enabled = true;

                btnRemoveNow.Text = "Remove Now";
                MessageBox.Show(ex.Message, "Duplicate Appointment Remover");
            }
            // Repeats the caption reset after both the normal path and the catch.
            btnRemoveNow.Text = "Remove Now";
        }

        #endregion

        #region ToolTip



        /// <summary>
        /// Creates the page's ToolTip and assigns one hover text per control. The move-destination
        /// text box and its button share the same text.
        /// </summary>
        public void GenerateToolTip()
        {
            ttDuplicates_Appointment = new ToolTip();

            string Element = "Click this button to select one Outlook folder to scan for duplicates.";
            ttDuplicates_Appointment.SetToolTip(btnChooseFolder, Element);

            Element = "Click this button to select multiple Outlook folder to scan for duplicates.";
            ttDuplicates_Appointment.SetToolTip(btnChooseMultiFolder, Element);

            Element = "Choose this option to delete found duplicates.";
            ttDuplicates_Appointment.SetToolTip(rbtnDeleteDuplicates, Element);

            Element = "Choose this option to move duplicates to another destination instead of deleting them.";
            ttDuplicates_Appointment.SetToolTip(rbtnMoveDuplicates, Element);

            Element = "Click this button to select an Outlook folder to move duplicates to.";
            ttDuplicates_Appointment.SetToolTip(txtMoveDuplicates, Element);
            ttDuplicates_Appointment.SetToolTip(btnHDChooseFolder, Element);

            Element = "This is where you can see progress eliminating duplicates moving along.";
            ttDuplicates_Appointment.SetToolTip(pbRemoveDuplicates, Element);

            Element = "Click this button to begin removing duplicates.";
            ttDuplicates_Appointment.SetToolTip(btnRemoveNow, Element);

            Element = "Displays the Outlook folders you have selected to scan for duplicates.";
            ttDuplicates_Appointment.SetToolTip(dgvOutlookFolder, Element);

            Element = "Use this area to set the maximum number of duplicates will be removed" + Environment.NewLine +
                      "during each removal process.if you believe you have thousands of duplicates" +
                      Environment.NewLine + "to remove, set this number to 1,000 or less.";
            ttDuplicates_Appointment.SetToolTip(txtMaxDuplicates, Element);

            Element =
                "Choose a number of seconds where items will be considered to be the same. For example," +
                Environment.NewLine +
                "if two emails arrive three seconds aparts they will be considered as two different items " +
                Environment.NewLine + "unless the number of ";
            ttDuplicates_Appointment.SetToolTip(txtAdvanceSeconds, Element);
        }
        #endregion

        #region Change Properties
        /// <summary>
        /// The radio and check box handlers write the new state into Settings.Default as soon as it
        /// changes and enable Apply. OK saves that state, and Cancel overwrites it from the
        /// snapshot. Checking the move option also runs this handler for the delete option being
        /// unchecked, which writes false.
        /// </summary>
        private void rbtnDeleteDuplicates_CheckedChanged(object sender, EventArgs e)
        {
            cvTac.btnApplyChanges.Enabled = true;
            if (rbtnDeleteDuplicates.Checked == true)
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.rbtnDeleteDuplicates = true;
            }
            else
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.rbtnDeleteDuplicates = false;
            }
        }

        private void rbtnMoveDuplicates_CheckedChanged(object sender, EventArgs e)
        {
            cvTac.btnApplyChanges.Enabled = true;
            if (rbtnMoveDuplicates.Checked == true)
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.rbtnMoveDuplicates = true;
            }
            else
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.rbtnMoveDuplicates = false;
            }
        }

        /// <summary>
        /// The same write-through pattern applies to every comparison check box below.
        /// </summary>
        private void cbSubject_CheckedChanged(object sender, EventArgs e)
        {
            cvTac.btnApplyChanges.Enabled = true;
            if (cbSubject.Checked == true)
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbSubject = true;
            }
            else
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbSubject = false;
            }
        }

        private void cbLocation_CheckedChanged(object sender, EventArgs e)
        {
            cvTac.btnApplyChanges.Enabled = true;
            if (cbLocation.Checked == true)
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbLocation = true;
            }
            else
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbLocation = false;
            }
        }

        private void cbStart_CheckedChanged(object sender, EventArgs e)
        {
            cvTac.btnApplyChanges.Enabled = true;
            if (cbStart.Checked == true)
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbStart = true;
            }
            else
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbStart = false;
            }
        }

        private void cbEnd_CheckedChanged(object sender, EventArgs e)
        {
            cvTac.btnApplyChanges.Enabled = true;
            if (cbEnd.Checked == true)
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbEnd = true;
            }
            else
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbEnd = false;
            }
        }

        private void cbBody_CheckedChanged(object sender, EventArgs e)
        {
            cvTac.btnApplyChanges.Enabled = true;
            if (cbBody.Checked == true)
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbBody = true;
            }
            else
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbBody = false;
            }
        }

        private void cbCategories_CheckedChanged(object sender, EventArgs e)
        {
            cvTac.btnApplyChanges.Enabled = true;
            if (cbCategories.Checked == true)
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbCategories = true;
            }
            else
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbCategories = false;
            }
        }

        private void cbRecurrences_CheckedChanged(object sender, EventArgs e)
        {
            cvTac.btnApplyChanges.Enabled = true;
            if (cbRecurrences.Checked == true)
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbRecurrences = true;
            }
            else
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbRecurrences = false;
            }
        }



        
        private void cbRequiredAttendees_CheckedChanged(object sender, EventArgs e)
        {
            cvTac.btnApplyChanges.Enabled = true;
            if (cbRequiredAttendees.Checked == true)
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbRequiredAttendees = true;
            }
            else
            {
                Duplicate_Appointment_Remover.Properties.Settings.Default.cbRequiredAttendees = false;
            }
        }
        #endregion

        #region Additional Methods


        /// <summary>
        /// Resolves a folder path of the form \\Store\Folder\Sub to an Outlook Folder by walking
        /// names down from the session's top-level folders. For \\Mailbox\Calendar\Turbo Add-ins
        /// Duplicates, the leading backslashes are removed and the split gives Mailbox, Calendar
        /// and Turbo Add-ins Duplicates. Mailbox is looked up in Session.Folders, then each later
        /// name in the previous folder's Folders. Any exception, or a null at any step, yields
        /// null.
        /// </summary>
        private Microsoft.Office.Interop.Outlook.Folder GetFolder(string folderPath)
        {
            string[] folderNames;
            Microsoft.Office.Interop.Outlook.Folder folder;
            Microsoft.Office.Interop.Outlook.Folders childFolders;
            string backSlash = @"\";

            try
            {
                // Remove the leading backslashes of the path.
                if (folderPath.StartsWith(@"\\"))
                {
                    folderPath = folderPath.Remove(0, 2);
                }

                // obtain the first node in the path (which should be a child of the root store folder)
                folderNames = folderPath.Split(backSlash.ToCharArray());
                // Only the first segment is looked up at session level, and an empty path leaves a
                // single empty name here.
                folder =
                    application.Session.Folders[folderNames[0]] as Microsoft.Office.Interop.Outlook.Folder;
                if (folder != null)
                {
                    // iterate through the folders collection of the Outlook folder returned from the above step. 
                    // find the child folder that has the name that matches the next node in the path.  
                    // When we hit the last node in the path specified we just return that outlook folder
                    for (int i = 1; i <= folderNames.GetUpperBound(0); i++)
                    {
                        childFolders = folder.Folders;
                        // A name that does not resolve to a Folder gives null and ends the walk at
                        // once.
                        folder = childFolders[folderNames[i]] as Microsoft.Office.Interop.Outlook.Folder;
                        if (folder == null)
                        {
                            return null;
                        }
                    }
                }
                // return the resulting Outlook folder
                return folder;
            }
            catch
            {
                return null;
            }

        }
        #endregion
    }
}
