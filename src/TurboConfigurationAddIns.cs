using System;
using System.Windows.Forms;
using Duplicate_Appointment_Remover;

namespace TurboAddinMerge
{
    /// <summary>
    /// The configuration window: shows the DuplicatesAppointment page inside it, and its Apply, OK
    /// and Cancel act on that page. The buttons are created before the page, whose handlers enable
    /// and disable them.
    /// </summary>
    public class TurboConfigurationAddIns : Form
    {
        public System.Windows.Forms.Button btnApplyChanges;
        public System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.Button btnOk;

        Microsoft.Office.Interop.Outlook.Application application;
        DuplicatesAppointment cvDuplicatesAppointment;

        public TurboConfigurationAddIns(Microsoft.Office.Interop.Outlook.Application app)
        {
            InitializeComponent();
            application = app;
            cvDuplicatesAppointment = new DuplicatesAppointment(application, this);
            cvDuplicatesAppointment.TopLevel = false;
            // The page gets only the room above its own OK, Cancel and Apply, where the window's stand.
            cvDuplicatesAppointment.Height = btnOk.Top;
            this.Controls.Add(cvDuplicatesAppointment);
        }

        /// <summary>
        /// Holds the buttons of a DuplicatesAppointment page shown on its own, without a window.
        /// </summary>
        public TurboConfigurationAddIns(Button apply, Button cancel, Button ok)
        {
            btnApplyChanges = apply;
            btnCancel = cancel;
            btnOk = ok;
        }

        private void InitializeComponent()
        {
            this.btnApplyChanges = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(293, 499);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(383, 499);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnApplyChanges
            // 
            this.btnApplyChanges.Location = new System.Drawing.Point(479, 499);
            this.btnApplyChanges.Name = "btnApplyChanges";
            this.btnApplyChanges.Size = new System.Drawing.Size(75, 23);
            this.btnApplyChanges.TabIndex = 2;
            this.btnApplyChanges.Text = "Apply";
            this.btnApplyChanges.UseVisualStyleBackColor = true;
            this.btnApplyChanges.Click += new System.EventHandler(this.btnApplyChanges_Click);
            // 
            // TurboConfigurationAddIns
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(599, 529);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApplyChanges);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "TurboConfigurationAddIns";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Turbo Add-ins Configuration";
            this.Load += new System.EventHandler(this.TurboConfigurationAddIns_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The page is shown once the window opens, not before: a form already shown when a modal
        /// window opens is disabled with the other open forms.
        /// </summary>
        private void TurboConfigurationAddIns_Load(object sender, EventArgs e)
        {
            cvDuplicatesAppointment.Show();
        }

        private void btnApplyChanges_Click(object sender, EventArgs e)
        {
            cvDuplicatesAppointment.Duplicates_Appointment_Apply();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            cvDuplicatesAppointment.Duplicates_Appointment_Ok();
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            cvDuplicatesAppointment.Duplicates_Appointment_Cancel();
            this.Close();
        }
    }
}
