namespace TS_ANALYSIS_LINK_PLUGIN.View
{
    partial class MemberReleasesChangesDetailsForm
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
            this.listViewReleases = new System.Windows.Forms.ListView();
            this.columnHeaderMember = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderRelease = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderUx = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderUy = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderUz = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMx = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMy = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMz = new System.Windows.Forms.ColumnHeader();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewReleases
            // 
            this.listViewReleases.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderMember,
            this.columnHeaderRelease,
            this.columnHeaderUx,
            this.columnHeaderUy,
            this.columnHeaderUz,
            this.columnHeaderMx,
            this.columnHeaderMy,
            this.columnHeaderMz});
            this.listViewReleases.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewReleases.FullRowSelect = true;
            this.listViewReleases.GridLines = true;
            this.listViewReleases.HideSelection = false;
            this.listViewReleases.Location = new System.Drawing.Point(0, 0);
            this.listViewReleases.Name = "listViewReleases";
            this.listViewReleases.Size = new System.Drawing.Size(884, 326);
            this.listViewReleases.TabIndex = 0;
            this.listViewReleases.UseCompatibleStateImageBehavior = false;
            this.listViewReleases.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderMember
            // 
            this.columnHeaderMember.Text = "Element";
            this.columnHeaderMember.Width = 60;
            // 
            // columnHeaderRelease
            // 
            this.columnHeaderRelease.Text = "Release";
            this.columnHeaderRelease.Width = 130;
            // 
            // columnHeaderUx
            // 
            this.columnHeaderUx.Text = "Ux";
            this.columnHeaderUx.Width = 115;
            // 
            // columnHeaderUy
            // 
            this.columnHeaderUy.Text = "Uy";
            this.columnHeaderUy.Width = 115;
            // 
            // columnHeaderUz
            // 
            this.columnHeaderUz.Text = "Uz";
            this.columnHeaderUz.Width = 115;
            // 
            // columnHeaderMx
            // 
            this.columnHeaderMx.Text = "Mx";
            this.columnHeaderMx.Width = 115;
            // 
            // columnHeaderMy
            // 
            this.columnHeaderMy.Text = "My";
            this.columnHeaderMy.Width = 115;
            // 
            // columnHeaderMz
            // 
            this.columnHeaderMz.Text = "Mz";
            this.columnHeaderMz.Width = 115;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonClose);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 326);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(884, 35);
            this.panelButtons.TabIndex = 1;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonClose.Location = new System.Drawing.Point(404, 6);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "albl_Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.ButtonClose_Click);
            // 
            // MemberReleasesChangesDetailsForm
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(884, 361);
            this.Controls.Add(this.listViewReleases);
            this.Controls.Add(this.panelButtons);
            this.MinimizeBox = false;
            this.Name = "MemberReleasesChangesDetailsForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "albl_ReleasesChanges";
            this.TopMost = true;
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView listViewReleases;
        private System.Windows.Forms.ColumnHeader columnHeaderMember;
        private System.Windows.Forms.ColumnHeader columnHeaderRelease;
        private System.Windows.Forms.ColumnHeader columnHeaderUx;
        private System.Windows.Forms.ColumnHeader columnHeaderUy;
        private System.Windows.Forms.ColumnHeader columnHeaderUz;
        private System.Windows.Forms.ColumnHeader columnHeaderMx;
        private System.Windows.Forms.ColumnHeader columnHeaderMy;
        private System.Windows.Forms.ColumnHeader columnHeaderMz;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonClose;
    }
}
