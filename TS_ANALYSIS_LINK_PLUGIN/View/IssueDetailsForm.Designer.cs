namespace TS_ANALYSIS_LINK_PLUGIN.View
{
    partial class IssueDetailsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.labelIssue = new System.Windows.Forms.Label();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.groupBoxActual = new System.Windows.Forms.GroupBox();
            this.listViewActual = new System.Windows.Forms.ListView();
            this.columnHeaderActualElement = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderActualNodes = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderActualProfile = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderActualMaterial = new System.Windows.Forms.ColumnHeader();
            this.groupBoxExternal = new System.Windows.Forms.GroupBox();
            this.listViewExternal = new System.Windows.Forms.ListView();
            this.columnHeaderExternalElement = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderExternalNodes = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderExternalProfile = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderExternalMaterial = new System.Windows.Forms.ColumnHeader();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.groupBoxActual.SuspendLayout();
            this.groupBoxExternal.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelIssue
            // 
            this.labelIssue.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelIssue.Location = new System.Drawing.Point(0, 0);
            this.labelIssue.Name = "labelIssue";
            this.labelIssue.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.labelIssue.Size = new System.Drawing.Size(784, 24);
            this.labelIssue.TabIndex = 0;
            this.labelIssue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 24);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.groupBoxActual);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.groupBoxExternal);
            this.splitContainer.Size = new System.Drawing.Size(784, 302);
            this.splitContainer.SplitterDistance = 390;
            this.splitContainer.TabIndex = 1;
            // 
            // groupBoxActual
            // 
            this.groupBoxActual.Controls.Add(this.listViewActual);
            this.groupBoxActual.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxActual.Location = new System.Drawing.Point(0, 0);
            this.groupBoxActual.Name = "groupBoxActual";
            this.groupBoxActual.Size = new System.Drawing.Size(390, 302);
            this.groupBoxActual.TabIndex = 0;
            this.groupBoxActual.TabStop = false;
            this.groupBoxActual.Text = "albl_ActualModelPart";
            // 
            // listViewActual
            // 
            this.listViewActual.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderActualElement,
            this.columnHeaderActualNodes,
            this.columnHeaderActualProfile,
            this.columnHeaderActualMaterial});
            this.listViewActual.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewActual.FullRowSelect = true;
            this.listViewActual.GridLines = true;
            this.listViewActual.HideSelection = false;
            this.listViewActual.Location = new System.Drawing.Point(3, 16);
            this.listViewActual.Name = "listViewActual";
            this.listViewActual.Size = new System.Drawing.Size(384, 283);
            this.listViewActual.TabIndex = 0;
            this.listViewActual.UseCompatibleStateImageBehavior = false;
            this.listViewActual.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderActualElement
            // 
            this.columnHeaderActualElement.Text = "Element";
            this.columnHeaderActualElement.Width = 50;
            // 
            // columnHeaderActualNodes
            // 
            this.columnHeaderActualNodes.Text = "Position";
            this.columnHeaderActualNodes.Width = 180;
            // 
            // columnHeaderActualProfile
            // 
            this.columnHeaderActualProfile.Text = "Profile";
            this.columnHeaderActualProfile.Width = 80;
            // 
            // columnHeaderActualMaterial
            // 
            this.columnHeaderActualMaterial.Text = "Material";
            this.columnHeaderActualMaterial.Width = 70;
            // 
            // groupBoxExternal
            // 
            this.groupBoxExternal.Controls.Add(this.listViewExternal);
            this.groupBoxExternal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxExternal.Location = new System.Drawing.Point(0, 0);
            this.groupBoxExternal.Name = "groupBoxExternal";
            this.groupBoxExternal.Size = new System.Drawing.Size(390, 302);
            this.groupBoxExternal.TabIndex = 0;
            this.groupBoxExternal.TabStop = false;
            this.groupBoxExternal.Text = "albl_ExternalModelPart";
            // 
            // listViewExternal
            // 
            this.listViewExternal.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderExternalElement,
            this.columnHeaderExternalNodes,
            this.columnHeaderExternalProfile,
            this.columnHeaderExternalMaterial});
            this.listViewExternal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewExternal.FullRowSelect = true;
            this.listViewExternal.GridLines = true;
            this.listViewExternal.HideSelection = false;
            this.listViewExternal.Location = new System.Drawing.Point(3, 16);
            this.listViewExternal.Name = "listViewExternal";
            this.listViewExternal.Size = new System.Drawing.Size(384, 283);
            this.listViewExternal.TabIndex = 0;
            this.listViewExternal.UseCompatibleStateImageBehavior = false;
            this.listViewExternal.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderExternalElement
            // 
            this.columnHeaderExternalElement.Text = "Element";
            this.columnHeaderExternalElement.Width = 50;
            // 
            // columnHeaderExternalNodes
            // 
            this.columnHeaderExternalNodes.Text = "Position";
            this.columnHeaderExternalNodes.Width = 180;
            // 
            // columnHeaderExternalProfile
            // 
            this.columnHeaderExternalProfile.Text = "Profile";
            this.columnHeaderExternalProfile.Width = 80;
            // 
            // columnHeaderExternalMaterial
            // 
            this.columnHeaderExternalMaterial.Text = "Material";
            this.columnHeaderExternalMaterial.Width = 70;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonClose);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 326);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(784, 35);
            this.panelButtons.TabIndex = 2;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonClose.Location = new System.Drawing.Point(354, 6);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "albl_Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.ButtonClose_Click);
            // 
            // IssueDetailsForm
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(784, 361);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.labelIssue);
            this.Controls.Add(this.panelButtons);
            this.MinimizeBox = false;
            this.Name = "IssueDetailsForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "albl_IssueDetails";
            this.TopMost = true;
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.groupBoxActual.ResumeLayout(false);
            this.groupBoxExternal.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label labelIssue;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.GroupBox groupBoxActual;
        private System.Windows.Forms.ListView listViewActual;
        private System.Windows.Forms.ColumnHeader columnHeaderActualElement;
        private System.Windows.Forms.ColumnHeader columnHeaderActualNodes;
        private System.Windows.Forms.ColumnHeader columnHeaderActualProfile;
        private System.Windows.Forms.ColumnHeader columnHeaderActualMaterial;
        private System.Windows.Forms.GroupBox groupBoxExternal;
        private System.Windows.Forms.ListView listViewExternal;
        private System.Windows.Forms.ColumnHeader columnHeaderExternalElement;
        private System.Windows.Forms.ColumnHeader columnHeaderExternalNodes;
        private System.Windows.Forms.ColumnHeader columnHeaderExternalProfile;
        private System.Windows.Forms.ColumnHeader columnHeaderExternalMaterial;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonClose;
    }
}
