/*
 * Finds Outlook folders by path, creates folders, and removes duplicate appointments from a chosen
 * folder. Folder searches take one of two routes. The walker methods go depth-first from the
 * default store's root and compare each FolderPath with pathOfFolder after trimming and
 * lowercasing. GetFolder and getFolder split a backslash path instead and index each level's
 * Folders by name. Duplicate removal needs a set order of calls:
 * ValidateAndFillTheDataTableColumns builds dtAppointment's columns from the ticked settings,
 * initializeDuplicateFolder picks the move target when moving, and getAlltheAppointmentinDataTable
 * then runs once per folder. LogMessage appends a timestamped entry for each comparison and filter
 * along the way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using System.IO;
using System.Text.RegularExpressions;
using Application = Microsoft.Office.Interop.Outlook.Application;
using Exception = System.Exception;

namespace Duplicate_Appointment_Remover
{
    /// <summary>
    /// The progress label and bar on dupAppointment are used only by getAlltheAppointmentinDataTable.
    /// dtAppointment is kept between calls, so its columns must be rebuilt whenever the ticked
    /// fields change.
    /// </summary>
    public class SaveEmailsAttachments
    {
        /// <summary>
        /// The Outlook application that every lookup, search and namespace call in this class goes
        /// through; each constructor sets it.
        /// </summary>
        private Application application;
        /// <summary>
        /// Full Outlook folder path that the walker methods compare against, after trimming and
        /// lowercasing both sides. Only the constructors that take Path set it, so the walkers need
        /// one of those.
        /// </summary>
        private string pathOfFolder;
        /// <summary>
        /// Form whose lblFolderProgress label and pbRemoveDuplicates bar are written while
        /// duplicates are removed. Only the constructor that takes DuplicatesAppointment sets it.
        /// </summary>
        private DuplicatesAppointment dupAppointment;
        /// <summary>
        /// Name given to the folder that CreatingCustomFolder(Folder) adds; a null name becomes an
        /// empty string there.
        /// </summary>
        private string txtNameOfFolder;
        /// <summary>
        /// Move target for duplicates, set by initializeDuplicateFolder and read only when the
        /// delete option is not chosen.
        /// </summary>
        MAPIFolder lvMAPIduplicateFolder = null;
        /// <summary>
        /// Holds one row per appointment of the folder being scanned: the EntryID plus one column
        /// for each ticked field. Rows are cleared at the start of each folder, while the columns
        /// stay until ValidateAndFillTheDataTableColumns rebuilds them.
        /// </summary>
        DataTable dtAppointment = new DataTable();
        /// <summary>
        /// Set by nEnumerateFolders when it reaches the wanted folder. createNewFolder() reads it
        /// after each store, then clears it so the next call starts false.
        /// </summary>
        bool cvStopTheRecur = false;
        /// <summary>
        /// Not reset anywhere in this class, so on one instance the lvMaxDuplicates limit counts
        /// removals across every folder processed so far, not per folder.
        /// </summary>
        public int lvEliminateAppointmentCount = 1;
        List<string> paths = new List<string>();

        /// <summary>
        /// Sets both the folder path and the new folder's name, which is what the createNewFolder
        /// overloads need to end in CreatingCustomFolder(Folder).
        /// </summary>
        public SaveEmailsAttachments(Application app,string Path,string txtName)
        {
            application = app;
            pathOfFolder = Path;
            txtNameOfFolder = txtName;
        }
        /// <summary>
        /// Sets only the application, which is enough for CountFolders, ParentFolders,
        /// getFullPathViaEnumerateFolders, CreatingCustomFolder(Folder, string) and ResolveName.
        /// </summary>
        public SaveEmailsAttachments(Application app)
        {
            application = app;
        }
        /// <summary>
        /// Sets the path the walkers compare against, as used by InitializeAttachmentDownloads,
        /// gettingAttachmentCount and InitializeUndoProcess.
        /// </summary>
        public SaveEmailsAttachments(Application app,string Path)
        {
            application = app;
            pathOfFolder = Path;
        }
        /// <summary>
        /// The only constructor that sets dupAppointment, so it is the one
        /// getAlltheAppointmentinDataTable needs.
        /// </summary>
        public SaveEmailsAttachments(Application app,DuplicatesAppointment Dup)
        {
            application = app;
            dupAppointment = Dup;
        }

        /// <summary>
        /// Starts a walk of the default store only. Any error, including a missing default store,
        /// ends the walk silently.
        /// </summary>
        public void InitializeAttachmentDownloads()
        {
            try
            {
                Folder parentFolder = application.Session.DefaultStore.GetRootFolder() as Folder;
                // Iterate all the sub folders
                this.dEnumerateFolders(parentFolder);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Depth-first walk of every folder below folder, handing the one whose path equals
        /// pathOfFolder to DownloadAttachments. The break leaves only the loop of the level where
        /// the match was found; levels above carry on with their next siblings. An error inside a
        /// child call is caught in that call, so its parent goes on with the next sibling.
        /// </summary>
        private void dEnumerateFolders(Folder folder)
        {
            try
            {
                Folders subFolders = folder.Folders;
                if (subFolders.Count > 0)
                {
                    foreach (Folder subFolder in subFolders)
                    {
                        if (pathOfFolder.Trim().ToLower() == subFolder.FolderPath.Trim().ToLower())
                        {
                            // Lowercases the path and drops its leading two characters, so
                            // "\\Store\Projects" becomes "store\projects".
                            String getPath = subFolder.FolderPath.Trim().ToLower().Substring(2);
                            DownloadAttachments(subFolder, getPath);
                            break;
                        }
                        else
                        {
                            // recursive call to fetch all the sub folders
                            dEnumerateFolders(subFolder);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        private void DownloadAttachments(Folder getFolder, string pathToSave)
        {
        }
        /// <summary>
        /// Method to check wheather the file exists in the folder, Sub Folders not included.
        /// </summary>
        /// <param name="rootpath"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        private bool FileExists(string rootpath, string filename)
        {

            if (File.Exists(Path.Combine(rootpath, filename)))
                return true;

            // GetDirectories lists every descendant folder, however deep, and throws when rootpath
            // does not exist; that exception is not caught here.
            string[] subFolders = Directory.GetDirectories(rootpath, "*", SearchOption.AllDirectories);
            foreach (string subFolder in subFolders)
            {
                if (File.Exists(Path.Combine(rootpath, filename)))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Method to rename the duplicate files
        /// </summary>
        /// <param name="fullPath"></param>
        /// <returns></returns>
        private String RenamingFileAutomaticality(string fullPath)
        {

            int count = 1;

            string fileNameOnly = Path.GetFileNameWithoutExtension(fullPath);
            string extension = Path.GetExtension(fullPath);
            string path = Path.GetDirectoryName(fullPath);
            string newFullPath = fullPath;

            while (File.Exists(newFullPath))
            {
                string tempFileName = string.Format("{0}-{1}", fileNameOnly, count++);
                newFullPath = Path.Combine(path, tempFileName + extension);
            }
            return newFullPath;

        }
        /// <summary>
        /// Same walk as InitializeAttachmentDownloads, ending in ProcessAttachments instead; any
        /// error ends it silently.
        /// </summary>
        public void gettingAttachmentCount()
        {
            try
            {
                Folder parentFolder = application.Session.DefaultStore.GetRootFolder() as Folder;
                // Iterate all the sub folders
                this.gettingEnumerateFolders(parentFolder);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Same depth-first match on pathOfFolder as dEnumerateFolders, including the per-level
        /// break, the per-call catch and the two-character trim of the path passed on.
        /// </summary>
        private void gettingEnumerateFolders(Folder folder)
        {
            try
            {
                Folders subFolders = folder.Folders;
                if (subFolders.Count > 0)
                {
                    foreach (Folder subFolder in subFolders)
                    {
                        if (pathOfFolder.Trim().ToLower() == subFolder.FolderPath.Trim().ToLower())
                        {
                            String getPath = subFolder.FolderPath.Trim().ToLower().Substring(2);
                            ProcessAttachments(subFolder, getPath);
                            break;
                        }
                        else
                        {
                            // recursive call to fetch all the sub folders
                            gettingEnumerateFolders(subFolder);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        private void ProcessAttachments(Folder getFolder, string pathToSave)
        {
        }
        /// <summary>
        /// Creates rootFolder\fullPath and any missing parents when the folder is absent; a null on
        /// either side counts as an empty string. If fullPath is rooted, Path.Combine discards
        /// rootFolder, so the folder is created at fullPath itself.
        /// </summary>
        private void mimicFolder(string rootFolder, string fullPath)
        {
            string newFolder = System.IO.Path.Combine(rootFolder ?? "", fullPath ?? "");

            // Determine whether the directory exists.
            if (Directory.Exists(newFolder))
            {

            }
            else
            {
                // Create the directory it does not exist.
                Directory.CreateDirectory(newFolder);
            }
        }
        /// <summary>
        /// Returns the number of items, not subfolders, in the folder at path, or 0 when the path
        /// does not resolve.
        /// </summary>
        public int CountFolders(string path)
        {
            Folder folder = getFolder(path);
            if (folder != null)
                return folder.Items.Count;
            return 0;
        }
        /// <summary>
        /// Walks a path such as "\\Store\Inbox\Projects": the leading two backslashes are dropped,
        /// and the split gives Store, Inbox and Projects. Store is looked up in Session.Folders and
        /// each later name in the previous folder's Folders. A name that is not found, whether it
        /// yields null or throws, makes the result null. A trailing backslash adds an empty last
        /// name, which also ends in null.
        /// </summary>
        private Folder getFolder(string folderPath)
        {
            Folder folder;
            string backSlash = @"\";
            try
            {
                //remove \\ from the path if it is there
                if (folderPath.StartsWith(@"\\"))
                {
                    folderPath = folderPath.Remove(0, 2);
                }

                String[] folders = folderPath.Split(backSlash.ToCharArray());
                folder = application.Session.Folders[folders[0]] as Folder;
                //Top level folder
                if (folder != null)
                {

                    //Iterate to subsequent child folders
                    for (int i = 1; i <= folders.GetUpperBound(0); i++)
                    {
                        Folders subFolders = folder.Folders;
                        folder = subFolders[folders[i]] as Folder;

                        if (folder == null)
                        {
                            return null;
                        }
                    }
                }
                return folder;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Logs on through a second Application's MAPI namespace and walks each top-level folder,
        /// one per store, whether or not it is the Inbox's parent. Once a store has held the match,
        /// the loop stops. Errors are swallowed, and the finally block only drops the two
        /// references.
        /// </summary>
        public void createNewFolder()
        {
            Microsoft.Office.Interop.Outlook.Application outlookObj = null;
            Microsoft.Office.Interop.Outlook._NameSpace nameSpaceObj = null;

            try
            {
                outlookObj = new Microsoft.Office.Interop.Outlook.Application();
                nameSpaceObj = outlookObj.GetNamespace("MAPI");
                // Logon with no profile, no dialog and no new session, so the namespace attaches
                // to an existing session.
                nameSpaceObj.Logon(null, null, false, false); //otherwise it fails if outlook is not "already"

                //outlook start
                Folder currentUserInbox = application.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox) as Folder;
                // The Inbox's parent is the top folder of the default store.
                Folder parentOfFolder = currentUserInbox.Parent as Folder;
                
                // Iterate all the sub folders

                foreach (MAPIFolder folderPath in nameSpaceObj.Folders)
                {
                    if (parentOfFolder.Name == folderPath.Name)
                    {
                        this.nEnumerateFolders(folderPath as Folder);
                    }
                        else
                    {
                        this.nEnumerateFolders(folderPath as Folder);
                    }
                    if (cvStopTheRecur == true)
                    {
                        cvStopTheRecur = false;
                        break;
                    }
                }
            }
            catch (Exception) { }
            finally
            {
                nameSpaceObj = null;
                outlookObj = null;
            }  
        }
        /// <summary>
        /// Walks the default store from its root. Errors propagate to the caller, and a match
        /// leaves cvStopTheRecur set until createNewFolder() clears it.
        /// </summary>
        public void createNewFolder(string pathofFolder)
        {
            Folder parentFolder = application.Session.DefaultStore.GetRootFolder() as Folder;
            // Iterate all the sub folders
            this.nEnumerateFolders(parentFolder);
        }
        /// <summary>
        /// Depth-first search for pathOfFolder that adds txtNameOfFolder below the match. It has no
        /// catch, so a folder error stops the whole walk and reaches the caller.
        /// </summary>
        private void nEnumerateFolders(Folder folder)
        {
            Folders subFolders = folder.Folders;
            if (subFolders.Count > 0)
            {
                foreach (Folder subFolder in subFolders)
                {
                    // One log entry per folder visited, showing the wanted path and the candidate
                    // side by side.
                    LogMessage(pathOfFolder.Trim().ToLower() + " ><>< " + subFolder.FolderPath.Trim().ToLower());
                    if (pathOfFolder.Trim().ToLower() == subFolder.FolderPath.Trim().ToLower())
                    {
                        //Create New Folder According to your attitude
                        CreatingCustomFolder(subFolder);
                        cvStopTheRecur = true;
                        break;
                    }
                    else
                    {
                        // recursive call to fetch all the sub folders
                        nEnumerateFolders(subFolder);
                    }
                }
            }
        }
        /// <summary>
        /// Depth-first search below folder for the first folder named FolderName, ignoring case and
        /// outer spaces. Returns its lowercased path, or an empty string when there is none.
        /// </summary>
        public string getFullPathViaEnumerateFolders(Folder folder, string FolderName)
        {
            Folders subFolders = folder.Folders;
            String path = "";
            if (subFolders.Count > 0)
            {
                foreach (Folder subFolder in subFolders)
                {
                    if (FolderName.Trim().ToLower() == subFolder.Name.Trim().ToLower())
                    {
                        // On a match, the lowercased full path is returned rather than the name
                        // that was searched for.
                        path = subFolder.FolderPath.Trim().ToLower() ?? "";
                        break;
                    }
                    else
                    {
                        // recursive call to search the sub folders
                        path = getFullPathViaEnumerateFolders(subFolder, FolderName);
                        // An empty string means the child search found nothing, so the loop goes
                        // on to the next sibling. For a search for "archive" where Inbox holds an
                        // Archive folder and comes before a top-level Archive, the Inbox child is
                        // returned.
                        if (path != "")
                        {
                            break;
                        }
                    }
                }
            }
            return path;
        }
        /// <summary>
        /// Adds the subfolder; Type.Missing leaves the folder type to Outlook, so it follows the
        /// parent's type. A failure such as a name that already exists shows the stack trace and
        /// inner exception in a message box.
        /// </summary>
        private void CreatingCustomFolder(Folder getFolder)
        {
            try
            {
                getFolder.Folders.Add(txtNameOfFolder ?? "", Type.Missing);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.StackTrace + "Sorucr " + ex.InnerException);
            }

        }
        /// <summary>
        /// Same add with an explicit name, but errors are ignored, so the caller cannot tell
        /// whether the folder was created.
        /// </summary>
        public void CreatingCustomFolder(Folder getFolder,string nameOfFolder)
        {
            try
            {
                getFolder.Folders.Add(nameOfFolder ?? "", Type.Missing);
            }
            catch (Exception)
            { 

            }

        }
        /// <summary>
        /// Returns "parent§name", for example "Inbox§Projects" for "\\Store\Inbox\Projects", or an
        /// empty string when the path does not resolve.
        /// </summary>
        public string ParentFolders(string path)
        {
            Folder folder = getFolder(path);
            if (folder != null)
            {
                // A store's top folder has the namespace as its parent, not a folder, so the cast
                // gives null and the result starts with "§".
                MAPIFolder parent = folder.Parent as MAPIFolder;
                string name="";
                if (parent!=null)
                {
                    name = parent.Name;
                }
                return name + "§" + folder.Name;
            }
            return "";
        }

        /// <summary>
        /// Same walk as InitializeAttachmentDownloads, ending in undoAttachments; any error ends it
        /// silently.
        /// </summary>
        public void InitializeUndoProcess()
        {
            try
            {
                // get The Root folder which contains all the sub folders.
                Folder parentFolder = application.Session.DefaultStore.GetRootFolder() as Folder;
                // Iterate all the sub folders
                this.uEnumerateFolders(parentFolder);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Same depth-first match on pathOfFolder as dEnumerateFolders, passing the matched folder
        /// and its trimmed lowercase path to undoAttachments.
        /// </summary>
        private void uEnumerateFolders(Folder folder)
        {
            try
            {
                Folders subFolders = folder.Folders;
                if (subFolders.Count > 0)
                {
                    foreach (Folder subFolder in subFolders)
                    {
                        if (pathOfFolder.Trim().ToLower() == subFolder.FolderPath.Trim().ToLower())
                        {
                            String getPath = subFolder.FolderPath.Trim().ToLower().Substring(2);
                            undoAttachments(subFolder, getPath);
                            break;
                        }
                        else
                        {
                            // recursive call to fetch all the sub folders
                            uEnumerateFolders(subFolder);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        private void undoAttachments(Folder getFolder, string pathToSave)
        {
        }
        private List<String> getHtmlString(String mailBody, String htmlTag) 
        {
            string pattern = @"(<\b"+htmlTag+"\\b[^>]*>[\0-\uFFFF]+?</"+htmlTag+">)";
            RegexOptions options = RegexOptions.Multiline;
            Regex regex = new Regex(pattern, options);
            String htmlString = mailBody;
            List<String> htmlFiles = new List<string>();
            foreach (Match match in regex.Matches(htmlString))
            {
                if (match.Success)
                {
                    if (match.Value.Contains("name='turboAttachmenthref'"))
                    {
                        String TheString = StripHTML(match.Value,"<.*?>").Replace("file:///", string.Empty);
                        htmlFiles.Add(TheString ?? "");
                    }
                }
            }
            return htmlFiles;
        }
        /// <summary>
        /// Removes every element of the tag from mailBody and returns the rest.
        /// </summary>
        private String removeHtmlString(String mailBody, String htmlTag, int i) 
        {
            string pattern = @"(<\b" + htmlTag + "\\b[^>]*>[\0-\uFFFF]+?</" + htmlTag + ">)";
            RegexOptions options = RegexOptions.Multiline;
            Regex regex = new Regex(pattern, options);
            String htmlString = mailBody;
            foreach (Match match in regex.Matches(htmlString))
            {
                if (match.Success)
                {
                        String TheString = match.Value;
                        // Replace drops every copy of the matched text, so identical elements go
                        // together on the first match.
                        mailBody = mailBody.Replace(TheString , "");
                }
            } 
            return mailBody;
        }
        private static string StripHTML(string inputString, string HTML_TAG_PATTERN)
        {
            // Removes whatever the pattern matches; with "<.*?>" this is each tag, while the text
            // between tags is kept.
            return Regex.Replace(inputString, HTML_TAG_PATTERN, string.Empty);
        }
        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted DataTable.Select literal:
        /// O'Brien becomes O''Brien. DBNull and null convert to an empty string.
        /// </summary>
        private static string EscapeFilterValue(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
        /// <summary>
        /// Each call opens the log file, appends the timestamp line, the contents and a dashed
        /// separator, then closes it. Any IO error is ignored, so logging never interrupts the
        /// caller.
        /// </summary>
        public void LogMessage(String contents)
        {
            StreamWriter sw = null;
            try
            {
                sw = System.IO.File.AppendText("D:\\ProcessLog.log");
                sw.Write(DateTime.Now.ToString() + ":" + Environment.NewLine);
                sw.Write(contents);
                sw.Write(Environment.NewLine);
                sw.Write("------------------------------------------------------------");
                sw.Write(Environment.NewLine);
                sw.Flush();
                sw.Close();
            }
            catch (Exception)
            {
                //Empty catch.
            }
            finally
            {
                // Closing a second time after the close in the try block has no further effect,
                // and this also closes the writer when a write failed.
                if(sw!=null)
                sw.Close();
                sw = null;
            }
        }

        /// <summary>
        /// Loads every appointment in the folder at fullPath into dtAppointment, then groups the
        /// rows by the ticked fields and removes every row of a group but the last. Before this,
        /// ValidateAndFillTheDataTableColumns must have built the columns, and the constructor that
        /// takes DuplicatesAppointment must have been used, or the label and progress bar writes
        /// fail. For a move, initializeDuplicateFolder must have run first. The outer catch
        /// ends the run for this folder and shows the folder and the error. mailCount is not read.
        /// </summary>
        public void getAlltheAppointmentinDataTable(int lvMaxDuplicates, int lvAdvanceSeconds, string fullPath,int mailCount)
        {
            try
            {
                // Only rows are cleared; the columns stay as ValidateAndFillTheDataTableColumns
                // built them.
                dtAppointment.Rows.Clear();
                MAPIFolder folder = null;
                string sFolder = "";
                string folderPath = fullPath ?? "";
                // An unknown path leaves getSelectedFolder null, so the label write below throws,
                // and the outer catch reports the path.
                Folder getSelectedFolder = this.GetFolder(folderPath);
                if (getSelectedFolder != null)
                {
                    sFolder = getSelectedFolder.EntryID;
                    //Open the folder
                    folder = application.Session.GetFolderFromID(sFolder, System.Reflection.Missing.Value);
                }

                int progressValue = 0;    
                dupAppointment.lblFolderProgress.Text = "Please wait collecting information from Folder : " + Environment.NewLine + getSelectedFolder.FolderPath;
                dupAppointment.Refresh();
              
                // The default store's Deleted Items folder decides whether a removal deletes in
                // place or goes through the mark-and-purge steps.
                Folder deletedFolder = application.Session.GetDefaultFolder(OlDefaultFolders.olFolderDeletedItems) as Folder;
                // Items that are not AppointmentItem are skipped and get no row.
                foreach (object obj in folder.Items)
                {
                    if (obj is AppointmentItem)
                    {
                        AppointmentItem item = obj as AppointmentItem;
                        if (item != null)
                        {
                            DataRow dr = dtAppointment.NewRow();
                            String Subject = "";
                            String Location = "";
                            String Start = "";
                            String End = "";
                            String Body = "";
                            String Categories = "";
                            String Recurrences = "";
                            String RequiredAttendees = "";
                            // please hardcode every columns here the count of choices
                            dr["EntryID"] = item.EntryID.ToString();
                            //Optional property
                            if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbSubject == true)
                            {    
                                // Everything except letters of any script, their marks, digits
                                // and spaces is dropped, so "Team-Sync!" and "TeamSync" count as
                                // equal. This also keeps quotes out of the Select filter below.
                                Subject = item.Subject != null ? Regex.Replace(item.Subject.ToString(), @"[^\p{L}\p{M}\p{N} ]+", "") : "";
                                dr["Subject"] = Subject;
                            }
                            if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbLocation == true)
                            {
                                Location = item.Location != null ? item.Location.ToString() : "";
                                dr["Location"] = Location;
                            }
                            if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbStart == true)
                            {
                                // The text is stored in the DateTime column that
                                // Check_CheckBox_For_Unchecked_And_Checked created for Start.
                                Start = item.Start.ToString();
                                dr["Start"] = Start;

                            }
                            if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbEnd == true)
                            {
                                End = item.End.ToString();
                                dr["End"] = End;
                            }
                            if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbBody == true)
                            {

                                // Unlike Subject, each run of other characters becomes one space,
                                // so "Room 4, floor 2" becomes "Room 4  floor 2". This also
                                // removes quotes before the value goes into the filter.
                                Body = item.Body != null ? Regex.Replace(item.Body.ToString(), @"[^\p{L}\p{M}\p{N} ]+", " ") : "";
                                dr["Body"] = Body;
                            }
                            if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbCategories == true)
                            {
                                Categories = item.Categories != null ? item.Categories.ToString() : "";
                                dr["Categories"] = Categories;
                            }
                            if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbRecurrences == true)
                            {
                                Microsoft.Office.Interop.Outlook.RecurrencePattern rp = item.GetRecurrencePattern();
                                // Only the pattern type's enum name is compared, such as
                                // olRecursWeekly, not its dates or interval.
                                Recurrences = rp.RecurrenceType.ToString();
                                dr["Recurrences"] = Recurrences;
                            }
                            if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbRequiredAttendees == true)
                            {
                                // ResolveName runs once for the row value and again for the log
                                // entry.
                                RequiredAttendees = item.RequiredAttendees != null ? ResolveName(item.RequiredAttendees.ToString()): "";
                                if (item.RequiredAttendees != null)
                                {
                                    LogMessage(item.Subject + " Resolve Name :> " +ResolveName(item.RequiredAttendees.ToString()));
                                }
                                dr["RequiredAttendees"] = RequiredAttendees;
                            }
                            dtAppointment.Rows.Add(dr);
                            // Releases the appointment's COM reference after each row, and
                            // GC.Collect runs each time.
                            if (item != null && System.Runtime.InteropServices.Marshal.IsComObject(item))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(item);
                                item = null;
                                GC.Collect();
                            }
                        }
                    }
                }

                dupAppointment.lblFolderProgress.Text = "Removing duplicates from folder : " + Environment.NewLine + getSelectedFolder.FolderPath;
                dupAppointment.Refresh();

                // Rows.Count is read on every pass because group members are removed inside the
                // loop, and each removal shifts the later rows down by one.
                for (int i = 0; i < dtAppointment.Rows.Count; i++)
                {
                    // lvEliminateAppointmentCount starts at 1 and rises by one for each removed item.
                    // With lvMaxDuplicates = 3, removals stop once three items are gone, because
                    // the count then reads 4.
                    if (lvMaxDuplicates < lvEliminateAppointmentCount)
                    {
                        break;
                    }
                    // Builds a DataTable.Select expression from the values of row i, one clause
                    // per ticked field joined with "and".
                    var filterSQL = "";
                    if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbSubject == true)
                    {
                        // Only letters, marks, digits and spaces remain after the subject is
                        // cleaned, so a quote cannot break this expression. That is why this value
                        // needs no escaping while Location and Categories do.
                        filterSQL = (filterSQL != "" && filterSQL != " ") ? filterSQL + " and Subject = '" + dtAppointment.Rows[i]["Subject"] + "' " : " Subject = '" + dtAppointment.Rows[i]["Subject"] + "' ";
                    }
                    if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbLocation == true)
                    {
                        filterSQL = (filterSQL != "" && filterSQL != " ") ? filterSQL + " and Location = '" + EscapeFilterValue(dtAppointment.Rows[i]["Location"]) + "' " : " Location = '" + EscapeFilterValue(dtAppointment.Rows[i]["Location"]) + "' ";
                    }
                    if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbStart == true)
                    {
                        // With lvAdvanceSeconds at 60 and a start of 10:00:00, the clause keeps
                        // starts from 09:59:00 to 10:01:00 inclusive; 0 means an exact match.
                        DateTime dtPlus = DateTime.Parse(dtAppointment.Rows[i]["Start"].ToString()).AddSeconds(lvAdvanceSeconds);
                        DateTime dtMinus = DateTime.Parse(dtAppointment.Rows[i]["Start"].ToString()).AddSeconds(-lvAdvanceSeconds);

                        filterSQL = (filterSQL != "" && filterSQL != " ") ? filterSQL + " and (Start <= '" + dtPlus.ToString() + 
                            "' and   Start >= '" + dtMinus.ToString() +"') " : " (Start <= '" + dtPlus.ToString() + 
                            "' and   Start >= '" + dtMinus.ToString() +"') ";

                    }
                    if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbEnd == true)
                    {
                        DateTime dtPlus = DateTime.Parse(dtAppointment.Rows[i]["End"].ToString()).AddSeconds(lvAdvanceSeconds);
                        DateTime dtMinus = DateTime.Parse(dtAppointment.Rows[i]["End"].ToString()).AddSeconds(-lvAdvanceSeconds);

                        filterSQL = (filterSQL != "" && filterSQL != " ") ? filterSQL + " and (End <= '" + dtPlus.ToString() +
                            "' and        End >= '" + dtMinus.ToString() + "') " : " (End <= '" + dtPlus.ToString() +
                            "' and    End >= '" + dtMinus.ToString() + "') ";


                    }
                    if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbBody == true)
                    {
                        // The cleaned body holds no quotes, so it is compared for exact equality
                        // without escaping.
                        filterSQL = (filterSQL != "" && filterSQL != " ") ? filterSQL + " and Body = '" + dtAppointment.Rows[i]["Body"] + "' " : " Body = '" + dtAppointment.Rows[i]["Body"] + "' ";
                    }
                    if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbCategories == true)
                    {
                        filterSQL = (filterSQL != "" && filterSQL != " ") ? filterSQL + " and Categories = '" + EscapeFilterValue(dtAppointment.Rows[i]["Categories"]) + "' " : " Categories = '" + EscapeFilterValue(dtAppointment.Rows[i]["Categories"]) + "' ";
                    }
                    if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbRecurrences == true)
                    {
                        filterSQL = (filterSQL != "" && filterSQL != " ") ? filterSQL + " and Recurrences = '" + dtAppointment.Rows[i]["Recurrences"] + "' " : " Recurrences = '" + dtAppointment.Rows[i]["Recurrences"] + "' ";
                    }
                    if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbRequiredAttendees == true)
                    {
                        // ResolveName strips single quotes from the address it returns. Attendees
                        // that do not resolve as one name, such as several of them, come back as
                        // written, so they match only the same attendees.
                        filterSQL = (filterSQL != "" && filterSQL != " ") ? filterSQL + " and RequiredAttendees = '" + dtAppointment.Rows[i]["RequiredAttendees"] + "' " :
                            " RequiredAttendees = '" + dtAppointment.Rows[i]["RequiredAttendees"] + "' ";
                    }

                    System.Data.DataRow[] dr1 = null;
                    LogMessage(filterSQL ?? "");
                    // An empty filter would select every row, so no group is formed.
                    // ValidateAndFillTheDataTableColumns makes sure at least one field is ticked.
                    if (filterSQL == "" || filterSQL == " ")
                    {
                        dr1 = null;
                    }
                    else
                    {
                        // The result includes row i itself, so a group of one means the row has no
                        // duplicates.
                        dr1 = dtAppointment.Select(filterSQL ?? "");
                    }

                    if (dr1 != null && dr1.Length >= 2)
                    {
                        LogMessage("Duplicate Found : > " + dr1.Length);
                        
                        // The last matching row is always kept. With three matches the first two
                        // are removed, unless the limit is reached earlier: with lvMaxDuplicates
                        // at 3 and the count already at 3, only one is removed.
                        for (int k = 0; k < dr1.Length - 1; k++)
                        {
                            if (lvMaxDuplicates < lvEliminateAppointmentCount)
                            {
                                break;
                            }
                            else
                            {
                                if (Duplicate_Appointment_Remover.Properties.Settings.Default.rbtnDeleteDuplicates == true)
                                {
                                    AppointmentItem targetAppointment = null;
                                    try
                                    {
                                        Microsoft.Office.Interop.Outlook.NameSpace outlookNameSpace = application.GetNamespace("MAPI");
                                        targetAppointment = outlookNameSpace.GetItemFromID(dr1[k]["EntryID"].ToString(), System.Reflection.Missing.Value) as AppointmentItem;
                                        if (targetAppointment != null)
                                        {
                                            // Items in Deleted Items are deleted from there
                                            // directly.
                                            if (deletedFolder.FolderPath == fullPath)
                                            {
                                                    targetAppointment.Delete();
                                            }
                                            else
                                            {
                                                // Elsewhere, the item gets a DeleteMeNow flag, is
                                                // saved and deleted, which sends it to Deleted
                                                // Items. Then every appointment in Deleted Items
                                                // carrying the property is deleted from there, so
                                                // the whole folder is scanned on each removal.
                                                UserProperty objDeletemark = targetAppointment.UserProperties.Add("DeleteMeNow", OlUserPropertyType.olYesNo, true, Type.Missing);
                                                objDeletemark.Value = true;
                                                targetAppointment.Save();
                                                targetAppointment.Delete();
                                                foreach (object o in deletedFolder.Items)
                                                {
                                                    if (o is AppointmentItem)
                                                    {
                                                        AppointmentItem actObj = o as AppointmentItem;
                                                        if (actObj != null)
                                                        {
                                                            if (actObj.UserProperties["DeleteMeNow"] != null)
                                                            {
                                                                actObj.Delete();
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // Removing the row keeps later Select calls from
                                            // matching this appointment again.
                                            dtAppointment.Rows.Remove(dr1[k]);
                                            lvEliminateAppointmentCount++;
                                            
                                            if (targetAppointment != null && System.Runtime.InteropServices.Marshal.IsComObject(targetAppointment))
                                            {
                                                System.Runtime.InteropServices.Marshal.ReleaseComObject(targetAppointment);
                                                targetAppointment = null;
                                                GC.Collect();
                                            }
                                        }
                                    }
                                    catch (Exception _Excep)
                                    {

                                        // A failure is logged with the filter and the loop goes on
                                        // with the next group member; the row stays and the count
                                        // does not rise.
                                        LogMessage(filterSQL + ":>   :> " + Environment.NewLine +
                                            _Excep.StackTrace + ": >    " + Environment.NewLine + 
                                            "  " + _Excep.InnerException + Environment.NewLine + 
                                            "  " + _Excep.Message +" ");
                                        if (targetAppointment != null && System.Runtime.InteropServices.Marshal.IsComObject(targetAppointment))
                                        {
                                            System.Runtime.InteropServices.Marshal.ReleaseComObject(targetAppointment);
                                            targetAppointment = null;
                                            GC.Collect();
                                        }
                                    }
                                }
                                else
                                {
                                    AppointmentItem targetAppointment = null;
                                    try
                                    {
                                        Microsoft.Office.Interop.Outlook.NameSpace outlookNameSpace = application.GetNamespace("MAPI");
                                        targetAppointment = outlookNameSpace.GetItemFromID(dr1[k]["EntryID"].ToString(), System.Reflection.Missing.Value) as AppointmentItem;
                                        if (targetAppointment != null)
                                        {

                                            // When the move target is the folder being scanned,
                                            // nothing is moved, the count does not rise and the
                                            // row stays, but the progress bar still advances.
                                            if (lvMAPIduplicateFolder.FolderPath != fullPath)
                                            {
                                                // Items found in Deleted Items are deleted instead
                                                // of moved.
                                                if (deletedFolder.FolderPath == fullPath)
                                                {
                                                    targetAppointment.Delete();
                                                }
                                                else
                                                {
                                                    targetAppointment.Move(lvMAPIduplicateFolder);
                                                }
                                                dtAppointment.Rows.Remove(dr1[k]);
                                                lvEliminateAppointmentCount++;
                                            }
                                            else
                                            {
                                                // please don't add same folder for clean up.
                                            }
                                            if (targetAppointment != null && System.Runtime.InteropServices.Marshal.IsComObject(targetAppointment))
                                            {
                                                System.Runtime.InteropServices.Marshal.ReleaseComObject(targetAppointment);
                                                targetAppointment = null;
                                                GC.Collect();
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Each failure is shown and logged; the loop then goes on
                                        // with the next member.
                                        MessageBox.Show(ex.Data + ":> " + ex.StackTrace + ": >  " + ex.Message);
                                        LogMessage(ex.Data + ":> " + ex.StackTrace + ": >  " + ex.Message);
                                    }
                                }
                                // The progress value counts every group member handled as well as
                                // every row with no duplicates. It can therefore pass the number
                                // of rows, so it is clamped to Maximum.
                                progressValue++;
                                dupAppointment.pbRemoveDuplicates.Value = progressValue >= dupAppointment.pbRemoveDuplicates.Maximum ? dupAppointment.pbRemoveDuplicates.Maximum : progressValue;
                            }
                        }
                    }
                    else
                    {
                        // A row with no duplicates moves the progress bar by one.
                        progressValue++;
                        dupAppointment.pbRemoveDuplicates.Value = progressValue >= dupAppointment.pbRemoveDuplicates.Maximum ? dupAppointment.pbRemoveDuplicates.Maximum : progressValue;

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(fullPath + Environment.NewLine + ex.Message, "Duplicate Appointment Remover");
            }
        }

        /// <summary>
        /// Returns false only when Categories is ticked with none of Subject, Location, Start, End,
        /// Body or RequiredAttendees; Recurrences does not count. Categories with Recurrences alone
        /// gives false, and an unticked Categories gives true.
        /// </summary>
        public bool Check_CheckBox_ForCategories_Checked()
        {
            bool isValid = false;
            if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbCategories == true)
            {
                if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbSubject == true)
                {
                    isValid = true;
                }
                if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbLocation == true)
                {
                    isValid = true;
                }
                if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbStart == true)
                {
                    isValid = true;
                }
                if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbEnd == true)
                {
                    isValid = true;
                }
                if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbBody == true)
                {
                    isValid = true;
                }
                if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbRequiredAttendees == true)
                {
                    isValid = true;
                }
            }
            else
            {
                isValid = true;
            }
            return isValid;
        }
        /// <summary>
        /// Mirror of the Categories check: false only when Recurrences is ticked without Subject,
        /// Location, Start, End, Body or RequiredAttendees, and Categories does not count.
        /// </summary>
        public bool Check_CheckBox_ForRecurrences_Checked()
        {
            bool isValid = false;
            if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbRecurrences == true)
            {
                if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbSubject == true)
                {
                    isValid = true;
                }
                if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbLocation == true)
                {
                    isValid = true;
                }
                if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbStart == true)
                {
                    isValid = true;
                }
                if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbEnd == true)
                {
                    isValid = true;
                }
                if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbBody == true)
                {
                    isValid = true;
                }
                if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbRequiredAttendees == true)
                {
                    isValid = true;
                }
            }
            else
            {
                isValid = true;
            }
            return isValid;
        }
        
        /// <summary>
        /// Adds one column for each ticked field and returns whether any was ticked. Start and End
        /// are typed DateTime so Select compares them as dates. Columns.Add throws when the name
        /// already exists, so this must follow a Columns.Clear.
        /// </summary>
        public bool Check_CheckBox_For_Unchecked_And_Checked()
        {
            bool isValid = false;
            if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbSubject == true)
            {
                LogMessage("Subject");
                dtAppointment.Columns.Add("Subject");
                isValid = true;
            }
            if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbLocation == true)
            {
                LogMessage("Location");
                dtAppointment.Columns.Add("Location");
                isValid = true;
            }
            if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbStart == true)
            {
                LogMessage("Start");
                dtAppointment.Columns.Add("Start",typeof(DateTime));
                isValid = true;
            }
            if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbEnd == true)
            {
                LogMessage("End");
                dtAppointment.Columns.Add("End", typeof(DateTime));
                isValid = true;
            }
            if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbBody == true)
            {
                LogMessage("Body");
                dtAppointment.Columns.Add("Body");
                isValid = true;
            }
            if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbCategories == true)
            {
                LogMessage("Categories");
                dtAppointment.Columns.Add("Categories");
                isValid = true;
            }
            if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbRecurrences == true)
            {
                LogMessage("Recurrences");
                dtAppointment.Columns.Add("Recurrences");
                isValid = true;
            }
            if (Duplicate_Appointment_Remover.Properties.Settings.Default.cbRequiredAttendees == true)
            {
                LogMessage("Required Attendees");
                dtAppointment.Columns.Add("RequiredAttendees");
                isValid = true;
            }
            return isValid;
        }

        /// <summary>
        /// Same walk as getFolder: leading "\\" dropped, first name looked up in Session.Folders,
        /// each later name in the previous folder's Folders, and null when any name fails.
        /// </summary>
        private Folder GetFolder(string folderPath)
        {
            Folder folder;
            string backSlash = @"\";
            try
            {
                //remove \\ from the path if it is there
                if (folderPath.StartsWith(@"\\"))
                {
                    folderPath = folderPath.Remove(0, 2);
                }

                String[] folders = folderPath.Split(backSlash.ToCharArray());
                folder = application.Session.Folders[folders[0]] as Folder;
                //Top level folder
                if (folder != null)
                {

                    //Iterate to subsequent child folders
                    for (int i = 1; i <= folders.GetUpperBound(0); i++)
                    {
                        Folders subFolders = folder.Folders;
                        folder = subFolders[folders[i]] as Folder;

                        if (folder == null)
                        {
                            return null;
                        }
                    }
                }
                return folder;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns false when no field is ticked, or when Recurrences or Categories is the only
        /// kind of field ticked. The columns are rebuilt either way.
        /// </summary>
        public bool ValidateAndFillTheDataTableColumns()
        {
            bool isValid = true;
            // Clearing first lets the ticked columns be added again after the settings change
            // without a duplicate-name error.
            dtAppointment.Columns.Clear();
            dtAppointment.Columns.Add("EntryID");
            bool isRecurrencesValid = false;
            bool isCategoriesValid = false;
            bool isAnyFieldTicked = false;
            //Filling The columns according to customer choise

            isAnyFieldTicked = Check_CheckBox_For_Unchecked_And_Checked();

            if (isAnyFieldTicked == false)
            {
                isValid = false;
            }
            // When nothing is ticked, this check and the Categories check both return true, so the
            // result stays false from the step above.
            isRecurrencesValid = Check_CheckBox_ForRecurrences_Checked();

            if (isRecurrencesValid == false)
            {
                isValid = false;
                return isValid;
            }
            isCategoriesValid = Check_CheckBox_ForCategories_Checked();
            if (isCategoriesValid == false)
            {
                isValid = false;
                return isValid;
            }
            return isValid;
        }
        /// <summary>
        /// Resolves the path saved in txtMoveDuplicates and returns its FolderPath. When the path
        /// is not found it returns an empty string and leaves lvMAPIduplicateFolder as it was, null
        /// before the first success.
        /// </summary>
        public string initializeDuplicateFolder()
        {
            String sFolder = "";
            string checkDuplicatePath = Duplicate_Appointment_Remover.Properties.Settings.Default.txtMoveDuplicates.ToString() ?? "";
            Folder getSelectedFolderDuplicate = this.GetFolder(checkDuplicatePath);
            if (getSelectedFolderDuplicate != null)
            {
                sFolder = getSelectedFolderDuplicate.EntryID;
                //Open the folder
                lvMAPIduplicateFolder = application.Session.GetFolderFromID(sFolder, System.Reflection.Missing.Value);
                return lvMAPIduplicateFolder.FolderPath;
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Returns the resolved address with single quotes removed so it can go inside a quoted
        /// filter value. It returns the name itself, without single quotes, when it does not resolve
        /// or on any error.
        /// </summary>
        public string ResolveName(string Name)
        {
            // Quotes are removed up front, so the fallback is also safe inside a quoted filter
            // value: an unresolved O'Neil comes back as ONeil.
            string resolvedName = Name.Replace("'", "");
            try
            {
                Microsoft.Office.Interop.Outlook.NameSpace outlookNameSpace = null;
                Recipient recipient = null;
                outlookNameSpace = application.GetNamespace("MAPI");
                // CreateRecipient takes the raw name, quotes included; only the returned text has
                // quotes removed.
                recipient = outlookNameSpace.CreateRecipient(Name);

                if (recipient != null)
                {
                    recipient.Resolve();

                    if (recipient.Resolved)
                    {
                        // A resolved recipient with no address gives an empty string, so such
                        // attendees all match each other in the filter.
                        resolvedName = recipient.Address != null ? recipient.Address : "";
                        return resolvedName.Replace("'","");
                    }
                }
            }
            catch (Exception)
            {
                return resolvedName;
            }
            return resolvedName;
        }

    }

}
