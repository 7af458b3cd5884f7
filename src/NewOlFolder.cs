/*
 * Collects a folder name; OK, or Enter through AcceptButton, hands the application, the stored
 * parent path and the text as typed to SaveEmailsAttachments.createNewFolder and closes, while
 * Cancel or Escape just closes.
 */
using System;
using System.Windows.Forms;

namespace Duplicate_Appointment_Remover
{
    /// <summary>
    /// Asks for a folder name; OK creates that folder under the folder at pathOfFolder.
    /// </summary>
    public class NewOlFolder : Form
    {
        private System.Windows.Forms.Label lblNameOfFolder;
        private System.Windows.Forms.TextBox txtNameOfFolder;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        Microsoft.Office.Interop.Outlook.Application application;
        string pathOfFolder;

        public NewOlFolder(Microsoft.Office.Interop.Outlook.Application app, string Path)
        {
            InitializeComponent();
            application = app;
            pathOfFolder = Path;
        }

        private void InitializeComponent()
        {
            this.lblNameOfFolder = new System.Windows.Forms.Label();
            this.txtNameOfFolder = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblNameOfFolder
            // 
            this.lblNameOfFolder.AutoSize = true;
            this.lblNameOfFolder.Location = new System.Drawing.Point(12, 15);
            this.lblNameOfFolder.Name = "lblNameOfFolder";
            this.lblNameOfFolder.Text = "Name:";
            // 
            // txtNameOfFolder
            // 
            this.txtNameOfFolder.Location = new System.Drawing.Point(60, 12);
            this.txtNameOfFolder.Name = "txtNameOfFolder";
            this.txtNameOfFolder.Size = new System.Drawing.Size(220, 20);
            this.txtNameOfFolder.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(124, 44);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(205, 44);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // NewOlFolder
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(292, 79);
            this.Controls.Add(this.lblNameOfFolder);
            this.Controls.Add(this.txtNameOfFolder);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewOlFolder";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Folder";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // If createNewFolder throws, Close is not reached and the dialog stays open.
            new SaveEmailsAttachments(application, pathOfFolder, txtNameOfFolder.Text).createNewFolder();
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
