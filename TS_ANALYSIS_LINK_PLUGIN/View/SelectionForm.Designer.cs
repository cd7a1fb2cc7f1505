namespace TS_ANALYSIS_LINK_PLUGIN.View
{
    partial class SelectionForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelMain = new System.Windows.Forms.Panel();
            this.groupBoxSelection = new System.Windows.Forms.GroupBox();
            this.radioButtonGen = new System.Windows.Forms.RadioButton();
            this.radioButtonCivil = new System.Windows.Forms.RadioButton();
            this.buttonContinue = new System.Windows.Forms.Button();
            this.panelMain.SuspendLayout();
            this.groupBoxSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.groupBoxSelection);
            this.panelMain.Controls.Add(this.buttonContinue);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(246, 165);
            this.panelMain.TabIndex = 0;
            // 
            // groupBoxSelection
            // 
            this.groupBoxSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSelection.Controls.Add(this.radioButtonGen);
            this.groupBoxSelection.Controls.Add(this.radioButtonCivil);
            this.groupBoxSelection.Location = new System.Drawing.Point(3, 4);
            this.groupBoxSelection.Name = "groupBoxSelection";
            this.groupBoxSelection.Size = new System.Drawing.Size(250, 125);
            this.groupBoxSelection.TabIndex = 3;
            this.groupBoxSelection.TabStop = false;
            this.groupBoxSelection.Text = "albl_GroupSelection";
            // 
            // radioButtonGen
            // 
            this.radioButtonGen.AutoSize = true;
            this.radioButtonGen.Location = new System.Drawing.Point(10, 46);
            this.radioButtonGen.Name = "radioButtonGen";
            this.radioButtonGen.Size = new System.Drawing.Size(99, 17);
            this.radioButtonGen.TabIndex = 0;
            this.radioButtonGen.TabStop = true;
            this.radioButtonGen.Text = "albl_GenFormat";
            this.radioButtonGen.UseVisualStyleBackColor = true;
            // 
            // radioButtonCivil
            // 
            this.radioButtonCivil.AutoSize = true;
            this.radioButtonCivil.Location = new System.Drawing.Point(10, 73);
            this.radioButtonCivil.Name = "radioButtonCivil";
            this.radioButtonCivil.Size = new System.Drawing.Size(98, 17);
            this.radioButtonCivil.TabIndex = 1;
            this.radioButtonCivil.TabStop = true;
            this.radioButtonCivil.Text = "albl_CivilFormat";
            this.radioButtonCivil.UseVisualStyleBackColor = true;
            // 
            // buttonContinue
            // 
            this.buttonContinue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonContinue.Location = new System.Drawing.Point(86, 135);
            this.buttonContinue.Name = "buttonContinue";
            this.buttonContinue.Size = new System.Drawing.Size(75, 23);
            this.buttonContinue.TabIndex = 2;
            this.buttonContinue.Text = "albl_Continue";
            this.buttonContinue.UseVisualStyleBackColor = true;
            this.buttonContinue.Click += new System.EventHandler(this.ButtonContinue_Click);
            // 
            // SelectionForm
            // 
            this.AcceptButton = this.buttonContinue;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(246, 165);
            this.Controls.Add(this.panelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectionForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "albl_ExportForm";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectionForm_FormClosing);
            this.panelMain.ResumeLayout(false);
            this.groupBoxSelection.ResumeLayout(false);
            this.groupBoxSelection.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.GroupBox groupBoxSelection;
        private System.Windows.Forms.RadioButton radioButtonGen;
        private System.Windows.Forms.RadioButton radioButtonCivil;
        private System.Windows.Forms.Button buttonContinue;
    }
}
