namespace TS_ANALYSIS_LINK_PLUGIN.View
{
    partial class ChoiceForm
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha value true se le risorse gestite devono essere eliminate; false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelMain = new System.Windows.Forms.Panel();
            this.labelVersion = new System.Windows.Forms.Label();
            this.buttonContinue = new System.Windows.Forms.Button();
            this.groupBoxAxis = new System.Windows.Forms.GroupBox();
            this.radioButtonNeutral = new System.Windows.Forms.RadioButton();
            this.checkBoxSectionOffset = new System.Windows.Forms.CheckBox();
            this.radioButtonReference = new System.Windows.Forms.RadioButton();
            this.labelProgram = new System.Windows.Forms.Label();
            this.groupBoxChecks = new System.Windows.Forms.GroupBox();
            this.checkBoxPlates = new System.Windows.Forms.CheckBox();
            this.checkBoxRigidLink = new System.Windows.Forms.CheckBox();
            this.checkBoxOffset = new System.Windows.Forms.CheckBox();
            this.checkBoxLoads = new System.Windows.Forms.CheckBox();
            this.panelMain.SuspendLayout();
            this.groupBoxAxis.SuspendLayout();
            this.groupBoxChecks.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.labelVersion);
            this.panelMain.Controls.Add(this.buttonContinue);
            this.panelMain.Controls.Add(this.groupBoxAxis);
            this.panelMain.Controls.Add(this.labelProgram);
            this.panelMain.Controls.Add(this.groupBoxChecks);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(246, 165);
            this.panelMain.TabIndex = 0;
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVersion.Location = new System.Drawing.Point(154, 9);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(16, 13);
            this.labelVersion.TabIndex = 3;
            this.labelVersion.Tag = "v ";
            this.labelVersion.Text = "v ";
            this.labelVersion.Visible = false;
            // 
            // buttonContinue
            // 
            this.buttonContinue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonContinue.Location = new System.Drawing.Point(86, 134);
            this.buttonContinue.Name = "buttonContinue";
            this.buttonContinue.Size = new System.Drawing.Size(75, 23);
            this.buttonContinue.TabIndex = 1;
            this.buttonContinue.Text = "albl_Continue";
            this.buttonContinue.UseVisualStyleBackColor = true;
            this.buttonContinue.Click += new System.EventHandler(this.ButtonContinue_Click);
            // 
            // groupBoxAxis
            // 
            this.groupBoxAxis.Controls.Add(this.radioButtonNeutral);
            this.groupBoxAxis.Controls.Add(this.checkBoxSectionOffset);
            this.groupBoxAxis.Controls.Add(this.radioButtonReference);
            this.groupBoxAxis.Location = new System.Drawing.Point(6, 135);
            this.groupBoxAxis.Name = "groupBoxAxis";
            this.groupBoxAxis.Size = new System.Drawing.Size(233, 17);
            this.groupBoxAxis.TabIndex = 5;
            this.groupBoxAxis.TabStop = false;
            this.groupBoxAxis.Text = "Modalità asse:";
            this.groupBoxAxis.Visible = false;
            // 
            // radioButtonNeutral
            // 
            this.radioButtonNeutral.AutoSize = true;
            this.radioButtonNeutral.Location = new System.Drawing.Point(125, 19);
            this.radioButtonNeutral.Name = "radioButtonNeutral";
            this.radioButtonNeutral.Size = new System.Drawing.Size(55, 17);
            this.radioButtonNeutral.TabIndex = 5;
            this.radioButtonNeutral.Text = "neutro";
            this.radioButtonNeutral.UseVisualStyleBackColor = true;
            // 
            // checkBoxSectionOffset
            // 
            this.checkBoxSectionOffset.AutoSize = true;
            this.checkBoxSectionOffset.Location = new System.Drawing.Point(102, 9);
            this.checkBoxSectionOffset.Name = "checkBoxSectionOffset";
            this.checkBoxSectionOffset.Size = new System.Drawing.Size(104, 17);
            this.checkBoxSectionOffset.TabIndex = 2;
            this.checkBoxSectionOffset.Text = "no section offset";
            this.checkBoxSectionOffset.UseVisualStyleBackColor = true;
            this.checkBoxSectionOffset.Visible = false;
            // 
            // radioButtonReference
            // 
            this.radioButtonReference.AutoSize = true;
            this.radioButtonReference.Checked = true;
            this.radioButtonReference.Location = new System.Drawing.Point(6, 19);
            this.radioButtonReference.Name = "radioButtonReference";
            this.radioButtonReference.Size = new System.Drawing.Size(73, 17);
            this.radioButtonReference.TabIndex = 4;
            this.radioButtonReference.TabStop = true;
            this.radioButtonReference.Text = "riferimento";
            this.radioButtonReference.UseVisualStyleBackColor = true;
            // 
            // labelProgram
            // 
            this.labelProgram.AutoSize = true;
            this.labelProgram.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelProgram.Location = new System.Drawing.Point(9, 9);
            this.labelProgram.Name = "labelProgram";
            this.labelProgram.Size = new System.Drawing.Size(139, 13);
            this.labelProgram.TabIndex = 2;
            this.labelProgram.Text = "Tekla Structures-Midas Link";
            // 
            // groupBoxChecks
            // 
            this.groupBoxChecks.Controls.Add(this.checkBoxPlates);
            this.groupBoxChecks.Controls.Add(this.checkBoxRigidLink);
            this.groupBoxChecks.Controls.Add(this.checkBoxOffset);
            this.groupBoxChecks.Controls.Add(this.checkBoxLoads);
            this.groupBoxChecks.Location = new System.Drawing.Point(6, 26);
            this.groupBoxChecks.Name = "groupBoxChecks";
            this.groupBoxChecks.Size = new System.Drawing.Size(233, 103);
            this.groupBoxChecks.TabIndex = 0;
            this.groupBoxChecks.TabStop = false;
            this.groupBoxChecks.Text = "albl_WhatToManage";
            // 
            // checkBoxPlates
            // 
            this.checkBoxPlates.AutoSize = true;
            this.checkBoxPlates.Location = new System.Drawing.Point(6, 16);
            this.checkBoxPlates.Name = "checkBoxPlates";
            this.checkBoxPlates.Size = new System.Drawing.Size(77, 17);
            this.checkBoxPlates.TabIndex = 3;
            this.checkBoxPlates.Text = "albl_Plates";
            this.checkBoxPlates.UseVisualStyleBackColor = true;
            // 
            // checkBoxRigidLink
            // 
            this.checkBoxRigidLink.AutoSize = true;
            this.checkBoxRigidLink.Location = new System.Drawing.Point(6, 62);
            this.checkBoxRigidLink.Name = "checkBoxRigidLink";
            this.checkBoxRigidLink.Size = new System.Drawing.Size(92, 17);
            this.checkBoxRigidLink.TabIndex = 2;
            this.checkBoxRigidLink.Text = "albl_RigidLink";
            this.checkBoxRigidLink.UseVisualStyleBackColor = true;
            // 
            // checkBoxOffset
            // 
            this.checkBoxOffset.AutoSize = true;
            this.checkBoxOffset.Location = new System.Drawing.Point(6, 83);
            this.checkBoxOffset.Name = "checkBoxOffset";
            this.checkBoxOffset.Size = new System.Drawing.Size(103, 17);
            this.checkBoxOffset.TabIndex = 1;
            this.checkBoxOffset.Text = "albl_BeamOffset";
            this.checkBoxOffset.UseVisualStyleBackColor = true;
            // 
            // checkBoxLoads
            // 
            this.checkBoxLoads.AutoSize = true;
            this.checkBoxLoads.Location = new System.Drawing.Point(6, 39);
            this.checkBoxLoads.Name = "checkBoxLoads";
            this.checkBoxLoads.Size = new System.Drawing.Size(140, 17);
            this.checkBoxLoads.TabIndex = 0;
            this.checkBoxLoads.Text = "albl_LoadsAndReleases";
            this.checkBoxLoads.UseVisualStyleBackColor = true;
            // 
            // ChoiceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(246, 165);
            this.Controls.Add(this.panelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChoiceForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "";
            this.Text = "Selezione";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChoiceForm_FormClosing);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.groupBoxAxis.ResumeLayout(false);
            this.groupBoxAxis.PerformLayout();
            this.groupBoxChecks.ResumeLayout(false);
            this.groupBoxChecks.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Button buttonContinue;
        private System.Windows.Forms.GroupBox groupBoxChecks;
        private System.Windows.Forms.CheckBox checkBoxOffset;
        private System.Windows.Forms.CheckBox checkBoxLoads;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelProgram;
        private System.Windows.Forms.CheckBox checkBoxSectionOffset;
        private System.Windows.Forms.RadioButton radioButtonReference;
        private System.Windows.Forms.GroupBox groupBoxAxis;
        private System.Windows.Forms.CheckBox checkBoxRigidLink;
        private System.Windows.Forms.RadioButton radioButtonNeutral;
        private System.Windows.Forms.CheckBox checkBoxPlates;

        private bool isAcquisition = false;
        private bool blockExit = true;
    }
}
