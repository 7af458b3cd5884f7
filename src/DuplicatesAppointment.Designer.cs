namespace Duplicate_Appointment_Remover
{
    partial class DuplicatesAppointment
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Collections.Generic.Dictionary<string, bool> collectionOfUserConfigFile = new System.Collections.Generic.Dictionary<string, bool>();
        private System.Collections.Generic.Dictionary<string, string> collectionOfUserConfigFileFortxt = new System.Collections.Generic.Dictionary<string, string>();
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tabDuplicateEmails = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.gbDataToCompare = new System.Windows.Forms.GroupBox();
            this.cbRequiredAttendees = new System.Windows.Forms.CheckBox();
            this.cbRecurrences = new System.Windows.Forms.CheckBox();
            this.cbCategories = new System.Windows.Forms.CheckBox();
            this.cbBody = new System.Windows.Forms.CheckBox();
            this.cbEnd = new System.Windows.Forms.CheckBox();
            this.cbStart = new System.Windows.Forms.CheckBox();
            this.cbLocation = new System.Windows.Forms.CheckBox();
            this.cbSubject = new System.Windows.Forms.CheckBox();
            this.gbHandlingDuplicates = new System.Windows.Forms.GroupBox();
            this.lblMoveDuplicate = new System.Windows.Forms.Label();
            this.txtMoveDuplicates = new System.Windows.Forms.TextBox();
            this.btnHDChooseFolder = new System.Windows.Forms.Button();
            this.rbtnMoveDuplicates = new System.Windows.Forms.RadioButton();
            this.rbtnDeleteDuplicates = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.btnRemoveNow = new System.Windows.Forms.Button();
            this.pbRemoveDuplicates = new System.Windows.Forms.ProgressBar();
            this.lblFolderProgress = new System.Windows.Forms.Label();
            this.gbWhereToScan = new System.Windows.Forms.GroupBox();
            this.btnChooseFolder = new System.Windows.Forms.Button();
            this.btnChooseMultiFolder = new System.Windows.Forms.Button();
            this.dgvOutlookFolder = new System.Windows.Forms.DataGridView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lblStatusOnOff_DuplicateAppointment = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.txtAdvanceSeconds = new System.Windows.Forms.TextBox();
            this.txtMaxDuplicates = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.tabDuplicateEmails.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.gbDataToCompare.SuspendLayout();
            this.gbHandlingDuplicates.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.gbWhereToScan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOutlookFolder)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tabDuplicateEmails);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(9, 12);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(581, 480);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Turbo add-ins Configuration";
            // 
            // tabDuplicateEmails
            // 
            this.tabDuplicateEmails.Controls.Add(this.tabPage1);
            this.tabDuplicateEmails.Controls.Add(this.tabPage2);
            this.tabDuplicateEmails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabDuplicateEmails.Location = new System.Drawing.Point(8, 24);
            this.tabDuplicateEmails.Name = "tabDuplicateEmails";
            this.tabDuplicateEmails.SelectedIndex = 0;
            this.tabDuplicateEmails.Size = new System.Drawing.Size(566, 444);
            this.tabDuplicateEmails.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.gbDataToCompare);
            this.tabPage1.Controls.Add(this.gbHandlingDuplicates);
            this.tabPage1.Controls.Add(this.groupBox5);
            this.tabPage1.Controls.Add(this.gbWhereToScan);
            this.tabPage1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(558, 415);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Emails ";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // gbDataToCompare
            // 
            this.gbDataToCompare.Controls.Add(this.cbRequiredAttendees);
            this.gbDataToCompare.Controls.Add(this.cbRecurrences);
            this.gbDataToCompare.Controls.Add(this.cbCategories);
            this.gbDataToCompare.Controls.Add(this.cbBody);
            this.gbDataToCompare.Controls.Add(this.cbEnd);
            this.gbDataToCompare.Controls.Add(this.cbStart);
            this.gbDataToCompare.Controls.Add(this.cbLocation);
            this.gbDataToCompare.Controls.Add(this.cbSubject);
            this.gbDataToCompare.Location = new System.Drawing.Point(6, 115);
            this.gbDataToCompare.Name = "gbDataToCompare";
            this.gbDataToCompare.Size = new System.Drawing.Size(546, 111);
            this.gbDataToCompare.TabIndex = 1;
            this.gbDataToCompare.TabStop = false;
            this.gbDataToCompare.Text = "Data to Compare ";
            // 
            // cbRequiredAttendees
            // 
            this.cbRequiredAttendees.AutoSize = true;
            this.cbRequiredAttendees.Location = new System.Drawing.Point(328, 54);
            this.cbRequiredAttendees.Name = "cbRequiredAttendees";
            this.cbRequiredAttendees.Size = new System.Drawing.Size(147, 20);
            this.cbRequiredAttendees.TabIndex = 7;
            this.cbRequiredAttendees.Text = "Required Attendees";
            this.cbRequiredAttendees.UseVisualStyleBackColor = true;
            this.cbRequiredAttendees.CheckedChanged += new System.EventHandler(this.cbRequiredAttendees_CheckedChanged);
            // 
            // cbRecurrences
            // 
            this.cbRecurrences.AutoSize = true;
            this.cbRecurrences.Location = new System.Drawing.Point(328, 23);
            this.cbRecurrences.Name = "cbRecurrences";
            this.cbRecurrences.Size = new System.Drawing.Size(104, 20);
            this.cbRecurrences.TabIndex = 6;
            this.cbRecurrences.Text = "Recurrences";
            this.cbRecurrences.UseVisualStyleBackColor = true;
            this.cbRecurrences.CheckedChanged += new System.EventHandler(this.cbRecurrences_CheckedChanged);
            // 
            // cbCategories
            // 
            this.cbCategories.AutoSize = true;
            this.cbCategories.Location = new System.Drawing.Point(169, 85);
            this.cbCategories.Name = "cbCategories";
            this.cbCategories.Size = new System.Drawing.Size(93, 20);
            this.cbCategories.TabIndex = 5;
            this.cbCategories.Text = "Categories";
            this.cbCategories.UseVisualStyleBackColor = true;
            this.cbCategories.CheckedChanged += new System.EventHandler(this.cbCategories_CheckedChanged);
            // 
            // cbBody
            // 
            this.cbBody.AutoSize = true;
            this.cbBody.Location = new System.Drawing.Point(169, 53);
            this.cbBody.Name = "cbBody";
            this.cbBody.Size = new System.Drawing.Size(59, 20);
            this.cbBody.TabIndex = 4;
            this.cbBody.Text = "Body";
            this.cbBody.UseVisualStyleBackColor = true;
            this.cbBody.CheckedChanged += new System.EventHandler(this.cbBody_CheckedChanged);
            // 
            // cbEnd
            // 
            this.cbEnd.AutoSize = true;
            this.cbEnd.Location = new System.Drawing.Point(169, 22);
            this.cbEnd.Name = "cbEnd";
            this.cbEnd.Size = new System.Drawing.Size(51, 20);
            this.cbEnd.TabIndex = 3;
            this.cbEnd.Text = "End";
            this.cbEnd.UseVisualStyleBackColor = true;
            this.cbEnd.CheckedChanged += new System.EventHandler(this.cbEnd_CheckedChanged);
            // 
            // cbStart
            // 
            this.cbStart.AutoSize = true;
            this.cbStart.Location = new System.Drawing.Point(9, 85);
            this.cbStart.Name = "cbStart";
            this.cbStart.Size = new System.Drawing.Size(54, 20);
            this.cbStart.TabIndex = 2;
            this.cbStart.Text = "Start";
            this.cbStart.UseVisualStyleBackColor = true;
            this.cbStart.CheckedChanged += new System.EventHandler(this.cbStart_CheckedChanged);
            // 
            // cbLocation
            // 
            this.cbLocation.AutoSize = true;
            this.cbLocation.Location = new System.Drawing.Point(9, 53);
            this.cbLocation.Name = "cbLocation";
            this.cbLocation.Size = new System.Drawing.Size(78, 20);
            this.cbLocation.TabIndex = 1;
            this.cbLocation.Text = "Location";
            this.cbLocation.UseVisualStyleBackColor = true;
            this.cbLocation.CheckedChanged += new System.EventHandler(this.cbLocation_CheckedChanged);
            // 
            // cbSubject
            // 
            this.cbSubject.AutoSize = true;
            this.cbSubject.Location = new System.Drawing.Point(9, 22);
            this.cbSubject.Name = "cbSubject";
            this.cbSubject.Size = new System.Drawing.Size(72, 20);
            this.cbSubject.TabIndex = 0;
            this.cbSubject.Text = "Subject";
            this.cbSubject.UseVisualStyleBackColor = true;
            this.cbSubject.CheckedChanged += new System.EventHandler(this.cbSubject_CheckedChanged);
            // 
            // gbHandlingDuplicates
            // 
            this.gbHandlingDuplicates.Controls.Add(this.lblMoveDuplicate);
            this.gbHandlingDuplicates.Controls.Add(this.txtMoveDuplicates);
            this.gbHandlingDuplicates.Controls.Add(this.btnHDChooseFolder);
            this.gbHandlingDuplicates.Controls.Add(this.rbtnMoveDuplicates);
            this.gbHandlingDuplicates.Controls.Add(this.rbtnDeleteDuplicates);
            this.gbHandlingDuplicates.Location = new System.Drawing.Point(3, 232);
            this.gbHandlingDuplicates.Name = "gbHandlingDuplicates";
            this.gbHandlingDuplicates.Size = new System.Drawing.Size(546, 72);
            this.gbHandlingDuplicates.TabIndex = 1;
            this.gbHandlingDuplicates.TabStop = false;
            this.gbHandlingDuplicates.Text = "Handling Duplicates";
            // 
            // lblMoveDuplicate
            // 
            this.lblMoveDuplicate.AutoSize = true;
            this.lblMoveDuplicate.Location = new System.Drawing.Point(187, 11);
            this.lblMoveDuplicate.Name = "lblMoveDuplicate";
            this.lblMoveDuplicate.Size = new System.Drawing.Size(0, 16);
            this.lblMoveDuplicate.TabIndex = 51;
            // 
            // txtMoveDuplicates
            // 
            this.txtMoveDuplicates.Location = new System.Drawing.Point(172, 44);
            this.txtMoveDuplicates.Name = "txtMoveDuplicates";
            this.txtMoveDuplicates.ReadOnly = true;
            this.txtMoveDuplicates.Size = new System.Drawing.Size(194, 22);
            this.txtMoveDuplicates.TabIndex = 50;
            // 
            // btnHDChooseFolder
            // 
            this.btnHDChooseFolder.Location = new System.Drawing.Point(382, 40);
            this.btnHDChooseFolder.Name = "btnHDChooseFolder";
            this.btnHDChooseFolder.Size = new System.Drawing.Size(148, 26);
            this.btnHDChooseFolder.TabIndex = 49;
            this.btnHDChooseFolder.Text = "Choose Folder..";
            this.btnHDChooseFolder.UseVisualStyleBackColor = true;
            this.btnHDChooseFolder.Click += new System.EventHandler(this.btnHDChooseFolder_Click);
            // 
            // rbtnMoveDuplicates
            // 
            this.rbtnMoveDuplicates.AutoSize = true;
            this.rbtnMoveDuplicates.Location = new System.Drawing.Point(9, 46);
            this.rbtnMoveDuplicates.Name = "rbtnMoveDuplicates";
            this.rbtnMoveDuplicates.Size = new System.Drawing.Size(166, 20);
            this.rbtnMoveDuplicates.TabIndex = 1;
            this.rbtnMoveDuplicates.TabStop = true;
            this.rbtnMoveDuplicates.Text = "Move the duplicates to :";
            this.rbtnMoveDuplicates.UseVisualStyleBackColor = true;
            this.rbtnMoveDuplicates.CheckedChanged += new System.EventHandler(this.rbtnMoveDuplicates_CheckedChanged);
            // 
            // rbtnDeleteDuplicates
            // 
            this.rbtnDeleteDuplicates.AutoSize = true;
            this.rbtnDeleteDuplicates.Location = new System.Drawing.Point(9, 22);
            this.rbtnDeleteDuplicates.Name = "rbtnDeleteDuplicates";
            this.rbtnDeleteDuplicates.Size = new System.Drawing.Size(155, 20);
            this.rbtnDeleteDuplicates.TabIndex = 0;
            this.rbtnDeleteDuplicates.TabStop = true;
            this.rbtnDeleteDuplicates.Text = "Delete the duplicates ";
            this.rbtnDeleteDuplicates.UseVisualStyleBackColor = true;
            this.rbtnDeleteDuplicates.CheckedChanged += new System.EventHandler(this.rbtnDeleteDuplicates_CheckedChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.btnRemoveNow);
            this.groupBox5.Controls.Add(this.pbRemoveDuplicates);
            this.groupBox5.Controls.Add(this.lblFolderProgress);
            this.groupBox5.Location = new System.Drawing.Point(5, 309);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(546, 92);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Remove Duplicates";
            // 
            // btnRemoveNow
            // 
            this.btnRemoveNow.Location = new System.Drawing.Point(380, 12);
            this.btnRemoveNow.Name = "btnRemoveNow";
            this.btnRemoveNow.Size = new System.Drawing.Size(148, 26);
            this.btnRemoveNow.TabIndex = 50;
            this.btnRemoveNow.Text = "Remove Now ";
            this.btnRemoveNow.UseVisualStyleBackColor = true;
            this.btnRemoveNow.Click += new System.EventHandler(this.btnRemoveNow_Click);
            // 
            // pbRemoveDuplicates
            // 
            this.pbRemoveDuplicates.Location = new System.Drawing.Point(10, 54);
            this.pbRemoveDuplicates.Name = "pbRemoveDuplicates";
            this.pbRemoveDuplicates.Size = new System.Drawing.Size(515, 23);
            this.pbRemoveDuplicates.TabIndex = 1;
            // 
            // lblFolderProgress
            // 
            this.lblFolderProgress.AutoSize = true;
            this.lblFolderProgress.Location = new System.Drawing.Point(7, 22);
            this.lblFolderProgress.Name = "lblFolderProgress";
            this.lblFolderProgress.Size = new System.Drawing.Size(0, 16);
            this.lblFolderProgress.TabIndex = 0;
            // 
            // gbWhereToScan
            // 
            this.gbWhereToScan.Controls.Add(this.btnChooseFolder);
            this.gbWhereToScan.Controls.Add(this.btnChooseMultiFolder);
            this.gbWhereToScan.Controls.Add(this.dgvOutlookFolder);
            this.gbWhereToScan.Location = new System.Drawing.Point(6, 6);
            this.gbWhereToScan.Name = "gbWhereToScan";
            this.gbWhereToScan.Size = new System.Drawing.Size(546, 109);
            this.gbWhereToScan.TabIndex = 0;
            this.gbWhereToScan.TabStop = false;
            this.gbWhereToScan.Text = "Where to Scan";
            // 
            // btnChooseFolder
            // 
            this.btnChooseFolder.Location = new System.Drawing.Point(379, 21);
            this.btnChooseFolder.Name = "btnChooseFolder";
            this.btnChooseFolder.Size = new System.Drawing.Size(145, 26);
            this.btnChooseFolder.TabIndex = 48;
            this.btnChooseFolder.Text = "Choose &Folder..";
            this.btnChooseFolder.UseVisualStyleBackColor = true;
            this.btnChooseFolder.Click += new System.EventHandler(this.btnChooseFolder_Click);
            // 
            // btnChooseMultiFolder
            // 
            this.btnChooseMultiFolder.Location = new System.Drawing.Point(379, 71);
            this.btnChooseMultiFolder.Name = "btnChooseMultiFolder";
            this.btnChooseMultiFolder.Size = new System.Drawing.Size(148, 26);
            this.btnChooseMultiFolder.TabIndex = 47;
            this.btnChooseMultiFolder.Text = "Choose &Multi Folder..";
            this.btnChooseMultiFolder.UseVisualStyleBackColor = true;
            this.btnChooseMultiFolder.Click += new System.EventHandler(this.btnChooseMultiFolder_Click);
            // 
            // dgvOutlookFolder
            // 
            this.dgvOutlookFolder.AllowUserToAddRows = false;
            this.dgvOutlookFolder.AllowUserToDeleteRows = false;
            this.dgvOutlookFolder.AllowUserToResizeColumns = false;
            this.dgvOutlookFolder.AllowUserToResizeRows = false;
            this.dgvOutlookFolder.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOutlookFolder.ColumnHeadersVisible = false;
            this.dgvOutlookFolder.Location = new System.Drawing.Point(6, 21);
            this.dgvOutlookFolder.Name = "dgvOutlookFolder";
            this.dgvOutlookFolder.ReadOnly = true;
            this.dgvOutlookFolder.RowHeadersVisible = false;
            this.dgvOutlookFolder.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvOutlookFolder.Size = new System.Drawing.Size(349, 78);
            this.dgvOutlookFolder.TabIndex = 46;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.lblStatusOnOff_DuplicateAppointment);
            this.tabPage2.Controls.Add(this.groupBox6);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(558, 415);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Advanced";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // lblStatusOnOff_DuplicateAppointment
            // 
            this.lblStatusOnOff_DuplicateAppointment.AutoSize = true;
            this.lblStatusOnOff_DuplicateAppointment.Location = new System.Drawing.Point(26, 151);
            this.lblStatusOnOff_DuplicateAppointment.Name = "lblStatusOnOff_DuplicateAppointment";
            this.lblStatusOnOff_DuplicateAppointment.Size = new System.Drawing.Size(0, 16);
            this.lblStatusOnOff_DuplicateAppointment.TabIndex = 2;
            this.lblStatusOnOff_DuplicateAppointment.Visible = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.txtAdvanceSeconds);
            this.groupBox6.Controls.Add(this.txtMaxDuplicates);
            this.groupBox6.Controls.Add(this.label4);
            this.groupBox6.Controls.Add(this.label3);
            this.groupBox6.Controls.Add(this.label2);
            this.groupBox6.Location = new System.Drawing.Point(6, 6);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(535, 109);
            this.groupBox6.TabIndex = 1;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Advanced Settings ";
            // 
            // txtAdvanceSeconds
            // 
            this.txtAdvanceSeconds.Location = new System.Drawing.Point(149, 67);
            this.txtAdvanceSeconds.Name = "txtAdvanceSeconds";
            this.txtAdvanceSeconds.Size = new System.Drawing.Size(42, 22);
            this.txtAdvanceSeconds.TabIndex = 4;
            this.txtAdvanceSeconds.TextChanged += new System.EventHandler(this.txtAdvanceSeconds_TextChanged);
            this.txtAdvanceSeconds.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAdvanceSeconds_KeyPress);
            // 
            // txtMaxDuplicates
            // 
            this.txtMaxDuplicates.Location = new System.Drawing.Point(162, 28);
            this.txtMaxDuplicates.Name = "txtMaxDuplicates";
            this.txtMaxDuplicates.Size = new System.Drawing.Size(89, 22);
            this.txtMaxDuplicates.TabIndex = 3;
            this.txtMaxDuplicates.TextChanged += new System.EventHandler(this.txtMaxDuplicates_TextChanged);
            this.txtMaxDuplicates.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMaxDuplicates_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(197, 70);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(182, 16);
            this.label4.TabIndex = 2;
            this.label4.Text = "seconds to be the same time.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(135, 16);
            this.label3.TabIndex = 1;
            this.label3.Text = "Consider times within ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(139, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "Maximum duplicates : ";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(293, 499);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(383, 499);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(479, 499);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 4;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // DuplicatesAppointment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(599, 529);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DuplicatesAppointment";
            this.Text = "Duplicates Appointment Remover";
            this.groupBox1.ResumeLayout(false);
            this.tabDuplicateEmails.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.gbDataToCompare.ResumeLayout(false);
            this.gbDataToCompare.PerformLayout();
            this.gbHandlingDuplicates.ResumeLayout(false);
            this.gbHandlingDuplicates.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.gbWhereToScan.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOutlookFolder)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TabControl tabDuplicateEmails;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox gbDataToCompare;
        private System.Windows.Forms.GroupBox gbHandlingDuplicates;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox gbWhereToScan;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Button btnChooseFolder;
        private System.Windows.Forms.Button btnChooseMultiFolder;
        private System.Windows.Forms.DataGridView dgvOutlookFolder;
        private System.Windows.Forms.TextBox txtMoveDuplicates;
        private System.Windows.Forms.Button btnHDChooseFolder;
        private System.Windows.Forms.RadioButton rbtnMoveDuplicates;
        private System.Windows.Forms.RadioButton rbtnDeleteDuplicates;
        private System.Windows.Forms.Button btnRemoveNow;
        public System.Windows.Forms.ProgressBar pbRemoveDuplicates;
        public System.Windows.Forms.Label lblFolderProgress;
        private System.Windows.Forms.TextBox txtAdvanceSeconds;
        private System.Windows.Forms.TextBox txtMaxDuplicates;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        public System.Windows.Forms.Label lblStatusOnOff_DuplicateAppointment;
        private System.Windows.Forms.Label lblMoveDuplicate;
        private System.Windows.Forms.CheckBox cbRequiredAttendees;
        private System.Windows.Forms.CheckBox cbRecurrences;
        private System.Windows.Forms.CheckBox cbCategories;
        private System.Windows.Forms.CheckBox cbBody;
        private System.Windows.Forms.CheckBox cbEnd;
        private System.Windows.Forms.CheckBox cbStart;
        private System.Windows.Forms.CheckBox cbLocation;
        private System.Windows.Forms.CheckBox cbSubject;
    }
}
