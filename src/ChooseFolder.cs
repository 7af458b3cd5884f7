/*
 * Shows the user's Outlook folders in a tree and records which of them were picked, in one of two
 * modes fixed by the constructor: checkbox mode, where many folders can be ticked, or selection
 * mode, where clicking a node picks it. A pick is stored as a "\\"-prefixed node path in the
 * DataTable inside rgData and, in parallel, in ten text boxes that act as a newest-first list. OK
 * passes rgData to DuplicatesAppointment.gridrow and closes, while the delete button clears both
 * stores and reports a cleared choice through the same call. The tree is rebuilt by
 * populateTreeViewGrid, which loads the folder icons and then has LoadTree walk the MAPI
 * namespace, with getFolderTypeKey picking each node's icon. Helpers near the end gather folder
 * paths into the shared paths list, read a PST file, check the registry for a profile and append
 * to a log file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;

using System.Data.OleDb;
using System.IO;
using System.Security.Cryptography;
using System.Collections;

using Outlook = Microsoft.Office.Interop.Outlook;

using Microsoft.Win32;
using System.Reflection;

namespace Duplicate_Appointment_Remover
{
    /// <summary>
    /// Every event handler branches on treeView1.CheckBoxes, which only the three-argument
    /// constructor turns on, and nothing in the class changes it afterwards. The handlers share
    /// rgData, fullPath, the ten text boxes and two flags, and they rely on AfterCheck running for
    /// checks set by code as well as by the user.
    /// </summary>
    public class ChooseFolder : Form
    {
        #region Variable Declaration

        /// <summary>
        /// Node Text is the Outlook display name and the control's path separator is left at its
        /// default backslash, so "\\" + node.FullPath gives strings such as
        /// "\\Mailbox\Inbox\Projects"; that form is what every handler builds and compares.
        /// </summary>
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnNewFolder;
        private System.Windows.Forms.Button btndeleteEmail;
        private System.Windows.Forms.CheckBox checkBox1;
        /// <summary>
        /// txtOne to txtTen form a newest-first list of picked paths: a new path goes into txtOne
        /// and the filled boxes above the first empty one move down one place. Removal moves the
        /// later boxes up, so filled boxes stay packed at the top; once all ten are filled, further
        /// paths are not shown.
        /// </summary>
        private System.Windows.Forms.TextBox txtTen;
        private System.Windows.Forms.TextBox txtNine;
        private System.Windows.Forms.TextBox txtEight;
        private System.Windows.Forms.TextBox txtSeven;
        private System.Windows.Forms.TextBox txtSix;
        private System.Windows.Forms.TextBox txtFive;
        private System.Windows.Forms.TextBox txtFour;
        private System.Windows.Forms.TextBox txtThree;
        private System.Windows.Forms.TextBox txtTwo;
        private System.Windows.Forms.TextBox txtOne;
        private System.Windows.Forms.DataGridView dgvfolderstoscan;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;

        /// <summary>
        /// Outlook session supplied by the caller; LoadTree reads the default inbox through it,
        /// NewOlFolder receives it and getDataFromStore walks its stores.
        /// </summary>
        Outlook.Application application = null;
        /// <summary>
        /// Receives the result through gridrow when OK or the delete button is pressed.
        /// </summary>
        DuplicatesAppointment dupAppointment;
        /// <summary>
        /// Current choice as a DataTable with FullPath and OutLookFolders columns. Null means
        /// nothing has been picked since the dialog opened or since the delete button was used, and
        /// both buttons branch on that.
        /// </summary>
        retriveGridData rgData;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Raised by btndeleteEmail_Click while it unchecks the tree. The boxes are already empty
        /// at that point, so without it each programmatic uncheck would be read by AfterCheck as a
        /// new pick and added back.
        /// </summary>
        private bool AfterCheckFlag = false;
        /// <summary>
        /// Folder paths appended by EnumerateFolders, readPst and GetFolders; nothing in the class
        /// clears it, so repeated walks keep adding to it.
        /// </summary>
        private List<string> paths = new List<string>();
        /// <summary>
        /// Paths picked earlier, passed in by the caller and kept by reference. AfterExpand
        /// compares them with trimmed, lower-cased "\\" + FullPath strings, so entries only match
        /// if they are stored in that same form.
        /// </summary>
        private List<string> allPathConvertedintoList = new List<string>();

        /// <summary>
        /// Filled by addOutlookFolderImages on each rebuild and attached to treeView1 before nodes
        /// are added; its keys are the values getFolderTypeKey returns.
        /// </summary>
        private ImageList imgListForPaths = new ImageList();
        /// <summary>
        /// Last path picked or toggled, in "\\" + FullPath form. btnNewFolder_Click refuses to open
        /// NewOlFolder while it is empty or a single space.
        /// </summary>
        private string fullPath = "";
        /// <summary>
        /// True only while the tree is rebuilt after a new folder is made, so any programmatic
        /// AfterCheck raised in that window changes nothing.
        /// </summary>
        private bool cvNewFolderButtonClicked = false;

        #endregion

        /// <summary>
        /// Designer components are disposed only on an explicit Dispose, not on the finalizer path;
        /// the base Form then releases the window and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, sets their layout and wires the tree, button and Load events.
        /// Constructors must call it before anything touches treeView1 or the text boxes, which are
        /// null until then, and before populateTreeViewGrid.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnNewFolder = new System.Windows.Forms.Button();
            this.btndeleteEmail = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.txtTen = new System.Windows.Forms.TextBox();
            this.txtNine = new System.Windows.Forms.TextBox();
            this.txtEight = new System.Windows.Forms.TextBox();
            this.txtSeven = new System.Windows.Forms.TextBox();
            this.txtSix = new System.Windows.Forms.TextBox();
            this.txtFive = new System.Windows.Forms.TextBox();
            this.txtFour = new System.Windows.Forms.TextBox();
            this.txtThree = new System.Windows.Forms.TextBox();
            this.txtTwo = new System.Windows.Forms.TextBox();
            this.txtOne = new System.Windows.Forms.TextBox();
            this.dgvfolderstoscan = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvfolderstoscan)).BeginInit();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Location = new System.Drawing.Point(27, 42);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(236, 400);
            this.treeView1.TabIndex = 37;
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            this.treeView1.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterExpand);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(537, 419);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(102, 23);
            this.btnCancel.TabIndex = 36;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(537, 363);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(102, 23);
            this.btnOK.TabIndex = 35;
            this.btnOK.Text = "&Ok";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnNewFolder
            // 
            this.btnNewFolder.Location = new System.Drawing.Point(363, 419);
            this.btnNewFolder.Name = "btnNewFolder";
            this.btnNewFolder.Size = new System.Drawing.Size(102, 23);
            this.btnNewFolder.TabIndex = 34;
            this.btnNewFolder.Text = "New Folder...";
            this.btnNewFolder.UseVisualStyleBackColor = true;
            this.btnNewFolder.Click += new System.EventHandler(this.btnNewFolder_Click);
            // 
            // btndeleteEmail
            // 
            this.btndeleteEmail.Location = new System.Drawing.Point(363, 363);
            this.btndeleteEmail.Name = "btndeleteEmail";
            this.btndeleteEmail.Size = new System.Drawing.Size(102, 23);
            this.btndeleteEmail.TabIndex = 33;
            this.btndeleteEmail.Text = "Delete The Email";
            this.btndeleteEmail.UseVisualStyleBackColor = true;
            this.btndeleteEmail.Click += new System.EventHandler(this.btndeleteEmail_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Enabled = false;
            this.checkBox1.Location = new System.Drawing.Point(393, 313);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(246, 17);
            this.checkBox1.TabIndex = 32;
            this.checkBox1.Text = "Show right hand side of the above folder paths";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // txtTen
            // 
            this.txtTen.Location = new System.Drawing.Point(349, 273);
            this.txtTen.Name = "txtTen";
            this.txtTen.Size = new System.Drawing.Size(335, 20);
            this.txtTen.TabIndex = 31;
            // 
            // txtNine
            // 
            this.txtNine.Location = new System.Drawing.Point(349, 247);
            this.txtNine.Name = "txtNine";
            this.txtNine.Size = new System.Drawing.Size(335, 20);
            this.txtNine.TabIndex = 30;
            // 
            // txtEight
            // 
            this.txtEight.Location = new System.Drawing.Point(349, 221);
            this.txtEight.Name = "txtEight";
            this.txtEight.Size = new System.Drawing.Size(335, 20);
            this.txtEight.TabIndex = 29;
            // 
            // txtSeven
            // 
            this.txtSeven.Location = new System.Drawing.Point(349, 195);
            this.txtSeven.Name = "txtSeven";
            this.txtSeven.Size = new System.Drawing.Size(335, 20);
            this.txtSeven.TabIndex = 28;
            // 
            // txtSix
            // 
            this.txtSix.Location = new System.Drawing.Point(349, 169);
            this.txtSix.Name = "txtSix";
            this.txtSix.Size = new System.Drawing.Size(335, 20);
            this.txtSix.TabIndex = 27;
            // 
            // txtFive
            // 
            this.txtFive.Location = new System.Drawing.Point(349, 143);
            this.txtFive.Name = "txtFive";
            this.txtFive.Size = new System.Drawing.Size(335, 20);
            this.txtFive.TabIndex = 26;
            // 
            // txtFour
            // 
            this.txtFour.Location = new System.Drawing.Point(349, 117);
            this.txtFour.Name = "txtFour";
            this.txtFour.Size = new System.Drawing.Size(335, 20);
            this.txtFour.TabIndex = 25;
            // 
            // txtThree
            // 
            this.txtThree.Location = new System.Drawing.Point(349, 91);
            this.txtThree.Name = "txtThree";
            this.txtThree.Size = new System.Drawing.Size(335, 20);
            this.txtThree.TabIndex = 24;
            // 
            // txtTwo
            // 
            this.txtTwo.Location = new System.Drawing.Point(349, 65);
            this.txtTwo.Name = "txtTwo";
            this.txtTwo.Size = new System.Drawing.Size(335, 20);
            this.txtTwo.TabIndex = 23;
            // 
            // txtOne
            // 
            this.txtOne.Location = new System.Drawing.Point(349, 38);
            this.txtOne.Name = "txtOne";
            this.txtOne.Size = new System.Drawing.Size(335, 20);
            this.txtOne.TabIndex = 22;
            // 
            // dgvfolderstoscan
            // 
            this.dgvfolderstoscan.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvfolderstoscan.Location = new System.Drawing.Point(27, 42);
            this.dgvfolderstoscan.Name = "dgvfolderstoscan";
            this.dgvfolderstoscan.Size = new System.Drawing.Size(236, 400);
            this.dgvfolderstoscan.TabIndex = 21;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(76, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = "Explore |";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(-36, -18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(203, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "Select the folders to scan for attachmnets";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(286, 313);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 38;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ChooseFolder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 474);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnNewFolder);
            this.Controls.Add(this.btndeleteEmail);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.txtTen);
            this.Controls.Add(this.txtNine);
            this.Controls.Add(this.txtEight);
            this.Controls.Add(this.txtSeven);
            this.Controls.Add(this.txtSix);
            this.Controls.Add(this.txtFive);
            this.Controls.Add(this.txtFour);
            this.Controls.Add(this.txtThree);
            this.Controls.Add(this.txtTwo);
            this.Controls.Add(this.txtOne);
            this.Controls.Add(this.dgvfolderstoscan);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "ChooseFolder";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ChooseFolder";
            this.Load += new System.EventHandler(this.ChooseFolder_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvfolderstoscan)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Selection-mode constructor: treeView1.CheckBoxes keeps its default of false, so
        /// AfterSelect records one folder at a time and check changes are ignored by AfterCheck.
        /// </summary>
        public ChooseFolder(Outlook.Application applicationData,DuplicatesAppointment duplicatesAppointment,int checkMultiFolder,List<string>  allPath)
        {
            application = applicationData;
            dupAppointment = duplicatesAppointment;
            // The caller's list object itself is kept, not a copy, so later changes the caller
            // makes to it are seen by AfterExpand.
            allPathConvertedintoList = allPath;
            InitializeComponent();           
            
                // Called with no argument, which takes the default branch of populateTreeViewGrid.
                populateTreeViewGrid();
                treeView1.ExpandAll();
          
        }


        /// <summary>
        /// Checkbox-mode constructor. CheckBoxes has to be set after InitializeComponent creates
        /// the tree and before populateTreeViewGrid, which reads it to choose
        /// checkedPopulateTreeView.
        /// </summary>
        public ChooseFolder(Outlook.Application applicationData, DuplicatesAppointment duplicatesAppointment,  List<string> allPath)
        {
            application = applicationData;
            dupAppointment = duplicatesAppointment;
            allPathConvertedintoList = allPath;
            InitializeComponent();
            treeView1.CheckBoxes = true;
            populateTreeViewGrid();
            treeView1.ExpandAll();

        }


        /// <summary>
        /// Builds treeView1 through LoadTree with the folder icons attached; the tree always goes
        /// into treeView1, and exceptions escaping LoadTree are shown in a message box instead of
        /// reaching populateTreeViewGrid.
        /// </summary>
        public void PopulateTreeView(TreeView  treeView, IEnumerable<string> paths, char pathSeparator)
        {
            try
            {
                    treeView1.ImageList = imgListForPaths;
                    LoadTree();

               
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Checkbox-mode counterpart of PopulateTreeView with the same steps but no catch of its
        /// own, so an exception goes up to populateTreeViewGrid, which shows it with its stack
        /// trace.
        /// </summary>
        public void checkedPopulateTreeView(TreeView treeView, IEnumerable<string> paths, char pathSeparator)
        {
            treeView1.ImageList = imgListForPaths;
            LoadTree();
        }

        /// <summary>
        /// Adds one root node per top-level folder of the MAPI namespace, each carrying its whole
        /// subtree. Two passes over nameSpace.Folders place the folder that holds the default inbox
        /// first and then the rest in namespace order. Errors are shown in a message box, and nodes
        /// added before the error stay in the tree.
        /// </summary>
        private void LoadTree()
        {
            Outlook.Application outlookApplication = null;
            Outlook.NameSpace nameSpace = null;
            try
            {
                // The namespace walked below comes from this new Application object, while the
                // inbox lookup a few lines down goes through the caller's application.
                outlookApplication = new Outlook.Application();


                nameSpace = outlookApplication.GetNamespace("MAPI");
                // No profile dialog and no new session, so the profile already logged on is used.
                nameSpace.Logon(null, null, false, false);

                Outlook.Folder inboxFolders = application.Session.GetDefaultFolder(
                Outlook.OlDefaultFolders.olFolderInbox) as Outlook.Folder;
                // The inbox's parent is the top of its store; only its Name is used below. Any
                // top-level folder with the same display name is added in the first pass and
                // skipped in the second.
                Outlook.Folder outlookRoot = inboxFolders.Parent as Outlook.Folder;

                TreeNode treeNode = new TreeNode();
                foreach (Outlook.MAPIFolder Folders in nameSpace.Folders)
                {
                    if (outlookRoot.Name == Folders.Name)
                    {

                        treeNode = new TreeNode();
                        treeNode.Text = Folders.Name;
                        // The literal "PersonalFolders" has no backslash, so getFolderTypeKey
                        // takes its short-path branch, and its last test matches the literal,
                        // giving "PersonalFolders" whatever the folder is called.
                        treeNode.ImageKey = getFolderTypeKey(Folders.Name, "PersonalFolders");

                        // Only root nodes get the Outlook FolderPath as Name; subfolder nodes keep
                        // an empty Name.
                        treeNode.Name = Folders.FolderPath;
                        // The subtree is filled before the node joins the tree.
                        LoadSubFolder(ref treeNode, Folders);
                        treeView1.Nodes.Add(treeNode);

                    }
                }
                foreach (Outlook.MAPIFolder Folders in nameSpace.Folders)
                {
                    if (outlookRoot.Name == Folders.Name)
                    {
                    }
                    else
                    {
                        treeNode = new TreeNode();
                        treeNode.Text = Folders.Name;
                        // As with the first pass, the literal second argument makes
                        // "TopLevelFolders" the key for every other root.
                        treeNode.ImageKey = getFolderTypeKey(Folders.Name, "TopLevelFolders");
                        treeNode.Name = Folders.FolderPath;
                        LoadSubFolder(ref treeNode, Folders);
                        treeView1.Nodes.Add(treeNode);

                    }
                }


            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                nameSpace = null;
                outlookApplication = null;
            }
        }
        /// <summary>
        /// Depth-first: each child node is built with its own subtree before being added, in
        /// Outlook's order. An exception at this level ends the loop for the remaining siblings
        /// without a message, keeping the nodes already added; one thrown deeper is caught by the
        /// deeper call.
        /// </summary>
        private void LoadSubFolder(ref TreeNode node, Outlook.MAPIFolder folders)
        {
            try
            {
                foreach (Outlook.MAPIFolder Folders in folders.Folders)
                {
                    TreeNode subNode = new TreeNode();
                    subNode.Text = Folders.Name;

                    // Example: a folder "Inbox" with FolderPath "\\Mailbox\Inbox" splits into four
                    // parts, takes the short-path branch and gets the key "Inbox".
                    subNode.ImageKey = getFolderTypeKey(Folders.Name, Folders.FolderPath);
                    LoadSubFolder(ref subNode, Folders);
                    node.Nodes.Add(subNode);

                }
            }
            catch
            {

            }

        }

        /// <summary>
        /// Both values of FromNewFolder run the same steps: clear the tree, load the icons, rebuild
        /// in the current mode and expand every node. rgData, fullPath and the text boxes are left
        /// as they are, so a rebuild keeps the recorded choice while the new nodes start unchecked.
        /// </summary>
        public void populateTreeViewGrid(string FromNewFolder="")
        {
            try
            {
                if (FromNewFolder == "")
                {
                    // Without clearing, a rebuild would add a second set of root nodes next to the
                    // first.
                    treeView1.Nodes.Clear();
                    // The icons are loaded before LoadTree so every key it assigns already exists
                    // in the list.
                    addOutlookFolderImages();
                    if (treeView1.CheckBoxes == true)
                    {
                        checkedPopulateTreeView(treeView1, paths, '\\');
                    }
                    else
                    {
                        PopulateTreeView(treeView1, paths, '\\');
                    }
                    treeView1.ExpandAll();
                }
                else
                {
                    treeView1.Nodes.Clear();
                    addOutlookFolderImages();
                    if (treeView1.CheckBoxes == true)
                    {
                        checkedPopulateTreeView(treeView1, paths, '\\');
                    }
                    else
                    {
                        PopulateTreeView(treeView1, paths, '\\');
                    }
                    treeView1.ExpandAll();

                }
            }
            catch (System.Exception ex)
            {

                // The stack trace is appended to the message text.
                MessageBox.Show(ex.Message + "   " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Pre-order walk that appends the FolderPath of every folder below the given one, not the
        /// folder itself. Example: for a root with child Inbox holding Projects, paths gets
        /// "\\Mailbox\Inbox" and then "\\Mailbox\Inbox\Projects".
        /// </summary>
        private void EnumerateFolders(Folder folder)
        {
            try
            {
                Folders childFolders = folder.Folders;
                if (childFolders.Count > 0)
                {
                    foreach (Folder childFolder in childFolders)
                    {
                        paths.Add(childFolder.FolderPath);
                        // Call EnumerateFolders using childFolder, to recurse.
                        EnumerateFolders(childFolder);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // An error is shown once by the call where it happens, and that level's remaining
                // children are skipped; the calling level continues with its next child.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same walk for a root held as MAPIFolder; the foreach casts each child to Folder before
        /// adding its path and recursing.
        /// </summary>
        private void EnumerateFolders(MAPIFolder folder)
        {
            try
            {
                Folders childFolders = folder.Folders;

                if (childFolders.Count > 0)
                {
                    foreach (Folder childFolder in childFolders)
                    {
                        paths.Add(childFolder.FolderPath);
                        // Call EnumerateFolders using childFolder, to recurse.
                        EnumerateFolders(childFolder);
                    }
                }

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

     

        /// <summary>
        /// Each image is looked for first under a fixed folder in Common Program Files and, when it
        /// is not there, under an Image folder beside the add-in assembly. The second location is
        /// not checked, so a file missing from both makes the Bitmap constructor throw. The paths are
        /// written with backslashes, which are turned into the system's separator before opening.
        /// The keys added here must match the values getFolderTypeKey returns.
        /// </summary>
        public void addOutlookFolderImages()
        {
           
            // The same five steps repeat for fifteen images, each key passed once per call; since
            // every rebuild calls this again, the list gains another set of images under the same
            // keys each time.
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles);
            path += "\\Turbo add-in\\Image\\OL2003-Inbox.bmp";
            if (File.Exists(path) == false)
            {
                path = InstallationDirectory();
                path += "\\Image\\OL2003-Inbox.bmp";
            }
            Bitmap imageFile = new System.Drawing.Bitmap(path.Replace('\\', Path.DirectorySeparatorChar));
            // "Inbox" is the key getFolderTypeKey gives a folder named Inbox on its short-path
            // branch.
            this.imgListForPaths.Images.Add("Inbox", imageFile);

            path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles);
            path += "\\Turbo add-in\\Image\\OL2003-Journal.bmp";
            if (File.Exists(path) == false)
            {
                path = InstallationDirectory();
                path += "\\Image\\OL2003-Journal.bmp";
            }
            imageFile = new System.Drawing.Bitmap(path.Replace('\\', Path.DirectorySeparatorChar));
            this.imgListForPaths.Images.Add("Journal", imageFile);

            path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles);
            path += "\\Turbo add-in\\Image\\OL2003-DeletedItems.bmp";
            if (File.Exists(path) == false)
            {
                path = InstallationDirectory();
                path += "\\Image\\OL2003-DeletedItems.bmp";
            }
            imageFile = new System.Drawing.Bitmap(path.Replace('\\', Path.DirectorySeparatorChar));
            this.imgListForPaths.Images.Add("DeletedItems", imageFile);

            path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles);
            path += "\\Turbo add-in\\Image\\OL2003-Calendar.bmp";
            if (File.Exists(path) == false)
            {
                path = InstallationDirectory();
                path += "\\Image\\OL2003-Calendar.bmp";
            }
            imageFile = new System.Drawing.Bitmap(path.Replace('\\', Path.DirectorySeparatorChar));
            this.imgListForPaths.Images.Add("Calendar", imageFile);

            path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles);
            path += "\\Turbo add-in\\Image\\OL2003-Contacts.bmp";
            if (File.Exists(path) == false)
            {
                path = InstallationDirectory();
                path += "\\Image\\OL2003-Contacts.bmp";
            }
            imageFile = new System.Drawing.Bitmap(path.Replace('\\', Path.DirectorySeparatorChar));
            this.imgListForPaths.Images.Add("Contacts", imageFile);

            path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles);
            path += "\\Turbo add-in\\Image\\OL2003-JunkEmail.bmp";
            if (File.Exists(path) == false)
            {
                path = InstallationDirectory();
                path += "\\Image\\OL2003-JunkEmail.bmp";
            }
            imageFile = new System.Drawing.Bitmap(path.Replace('\\', Path.DirectorySeparatorChar));
            this.imgListForPaths.Images.Add("JunkEmail", imageFile);

            path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles);
            path += "\\Turbo add-in\\Image\\OL2003-Notes.bmp";
            if (File.Exists(path) == false)
            {
                path = InstallationDirectory();
                path += "\\Image\\OL2003-Notes.bmp";
            }
            imageFile = new System.Drawing.Bitmap(path.Replace('\\', Path.DirectorySeparatorChar));
            this.imgListForPaths.Images.Add("Notes", imageFile);

            path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles);
            path += "\\Turbo add-in\\Image\\OL2003-Outbox.bmp";
            if (File.Exists(path) == false)
            {
                path = InstallationDirectory();
                path += "\\Image\\OL2003-Outbox.bmp";
            }
            imageFile = new System.Drawing.Bitmap(path.Replace('\\', Path.DirectorySeparatorChar));
            this.imgListForPaths.Images.Add("Outbox", imageFile);

            path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles);
            path += "\\Turbo add-in\\Image\\OL2003-PersonalFolders.bmp";
            if (File.Exists(path) == false)
            {
                path = InstallationDirectory();
                path += "\\Image\\OL2003-PersonalFolders.bmp";
            }
            imageFile = new System.Drawing.Bitmap(path.Replace('\\', Path.DirectorySeparatorChar));
            this.imgListForPaths.Images.Add("PersonalFolders", imageFile);

            path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles);
            path += "\\Turbo add-in\\Image\\OL2003-SentItems.bmp";
            if (File.Exists(path) == false)
            {
                path = InstallationDirectory();
                path += "\\Image\\OL2003-SentItems.bmp";
            }
            imageFile = new System.Drawing.Bitmap(path.Replace('\\', Path.DirectorySeparatorChar));
            this.imgListForPaths.Images.Add("SentItems", imageFile);

            path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles);
            path += "\\Turbo add-in\\Image\\OL2003-Subfolders.bmp";
            if (File.Exists(path) == false)
            {
                path = InstallationDirectory();
                path += "\\Image\\OL2003-Subfolders.bmp";
            }
            imageFile = new System.Drawing.Bitmap(path.Replace('\\', Path.DirectorySeparatorChar));
            // "Subfolders" is returned only on the deep-path branch of getFolderTypeKey, for paths
            // containing Inbox or Deleted Items.
            this.imgListForPaths.Images.Add("Subfolders", imageFile);

            path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles);
            path += "\\Turbo add-in\\Image\\OL2003-TopLevelFolders.bmp";
            if (File.Exists(path) == false)
            {
                path = InstallationDirectory();
                path += "\\Image\\OL2003-TopLevelFolders.bmp";
            }
            imageFile = new System.Drawing.Bitmap(path.Replace('\\', Path.DirectorySeparatorChar));
            this.imgListForPaths.Images.Add("TopLevelFolders", imageFile);

            path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles);
            path += "\\Turbo add-in\\Image\\OL2003-Tasks.bmp";
            if (File.Exists(path) == false)
            {
                path = InstallationDirectory();
                path += "\\Image\\OL2003-Tasks.bmp";
            }
            imageFile = new System.Drawing.Bitmap(path.Replace('\\', Path.DirectorySeparatorChar));
            this.imgListForPaths.Images.Add("Tasks", imageFile);

            path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles);
            path += "\\Turbo add-in\\Image\\OL2003-Drafts.bmp";
            if (File.Exists(path) == false)
            {
                path = InstallationDirectory();
                path += "\\Image\\OL2003-Drafts.bmp";
            }
            imageFile = new System.Drawing.Bitmap(path.Replace('\\', Path.DirectorySeparatorChar));
            this.imgListForPaths.Images.Add("Drafts", imageFile);

            path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles);
            // Unlike the others, this file name has no OL2003- prefix; its key "RSS" is what
            // getFolderTypeKey returns for a folder named "RSS Feeds".
            path += "\\Turbo add-in\\Image\\RSS.bmp";
            if (File.Exists(path) == false)
            {
                path = InstallationDirectory();
                path += "\\Image\\RSS.bmp";
            }
            imageFile = new System.Drawing.Bitmap(path.Replace('\\', Path.DirectorySeparatorChar));
            this.imgListForPaths.Images.Add("RSS", imageFile);
        }
        /// <summary>
        /// Chooses an icon key from a folder's display name and a path. The tests run in order and
        /// each match overwrites imageKey, so the last matching test wins; if none match, the empty
        /// string is returned. Name tests use exact, case-sensitive equality and path tests
        /// case-sensitive substring search.
        /// </summary>
        public string getFolderTypeKey(string subPath, string FullPath)
        {
            string imageKey = "";
            // Splitting on backslash keeps the leading empty parts: "\\Mailbox\Inbox\Projects"
            // gives "", "", "Mailbox", "Inbox", "Projects", five parts. So folders up to two
            // levels below a store take the first branch and deeper ones the second.
            string[] folderPathParts = FullPath.Split('\\');
            if (folderPathParts.Length <= 5)
            {
                if (subPath == "Inbox")
                {
                    imageKey = "Inbox";
                }
                // Substring tests match anywhere in the path. Example: subPath "Tasks" with path
                // "\\Mailbox\Calendar\Tasks" first gets "Tasks", then the Calendar test below
                // overwrites it, so "Calendar" is returned.
                if (subPath == "Tasks" || FullPath.Contains("Tasks"))
                {
                    imageKey = "Tasks";
                }
                if (subPath == "Journal" || FullPath.Contains("Journal"))
                {
                    imageKey = "Journal";
                }
                if (subPath == "Deleted Items")
                {
                    imageKey = "DeletedItems";
                }
                if (subPath == "Sent Items")
                {
                    imageKey = "SentItems";
                }
                if (subPath == "Notes" || FullPath.Contains("Notes"))
                {
                    imageKey = "Notes";
                }
                if (subPath == "Junk E-mail")
                {
                    imageKey = "JunkEmail";
                }
                if (subPath == "Outbox")
                {
                    imageKey = "Outbox";
                }
                if (subPath == "Contacts" || FullPath.Contains("Contacts"))
                {
                    imageKey = "Contacts";
                }
                if (subPath == "Calendar" || FullPath.Contains("Calendar"))
                {
                    imageKey = "Calendar";
                }
                if (subPath == "Drafts")
                {
                    imageKey = "Drafts";
                }
                if (subPath == "RSS Feeds")
                {
                    imageKey = "RSS";
                }
                // These two tests match the literal second arguments LoadTree passes for root
                // nodes, and being last they override any name match.
                if (FullPath.Contains("PersonalFolders"))
                {
                    imageKey = "PersonalFolders";
                }
                if (FullPath.Contains("TopLevelFolders"))
                {
                    imageKey = "TopLevelFolders";
                }
            }
            else
            {
                // Deep folders are keyed only by what their path contains. Example:
                // "\\Mailbox\Inbox\A\Contacts" matches the Inbox test, giving "Subfolders", and
                // then the Contacts test, giving "Contacts".
                if (FullPath.Contains("Calendar"))
                {
                    imageKey = "Calendar";
                }
                if (FullPath.Contains("Inbox") || FullPath.Contains("Deleted Items"))
                {
                    imageKey = "Subfolders";
                }
                if (FullPath.Contains("Contacts"))
                {
                    imageKey = "Contacts";
                }
                if (FullPath.Contains("PersonalFolders"))
                {
                    imageKey = "PersonalFolders";
                }
                if (FullPath.Contains("TopLevelFolders"))
                {
                    imageKey = "TopLevelFolders";
                }
            }
            return imageKey;
        }




        /// <summary>
        /// Close ends the modal dialog without disposing it, so the form and its text boxes are kept.
        /// Ending it by Close rather than Hide also gives the disabled windows back on every system.
        /// With no choice made, the dialog only closes. The second gridrow argument is 0 in checkbox
        /// mode and 1 in selection mode, here and in btndeleteEmail_Click.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // No pick has been recorded, so there is nothing to report and gridrow is not called.
            if (rgData == null)
            {
                this.Close();
            }
            else
            {
                if (treeView1.CheckBoxes == true)
                {
                    try
                    {
                        // Exceptions from gridrow are swallowed, and the dialog closes either way.
                        dupAppointment.gridrow(rgData, 0, 0);
                    }
                    catch (System.Exception)
                    {
                    }
                    this.Close();

                }
                else
                {

                    try
                    {
                        dupAppointment.gridrow(rgData, 1, 0);
                        // AfterSelect has already put this path in the text boxes, so the call
                        // normally finds it there and changes nothing. A null SelectedNode would
                        // throw here and be swallowed, after gridrow has already run.
                        addingTreeNodeDataToTextBox(0, "\\\\" + treeView1.SelectedNode.FullPath);
                    }
                    catch (System.Exception)
                    {
                    }

                    this.Close();
                }

            }
        }

        /// <summary>
        /// Ends the dialog without calling gridrow, so picks made here are not passed on to
        /// dupAppointment.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clears all ten boxes and the stored choice. With a choice present, the dialog stays open
        /// and the tree is unchecked; with none, it calls gridrow and closes.
        /// </summary>
        private void btndeleteEmail_Click(object sender, EventArgs e)
        {
            txtOne.Text = "";
            txtTwo.Text = "";
            txtThree.Text = "";
            txtFour.Text = "";
            txtFive.Text = "";
            txtSix.Text = "";
            txtSeven.Text = "";
            txtEight.Text = "";
            txtNine.Text = "";
            txtTen.Text = "";
            // Set before UncheckAllNodes so the AfterCheck events it raises are ignored; each
            // branch clears it again afterwards.
            AfterCheckFlag = true;
            if (treeView1.CheckBoxes == true)
            {
                if (rgData != null)
                {
                    // Cleared before the call, so gridrow always receives null from this button,
                    // with 1 as the third argument.
                    rgData = null;
                    dupAppointment.gridrow(rgData, 0, 1);
                    UncheckAllNodes(treeView1.Nodes);
                    // Only the in-memory setting is changed; Settings.Save is not called here.
                    Properties.Settings.Default.PathsOfFolder = "";
                    AfterCheckFlag = false;
                }
                else
                {
                    rgData = null;
                    Properties.Settings.Default.PathsOfFolder = "";
                    dupAppointment.gridrow(rgData, 0, 1);
                    AfterCheckFlag = false;
                    // With nothing picked there is nothing to uncheck, so the dialog closes at
                    // once.
                    this.Close();
                }
            }
            else
            {
                if (rgData != null)
                {
                    rgData = null;
                    dupAppointment.gridrow(rgData, 1, 1);
                    // In selection mode no boxes are shown but Checked still changes; any
                    // AfterCheck this raises is ignored because CheckBoxes is false.
                    UncheckAllNodes(treeView1.Nodes);
                    Properties.Settings.Default.PathsOfFolder = "";
                    AfterCheckFlag = false;
                }
                else
                {
                    rgData = null;
                    Properties.Settings.Default.PathsOfFolder = "";
                    dupAppointment.gridrow(rgData, 1, 1);
                    AfterCheckFlag = false;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Needs a path from an earlier pick or toggle. After NewOlFolder closes, the whole tree is
        /// rebuilt from Outlook so the new folder appears.
        /// </summary>
        private void btnNewFolder_Click(object sender, EventArgs e)
        {
            if (fullPath != " " && fullPath != "")
            {
                // fullPath is built from display names with a "\\" prefix, and NewOlFolder
                // receives it in that form.
                NewOlFolder nof = new NewOlFolder(application, fullPath);
                nof.ShowDialog();
                // Raised only for the rebuild, so programmatic check events during it change
                // nothing, and lowered straight after.
                cvNewFolderButtonClicked = true;
                this.populateTreeViewGrid("NewOlFolder");


                cvNewFolderButtonClicked = false;
            }
            else
            {
                MessageBox.Show("Please select a Node.");
            }
        }

        /// <summary>
        /// Selection mode only. Every selection replaces rgData with a fresh one-row table, so only
        /// the last folder selected is reported, while every selected path is still added to the
        /// text boxes. Example: selecting Inbox then Calendar leaves one Calendar row, with txtOne
        /// showing Calendar and txtTwo Inbox.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (treeView1.CheckBoxes == false)
            {

                rgData = new retriveGridData();

                rgData.dtPaths = new DataTable();
                // Only the selection-mode table is named; the checkbox-mode tables built in
                // AfterCheck keep the default name.
                rgData.dtPaths.TableName = "PathForDownload";
                rgData.dtPaths.Columns.Add("FullPath");
                rgData.dtPaths.Columns.Add("OutLookFolders");
                // The C# literal is two backslashes: a node Inbox under root Mailbox gives
                // "\\Mailbox\Inbox".
                string convertFullPath = "\\\\" + e.Node.FullPath;
                fullPath = convertFullPath;
                rgData.dtPaths.Rows.Add(convertFullPath, e.Node.Text ?? "");
                addingTreeNodeDataToTextBox(0, convertFullPath);

            }
        }

        /// <summary>
        /// Handles both user and programmatic check changes. For a programmatic change, a path already
        /// held in one of the text boxes is treated as being unchecked, and any other path as being
        /// checked; a user's change follows the node's own Checked value. Example: with txtOne
        /// holding "\\Mailbox\Calendar", toggling that node removes its row, while toggling
        /// "\\Mailbox\Tasks" adds a row and pushes that path into txtOne.
        /// </summary>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Unknown is the action reported for checks set by code, such as those made by
            // AfterExpand, CheckAllNodes and UncheckAllNodes.
            if (e.Action == TreeViewAction.Unknown)
            {
                if (treeView1.CheckBoxes == true)
                {
                    if (AfterCheckFlag == true)
                    {
                    }
                    else
                    {
                        if (cvNewFolderButtonClicked == true)
                        {
                        }
                        else
                        {
                            // Created on the first check; the table then lives until the delete
                            // button sets rgData to null.
                            if (rgData == null)
                            {
                                rgData = new retriveGridData();
                                rgData.dtPaths = new DataTable();
                                rgData.dtPaths.Columns.Add("FullPath");
                                rgData.dtPaths.Columns.Add("OutLookFolders");

                            }
                            string convertFullPath = "\\\\" + e.Node.FullPath;
                            fullPath = convertFullPath;

                            // Snapshot of the boxes taken before any change; it decides both
                            // whether the path is added or removed and whether it is pushed into a
                            // box.
                            List<string> textBoxPaths = addTextBoxValueForComparingText();
                            // Membership in the boxes, not the node's Checked value, decides here.
                            // With all ten boxes filled a new path gets a row but no box, so
                            // toggling it again by code adds another row.
                            if (!textBoxPaths.Contains(convertFullPath))
                            {
                                rgData.dtPaths.Rows.Add(convertFullPath, e.Node.Text ?? "");

                            }
                            else
                            {
                                List<DataRow> dtRem = new List<DataRow>();
                                foreach (DataRow dtRw in rgData.dtPaths.Rows)
                                {
                                    // Both columns are compared after trimming and lower-casing,
                                    // and only the first matching row is taken.
                                    if (dtRw["FullPath"].ToString().Trim().ToLower() == convertFullPath.Trim().ToLower() && dtRw["OutLookFolders"].ToString().Trim().ToLower() == e.Node.Text.Trim().ToLower())
                                    {
                                        dtRem.Add(dtRw);
                                        break;
                                    }
                                }

                                // Rows are collected first and removed after the loop, so the
                                // collection is not changed while it is being enumerated.
                                foreach (DataRow dtR in dtRem)
                                {
                                    rgData.dtPaths.Rows.Remove(dtR);
                                }
                                // AcceptChanges marks every remaining row Unchanged, so RowState
                                // no longer tells which rows were added.
                                rgData.dtPaths.AcceptChanges();
                            }



                            if (textBoxPaths != null)
                            {
                                // In this branch a path that lost its row stays in its box; only a
                                // new path is pushed.
                                if (!textBoxPaths.Contains(fullPath))
                                {
                                    // The first empty box, scanning from txtOne, decides how far
                                    // entries move. Example: txtOne "A", txtTwo "B", txtThree
                                    // empty; adding "C" leaves C, A, B. If all ten are filled no
                                    // branch matches and the path is not shown.
                                    if (txtOne.Text == "")
                                    {
                                        txtOne.Text = fullPath;
                                    }
                                    else if (txtOne.Text != "" && txtTwo.Text == "")
                                    {
                                        txtTwo.Text = txtOne.Text;
                                        txtOne.Text = fullPath;
                                    }
                                    else if (txtTwo.Text != "" && txtThree.Text == "")
                                    {
                                        txtThree.Text = txtTwo.Text;
                                        txtTwo.Text = txtOne.Text;
                                        txtOne.Text = fullPath;
                                    }
                                    else if (txtThree.Text != "" && txtFour.Text == "")
                                    {
                                        txtFour.Text = txtThree.Text;
                                        txtThree.Text = txtTwo.Text;
                                        txtTwo.Text = txtOne.Text;
                                        txtOne.Text = fullPath;
                                    }
                                    else if (txtFour.Text != "" && txtFive.Text == "")
                                    {
                                        txtFive.Text = txtFour.Text;
                                        txtFour.Text = txtThree.Text;
                                        txtThree.Text = txtTwo.Text;
                                        txtTwo.Text = txtOne.Text;
                                        txtOne.Text = fullPath;
                                    }
                                    else if (txtFive.Text != "" && txtSix.Text == "")
                                    {
                                        txtSix.Text = txtFive.Text;
                                        txtFive.Text = txtFour.Text;
                                        txtFour.Text = txtThree.Text;
                                        txtThree.Text = txtTwo.Text;
                                        txtTwo.Text = txtOne.Text;
                                        txtOne.Text = fullPath;
                                    }
                                    else if (txtSix.Text != "" && txtSeven.Text == "")
                                    {
                                        txtSeven.Text = txtSix.Text;
                                        txtSix.Text = txtFive.Text;
                                        txtFive.Text = txtFour.Text;
                                        txtFour.Text = txtThree.Text;
                                        txtThree.Text = txtTwo.Text;
                                        txtTwo.Text = txtOne.Text;
                                        txtOne.Text = fullPath;
                                    }
                                    else if (txtSeven.Text != "" && txtEight.Text == "")
                                    {
                                        txtEight.Text = txtSeven.Text;
                                        txtSeven.Text = txtSix.Text;
                                        txtSix.Text = txtFive.Text;
                                        txtFive.Text = txtFour.Text;
                                        txtFour.Text = txtThree.Text;
                                        txtThree.Text = txtTwo.Text;
                                        txtTwo.Text = txtOne.Text;
                                        txtOne.Text = fullPath;
                                    }
                                    else if (txtEight.Text != "" && txtNine.Text == "")
                                    {
                                        txtNine.Text = txtEight.Text;
                                        txtEight.Text = txtSeven.Text;
                                        txtSeven.Text = txtSix.Text;
                                        txtSix.Text = txtFive.Text;
                                        txtFive.Text = txtFour.Text;
                                        txtFour.Text = txtThree.Text;
                                        txtThree.Text = txtTwo.Text;
                                        txtTwo.Text = txtOne.Text;
                                        txtOne.Text = fullPath;
                                    }
                                    else if (txtNine.Text != "" && txtTen.Text == "")
                                    {
                                        txtTen.Text = txtNine.Text;
                                        txtNine.Text = txtEight.Text;
                                        txtEight.Text = txtSeven.Text;
                                        txtSeven.Text = txtSix.Text;
                                        txtSix.Text = txtFive.Text;
                                        txtFive.Text = txtFour.Text;
                                        txtFour.Text = txtThree.Text;
                                        txtThree.Text = txtTwo.Text;
                                        txtTwo.Text = txtOne.Text;
                                        txtOne.Text = fullPath;
                                    }

                                }
                            }
                        }

                    }
                  
                }
            }
            else
            {
                // Same rules as the programmatic branch, but the node's Checked value tells a check
                // from an uncheck, so a path checked while all ten boxes were filled is removed
                // again. The clear and new-folder flags do not block it, and an unchecked path is
                // also taken out of the text boxes.
                if (treeView1.CheckBoxes == true)
                {
                    // Same lazy creation as in the programmatic branch.
                    if (rgData == null)
                    {
                        rgData = new retriveGridData();
                        rgData.dtPaths = new DataTable();
                        rgData.dtPaths.Columns.Add("FullPath");
                        rgData.dtPaths.Columns.Add("OutLookFolders");

                    }
                    string convertFullPath = "\\\\" + e.Node.FullPath;
                    fullPath = convertFullPath;

                    List<string> textBoxPaths = addTextBoxValueForComparingText();
                    if (e.Node.Checked)
                    {
                        // A check always adds a row, even when a row for this path already exists.
                        rgData.dtPaths.Rows.Add(convertFullPath, e.Node.Text ?? "");
                    }
                    else
                    {
                        List<DataRow> dtRem = new List<DataRow>();
                        foreach (DataRow dtRw in rgData.dtPaths.Rows)
                        {
                            if (dtRw["FullPath"].ToString().Trim().ToLower() == convertFullPath.Trim().ToLower() && dtRw["OutLookFolders"].ToString().Trim().ToLower() == e.Node.Text.Trim().ToLower())
                            {
                                dtRem.Add(dtRw);
                                break;
                            }
                        }

                        foreach (DataRow dtR in dtRem)
                        {
                            // The path is taken out of the boxes inside the loop, so this happens
                            // only when a matching row was found; a path with no row stays in its
                            // box.
                            removingUnCheckedValueFromTextBoxes(convertFullPath);
                            rgData.dtPaths.Rows.Remove(dtR);
                        }
                        
                        rgData.dtPaths.AcceptChanges();
                    }



                    if (textBoxPaths != null)
                    {
                        // Unchecking never reaches this push, because Checked is false.
                        if (e.Node.Checked && !textBoxPaths.Contains(fullPath))
                        {
                            // Same push-down chain as in the programmatic branch.
                            if (txtOne.Text == "")
                            {
                                txtOne.Text = fullPath;
                            }
                            else if (txtOne.Text != "" && txtTwo.Text == "")
                            {
                                txtTwo.Text = txtOne.Text;
                                txtOne.Text = fullPath;
                            }
                            else if (txtTwo.Text != "" && txtThree.Text == "")
                            {
                                txtThree.Text = txtTwo.Text;
                                txtTwo.Text = txtOne.Text;
                                txtOne.Text = fullPath;
                            }
                            else if (txtThree.Text != "" && txtFour.Text == "")
                            {
                                txtFour.Text = txtThree.Text;
                                txtThree.Text = txtTwo.Text;
                                txtTwo.Text = txtOne.Text;
                                txtOne.Text = fullPath;
                            }
                            else if (txtFour.Text != "" && txtFive.Text == "")
                            {
                                txtFive.Text = txtFour.Text;
                                txtFour.Text = txtThree.Text;
                                txtThree.Text = txtTwo.Text;
                                txtTwo.Text = txtOne.Text;
                                txtOne.Text = fullPath;
                            }
                            else if (txtFive.Text != "" && txtSix.Text == "")
                            {
                                txtSix.Text = txtFive.Text;
                                txtFive.Text = txtFour.Text;
                                txtFour.Text = txtThree.Text;
                                txtThree.Text = txtTwo.Text;
                                txtTwo.Text = txtOne.Text;
                                txtOne.Text = fullPath;
                            }
                            else if (txtSix.Text != "" && txtSeven.Text == "")
                            {
                                txtSeven.Text = txtSix.Text;
                                txtSix.Text = txtFive.Text;
                                txtFive.Text = txtFour.Text;
                                txtFour.Text = txtThree.Text;
                                txtThree.Text = txtTwo.Text;
                                txtTwo.Text = txtOne.Text;
                                txtOne.Text = fullPath;
                            }
                            else if (txtSeven.Text != "" && txtEight.Text == "")
                            {
                                txtEight.Text = txtSeven.Text;
                                txtSeven.Text = txtSix.Text;
                                txtSix.Text = txtFive.Text;
                                txtFive.Text = txtFour.Text;
                                txtFour.Text = txtThree.Text;
                                txtThree.Text = txtTwo.Text;
                                txtTwo.Text = txtOne.Text;
                                txtOne.Text = fullPath;
                            }
                            else if (txtEight.Text != "" && txtNine.Text == "")
                            {
                                txtNine.Text = txtEight.Text;
                                txtEight.Text = txtSeven.Text;
                                txtSeven.Text = txtSix.Text;
                                txtSix.Text = txtFive.Text;
                                txtFive.Text = txtFour.Text;
                                txtFour.Text = txtThree.Text;
                                txtThree.Text = txtTwo.Text;
                                txtTwo.Text = txtOne.Text;
                                txtOne.Text = fullPath;
                            }
                            else if (txtNine.Text != "" && txtTen.Text == "")
                            {
                                txtTen.Text = txtNine.Text;
                                txtNine.Text = txtEight.Text;
                                txtEight.Text = txtSeven.Text;
                                txtSeven.Text = txtSix.Text;
                                txtSix.Text = txtFive.Text;
                                txtFive.Text = txtFour.Text;
                                txtFour.Text = txtThree.Text;
                                txtThree.Text = txtTwo.Text;
                                txtTwo.Text = txtOne.Text;
                                txtOne.Text = fullPath;
                            }

                        }
                    }

                }

            }
        }
        /// <summary>
        /// Looks only at the direct children of the expanded node. In checkbox mode a child whose
        /// path was picked earlier is ticked, and that programmatic check runs AfterCheck, which
        /// records it; in selection mode the path is only listed in the boxes and not added to
        /// rgData. Errors are swallowed.
        /// </summary>
        private void treeView1_AfterExpand(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (treeView1.CheckBoxes == true)
                {

                    foreach (TreeNode treenode in e.Node.Nodes)
                    {
                        // Example: child Calendar under root Mailbox gives "\\mailbox\calendar",
                        // compared by exact string equality.
                        string fullPathComp = "\\\\" + treenode.FullPath.ToString().Trim().ToLower();
                        if (allPathConvertedintoList.Contains(fullPathComp))
                        {
                            treenode.Checked = true;
                        }
                    }
                }
                else
                {

                    foreach (TreeNode treenode in e.Node.Nodes)
                    {
                        string fullPathComp = "\\\\" + treenode.FullPath.ToString().Trim().ToLower();
                        if (allPathConvertedintoList.Contains(fullPathComp))
                        {
                            // The box shows the path in its original case, unlike the lower-cased
                            // form used for matching.
                            string fullPath = "\\\\" + treenode.FullPath.ToString();
                            addingTreeNodeDataToTextBox(0, fullPath);
                        }
                    }
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Each top-level node is checked before its children, whereas CheckChildren sets the
        /// descendants of each child before that child itself.
        /// </summary>
        public void CheckAllNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode treenode in nodes)
            {
                treenode.Checked = true;
                CheckChildren(treenode, true);
            }
        }

        /// <summary>
        /// Uncheck All TreeNodes
        /// </summary>
        public void UncheckAllNodes(TreeNodeCollection nodes)
        {
            // In checkbox mode callers must raise AfterCheckFlag first, or AfterCheck treats each
            // uncheck as a new pick.
            foreach (TreeNode treenode in nodes)
            {
                treenode.Checked = false;
                CheckChildren(treenode, false);
            }
        }
        /// <summary>
        /// Check/Uncheck all children 
        /// </summary>
        private void CheckChildren(TreeNode rootNode, bool isChecked)
        {
            foreach (TreeNode node in rootNode.Nodes)
            {
                // Recursion comes first, so the deepest nodes change before their parents.
                CheckChildren(node, isChecked);
                node.Checked = isChecked;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch
            {
            }
        }
        /// <summary>
        /// Only checkValue 0 does anything; any other value leaves the boxes as they are. A path
        /// already present, compared exactly and case-sensitively, is not added again.
        /// </summary>
        public void addingTreeNodeDataToTextBox(int checkValue,string childFullPath)
        {
            List<string> check = new List<string>();
            string convertFullPath = "";
            if (checkValue == 0)
            {
                convertFullPath = childFullPath;
                check = addTextBoxValueForComparingText();
                if (check != null)
                {
                    if (!check.Contains(convertFullPath))
                    {
                        // Same push-down chain as in treeView1_AfterCheck.
                        if (txtOne.Text == "")
                        {
                            txtOne.Text = convertFullPath;
                        }
                        else if (txtOne.Text != "" && txtTwo.Text == "")
                        {
                            txtTwo.Text = txtOne.Text;
                            txtOne.Text = convertFullPath;
                        }
                        else if (txtTwo.Text != "" && txtThree.Text == "")
                        {
                            txtThree.Text = txtTwo.Text;
                            txtTwo.Text = txtOne.Text;
                            txtOne.Text = convertFullPath;
                        }
                        else if (txtThree.Text != "" && txtFour.Text == "")
                        {
                            txtFour.Text = txtThree.Text;
                            txtThree.Text = txtTwo.Text;
                            txtTwo.Text = txtOne.Text;
                            txtOne.Text = convertFullPath;
                        }
                        else if (txtFour.Text != "" && txtFive.Text == "")
                        {
                            txtFive.Text = txtFour.Text;
                            txtFour.Text = txtThree.Text;
                            txtThree.Text = txtTwo.Text;
                            txtTwo.Text = txtOne.Text;
                            txtOne.Text = convertFullPath;
                        }
                        else if (txtFive.Text != "" && txtSix.Text == "")
                        {
                            txtSix.Text = txtFive.Text;
                            txtFive.Text = txtFour.Text;
                            txtFour.Text = txtThree.Text;
                            txtThree.Text = txtTwo.Text;
                            txtTwo.Text = txtOne.Text;
                            txtOne.Text = convertFullPath;
                        }
                        else if (txtSix.Text != "" && txtSeven.Text == "")
                        {
                            txtSeven.Text = txtSix.Text;
                            txtSix.Text = txtFive.Text;
                            txtFive.Text = txtFour.Text;
                            txtFour.Text = txtThree.Text;
                            txtThree.Text = txtTwo.Text;
                            txtTwo.Text = txtOne.Text;
                            txtOne.Text = convertFullPath;
                        }
                        else if (txtSeven.Text != "" && txtEight.Text == "")
                        {
                            txtEight.Text = txtSeven.Text;
                            txtSeven.Text = txtSix.Text;
                            txtSix.Text = txtFive.Text;
                            txtFive.Text = txtFour.Text;
                            txtFour.Text = txtThree.Text;
                            txtThree.Text = txtTwo.Text;
                            txtTwo.Text = txtOne.Text;
                            txtOne.Text = convertFullPath;
                        }
                        else if (txtEight.Text != "" && txtNine.Text == "")
                        {
                            txtNine.Text = txtEight.Text;
                            txtEight.Text = txtSeven.Text;
                            txtSeven.Text = txtSix.Text;
                            txtSix.Text = txtFive.Text;
                            txtFive.Text = txtFour.Text;
                            txtFour.Text = txtThree.Text;
                            txtThree.Text = txtTwo.Text;
                            txtTwo.Text = txtOne.Text;
                            txtOne.Text = convertFullPath;
                        }
                        else if (txtNine.Text != "" && txtTen.Text == "")
                        {
                            txtTen.Text = txtNine.Text;
                            txtNine.Text = txtEight.Text;
                            txtEight.Text = txtSeven.Text;
                            txtSeven.Text = txtSix.Text;
                            txtSix.Text = txtFive.Text;
                            txtFive.Text = txtFour.Text;
                            txtFour.Text = txtThree.Text;
                            txtThree.Text = txtTwo.Text;
                            txtTwo.Text = txtOne.Text;
                            txtOne.Text = convertFullPath;
                        }


                    }
                }
            }

           
        }

        /// <summary>
        /// Returns the non-empty boxes from txtOne to txtTen in order. The result is never null;
        /// with all boxes empty it is an empty list. Callers search it with case-sensitive
        /// equality.
        /// </summary>
        public List<string> addTextBoxValueForComparingText()
        {

            List<string> fullPathTextBox = new List<string>();
            if (txtOne.Text != "")
            {
                fullPathTextBox.Add(txtOne.Text);
            }
            if (txtTwo.Text != "")
            {
                fullPathTextBox.Add(txtTwo.Text);
            }
            if (txtThree.Text != "")
            {
                fullPathTextBox.Add(txtThree.Text);
            }
            if (txtFour.Text != "")
            {
                fullPathTextBox.Add(txtFour.Text);
            }
            if (txtFive.Text != "")
            {
                fullPathTextBox.Add(txtFive.Text);
            }
            if (txtSix.Text != "")
            {
                fullPathTextBox.Add(txtSix.Text);
            }
            if (txtSeven.Text != "")
            {
                fullPathTextBox.Add(txtSeven.Text);
            }
            if (txtEight.Text != "")
            {
                fullPathTextBox.Add(txtEight.Text);
            }
            if (txtNine.Text != "")
            {
                fullPathTextBox.Add(txtNine.Text);
            }
            if (txtTen.Text != "")
            {
                fullPathTextBox.Add(txtTen.Text);
            }
            return (fullPathTextBox);
        }

       

        /// <summary>
        /// Finds the box holding the path and moves each later box up one place. The first chain
        /// tests txtOne to txtSeven; the second, run afterwards on the already moved values, tests
        /// txtEight to txtTen. Example: with A, B, C in the first three boxes, removing B leaves A,
        /// C and the rest empty. A path in no box changes nothing.
        /// </summary>
        public void removingUnCheckedValueFromTextBoxes(string convertFullPath)
        {
            if (convertFullPath == txtOne.Text)
            {
                txtOne.Text = txtTwo.Text;
                txtTwo.Text = txtThree.Text;
                txtThree.Text = txtFour.Text;
                txtFour.Text = txtFive.Text;
                txtFive.Text = txtSix.Text;
                txtSix.Text = txtSeven.Text;
                txtSeven.Text = txtEight.Text;
                txtEight.Text = txtNine.Text;
                txtNine.Text = txtTen.Text;

            }
            else if (convertFullPath == txtTwo.Text)
            {
                txtTwo.Text = txtThree.Text;
                txtThree.Text = txtFour.Text;
                txtFour.Text = txtFive.Text;
                txtFive.Text = txtSix.Text;
                txtSix.Text = txtSeven.Text;
                txtSeven.Text = txtEight.Text;
                txtEight.Text = txtNine.Text;
                txtNine.Text = txtTen.Text;

            }
            else if (convertFullPath == txtThree.Text)
            {
                txtThree.Text = txtFour.Text;
                txtFour.Text = txtFive.Text;
                txtFive.Text = txtSix.Text;
                txtSix.Text = txtSeven.Text;
                txtSeven.Text = txtEight.Text;
                txtEight.Text = txtNine.Text;
                txtNine.Text = txtTen.Text;

            }
            else if (convertFullPath == txtFour.Text)
            {
                txtFour.Text = txtFive.Text;
                txtFive.Text = txtSix.Text;
                txtSix.Text = txtSeven.Text;
                txtSeven.Text = txtEight.Text;
                txtEight.Text = txtNine.Text;
                txtNine.Text = txtTen.Text;

            }
            else if (convertFullPath == txtFive.Text)
            {
                txtFive.Text = txtSix.Text;
                txtSix.Text = txtSeven.Text;
                txtSeven.Text = txtEight.Text;
                txtEight.Text = txtNine.Text;
                txtNine.Text = txtTen.Text;

            }
            else if (convertFullPath == txtSix.Text)
            {
                txtSix.Text = txtSeven.Text;
                txtSeven.Text = txtEight.Text;
                txtEight.Text = txtNine.Text;
                txtNine.Text = txtTen.Text;

            }
            else if (convertFullPath == txtSeven.Text)
            {
                txtSeven.Text = txtEight.Text;
                txtEight.Text = txtNine.Text;
                txtNine.Text = txtTen.Text;

            }
            if (convertFullPath == txtEight.Text)
            {
                txtEight.Text = txtNine.Text;
                txtNine.Text = txtTen.Text;

            }
            else if (convertFullPath == txtNine.Text)
            {
                txtNine.Text = txtTen.Text;

            }
            else if (convertFullPath == txtTen.Text)
            {
                // The last box has nothing below it to move up, so it is simply emptied.
                txtTen.Text = "";

            }
            // Each move up leaves the last path in both txtNine and txtTen; the copy in txtTen goes.
            if (txtNine.Text == txtTen.Text)
            {
                txtTen.Text = "";
            }
        }

       

        private void ChooseFolder_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// CodeBase is a file URI for the place the assembly was loaded from; Uri.LocalPath turns
        /// it back into a local path, whose directory part is returned.
        /// </summary>
        public string InstallationDirectory()
        {
            //Extract the folder path of the installed file
            string path = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
            return path;
        }

        /// <summary>
        /// Opens a PST file as a store through a new Application, takes the store whose display
        /// name is pstName, collects the mail items from each of its top-level folders and their
        /// subfolders, adds each top-level FolderPath to paths and then removes the store again.
        /// </summary>
        private IEnumerable<MailItem> readPst(string pstFilePath, string pstName)
        {
            List<MailItem> mailList = new List<MailItem>();
            Outlook.Application app = new Microsoft.Office.Interop.Outlook.ApplicationClass();
            Outlook.NameSpace ns = app.GetNamespace("MAPI");

            ns.AddStore(pstFilePath);
            String DisplayName = null;
            String newPSTFilePath = null;
            String storeID = null;
            foreach (Outlook.Store mapiStore in ns.Stores)
            {
                DisplayName = mapiStore.DisplayName;
                newPSTFilePath = mapiStore.FilePath;
                storeID = mapiStore.StoreID;
            }
            // The Stores indexer accepts a display name, so pstName has to match the name under
            // which the file was mounted.
            var root = ns.Stores[pstName].GetRootFolder();
            var filesInbox = root.Folders;
            foreach (Folder fileInbox in filesInbox)
            {
                ExtractItems(mailList, fileInbox);
                paths.Add(fileInbox.FolderPath.ToString());
            }
            // RemoveStore takes the root folder of the store rather than the file path.
            ns.RemoveStore(root);
            return mailList;
        }

        /// <summary>
        /// Recursive walk that keeps only items that are MailItem; appointments, contacts and other
        /// item types in the same folders are passed over.
        /// </summary>
        private static void ExtractItems(List<MailItem> mailItems, Folder folder)
        {
            var folderItems = folder.Items;
            foreach (var item in folderItems)
            {
                if (item is MailItem)
                {
                    var mail = item as MailItem;
                    mailItems.Add(mail);
                }
            }
            foreach (Folder sub in folder.Folders)
            {
                ExtractItems(mailItems, sub);
            }
        }

        /// <summary>
        /// Logs on without a dialog in a new session, since the last Logon argument is true, and
        /// walks every top-level folder with GetFolders, logging each path.
        /// </summary>
        public void check()
        {
            Outlook.Application Application = new Outlook.Application();
            //Building the nameSpce object that is required to  access the different outlook  objects 

            Outlook.NameSpace NameSpace = Application.GetNamespace("MAPI");

            NameSpace.Logon(System.Reflection.Missing.Value, System.Reflection.Missing.Value, false, true);
            foreach (Outlook.MAPIFolder folder in NameSpace.Folders)
            {
                GetFolders(folder);
            }

        }
        /// <summary>
        /// Adds each child's FolderPath before recursing into it, and a folder with no children
        /// also adds its own FullFolderPath. Example: top folder R with one childless folder L
        /// records L's FolderPath from R's loop and then L's FullFolderPath from the call on L.
        /// </summary>
        public void GetFolders(Outlook.MAPIFolder folder)
        {
            if (folder.Folders.Count == 0)
            {
                string path = folder.FullFolderPath;

                paths.Add(path);
                LogMessage("path" + path);

            }
            foreach (Outlook.MAPIFolder subFolder in folder.Folders)
            {
                paths.Add(subFolder.FolderPath);
                LogMessage(" subFolder path" + subFolder.FolderPath);
                GetFolders(subFolder);
            }

        }

        /// <summary>
        /// Looks for the current user's default mail profile in the registry. A missing key makes
        /// OpenSubKey return null and the next line throw, which shows a stop message and ends the
        /// application; a missing value just returns the default 0 and raises nothing.
        /// </summary>
        public void ReadPSTFromRegedit()
        {
            String strKeyName = @"Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles";
            String strValueName = "DefaultProfile";

            RegistryKey key = null;
            try
            {
                key = Registry.CurrentUser.OpenSubKey(strKeyName);
                String profileName = key.GetValue(strValueName, 0).ToString();
                key.Close();
            }
            catch (System.Exception)
            {
                this.Visible = true;
                MessageBox.Show("This user does not have an Outlook profile", "",
                MessageBoxButtons.OK, MessageBoxIcon.Stop);
                // Application.Exit asks all message loops to end and closes their forms.
                System.Windows.Forms.Application.Exit();
            }

        }
        /// <summary>
        /// Walks every store in the caller's session and lists the folders below each store's root
        /// into paths; the roots themselves are not added.
        /// </summary>
        public void getDataFromStore()
        {


            Outlook.Folder docFolder = null;
            Outlook.Stores Folders = application.Session.Stores;
            foreach (Outlook.Store documentFolder in Folders)
            {
                docFolder = (Outlook.Folder)documentFolder.GetRootFolder();
                EnumerateFolders(docFolder);
            }


        }

        /// <summary>
        /// Appends one entry per call: a timestamp line, the text, and a dashed separator line, to
        /// a fixed log file that AppendText creates when absent. Any failure, such as a missing
        /// drive, is ignored, so logging never interrupts the caller.
        /// </summary>
        public void LogMessage(string contents)
        {

            StreamWriter sw = null;
            try
            {
                sw = File.AppendText(@"D:\ProcessLog.log");
                sw.Write(DateTime.Now.ToString() + ":" + Environment.NewLine);
                sw.Write(contents);
                sw.Write(Environment.NewLine);
                sw.Write("------------------------------------------------------------");
                sw.Write(Environment.NewLine);
                sw.Flush();
                sw.Close();
            }
            catch
            {
            }
            finally
            {
                if (sw != null)
                    sw.Close();
                sw = null;
            }

        }
    }
}
