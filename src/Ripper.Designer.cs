namespace ZENVOFEN.Software.AudioVideoRipper
{
	partial class Ripper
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
			this.m_topPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.m_contentUrlLabel = new System.Windows.Forms.Label();
			this.m_contentUrlTextBox = new System.Windows.Forms.TextBox();
			this.m_parseCheckBox = new System.Windows.Forms.CheckBox();
			this.m_downloadCheckBox = new System.Windows.Forms.CheckBox();
			this.m_addButton = new System.Windows.Forms.Button();
			this.m_suggestButton = new System.Windows.Forms.Button();
			this.m_toolStrip = new System.Windows.Forms.ToolStrip();
			this.m_parseToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.m_downloadToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.m_stopToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.m_reportErrorToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.m_jobListView = new System.Windows.Forms.ListView();
			this.m_contentUrlColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.m_parseNeededColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.m_downloadNeededColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.m_jobStatusColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.m_fileSizeColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.m_fileNameColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.m_downloadUrlColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.m_downloadPathColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.m_jobIdColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.m_resultPanel = new System.Windows.Forms.TableLayoutPanel();
			this.m_statusLabel = new System.Windows.Forms.Label();
			this.m_statusTextBox = new System.Windows.Forms.TextBox();
			this.m_fileNameLabel = new System.Windows.Forms.Label();
			this.m_fileNameTextBox = new System.Windows.Forms.TextBox();
			this.m_downloadUrlLabel = new System.Windows.Forms.Label();
			this.m_downloadUrlTextBox = new System.Windows.Forms.TextBox();
			this.m_downloadPathLabel = new System.Windows.Forms.Label();
			this.m_downloadPathTextBox = new System.Windows.Forms.TextBox();
			this.m_fileSizeLabel = new System.Windows.Forms.Label();
			this.m_fileSizeTextBox = new System.Windows.Forms.TextBox();
			this.m_tabControl = new System.Windows.Forms.TabControl();
			this.m_contentSitesTabPage = new System.Windows.Forms.TabPage();
			this.m_contentSitesListBox = new System.Windows.Forms.ListBox();
			this.m_optionsTabPage = new System.Windows.Forms.TabPage();
			this.m_downloadFolderLabel = new System.Windows.Forms.Label();
			this.m_downloadFolderTextBox = new System.Windows.Forms.TextBox();
			this.m_browseButton = new System.Windows.Forms.Button();
			this.m_showUserContentSitesCheckBox = new System.Windows.Forms.CheckBox();
			this.m_topPanel.SuspendLayout();
			this.m_toolStrip.SuspendLayout();
			this.m_resultPanel.SuspendLayout();
			this.m_tabControl.SuspendLayout();
			this.m_contentSitesTabPage.SuspendLayout();
			this.m_optionsTabPage.SuspendLayout();
			this.SuspendLayout();
			//
			// m_topPanel
			//
			this.m_topPanel.AutoSize = true;
			this.m_topPanel.Controls.Add(this.m_contentUrlLabel);
			this.m_topPanel.Controls.Add(this.m_contentUrlTextBox);
			this.m_topPanel.Controls.Add(this.m_parseCheckBox);
			this.m_topPanel.Controls.Add(this.m_downloadCheckBox);
			this.m_topPanel.Controls.Add(this.m_addButton);
			this.m_topPanel.Controls.Add(this.m_suggestButton);
			this.m_topPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_topPanel.Name = "m_topPanel";
			//
			// m_contentUrlLabel
			//
			this.m_contentUrlLabel.AutoSize = true;
			this.m_contentUrlLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_contentUrlLabel.Name = "m_contentUrlLabel";
			this.m_contentUrlLabel.Text = "Content URL:";
			//
			// m_contentUrlTextBox
			//
			this.m_contentUrlTextBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_contentUrlTextBox.Name = "m_contentUrlTextBox";
			this.m_contentUrlTextBox.Size = new System.Drawing.Size(340, 20);
			//
			// m_parseCheckBox
			//
			this.m_parseCheckBox.AutoSize = true;
			this.m_parseCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_parseCheckBox.Checked = true;
			this.m_parseCheckBox.Name = "m_parseCheckBox";
			this.m_parseCheckBox.Text = "Parse";
			//
			// m_downloadCheckBox
			//
			this.m_downloadCheckBox.AutoSize = true;
			this.m_downloadCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_downloadCheckBox.Checked = true;
			this.m_downloadCheckBox.Name = "m_downloadCheckBox";
			this.m_downloadCheckBox.Text = "Download";
			//
			// m_addButton
			//
			this.m_addButton.Name = "m_addButton";
			this.m_addButton.Text = "Add";
			this.m_addButton.Click += new System.EventHandler(this.m_addButton_Click);
			//
			// m_suggestButton
			//
			this.m_suggestButton.Name = "m_suggestButton";
			this.m_suggestButton.Text = "Suggest";
			this.m_suggestButton.Click += new System.EventHandler(this.m_suggestButton_Click);
			//
			// m_toolStrip
			//
			this.m_toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.m_parseToolStripButton,
			this.m_downloadToolStripButton,
			this.m_stopToolStripButton,
			this.m_reportErrorToolStripButton});
			this.m_toolStrip.Name = "m_toolStrip";
			//
			// m_parseToolStripButton
			//
			this.m_parseToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.m_parseToolStripButton.Name = "m_parseToolStripButton";
			this.m_parseToolStripButton.Text = "Parse";
			this.m_parseToolStripButton.Click += new System.EventHandler(this.m_parseToolStripButton_Click);
			//
			// m_downloadToolStripButton
			//
			this.m_downloadToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.m_downloadToolStripButton.Name = "m_downloadToolStripButton";
			this.m_downloadToolStripButton.Text = "Download";
			this.m_downloadToolStripButton.Click += new System.EventHandler(this.m_downloadToolStripButton_Click);
			//
			// m_stopToolStripButton
			//
			this.m_stopToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.m_stopToolStripButton.Name = "m_stopToolStripButton";
			this.m_stopToolStripButton.Text = "Stop";
			this.m_stopToolStripButton.Click += new System.EventHandler(this.m_stopToolStripButton_Click);
			//
			// m_reportErrorToolStripButton
			//
			this.m_reportErrorToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.m_reportErrorToolStripButton.Name = "m_reportErrorToolStripButton";
			this.m_reportErrorToolStripButton.Text = "Report Error";
			this.m_reportErrorToolStripButton.Click += new System.EventHandler(this.m_reportErrorToolStripButton_Click);
			//
			// m_jobListView
			//
			this.m_jobListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.m_contentUrlColumnHeader,
			this.m_parseNeededColumnHeader,
			this.m_downloadNeededColumnHeader,
			this.m_jobStatusColumnHeader,
			this.m_fileSizeColumnHeader,
			this.m_fileNameColumnHeader,
			this.m_downloadUrlColumnHeader,
			this.m_downloadPathColumnHeader,
			this.m_jobIdColumnHeader});
			this.m_jobListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_jobListView.FullRowSelect = true;
			this.m_jobListView.HideSelection = false;
			this.m_jobListView.MultiSelect = false;
			this.m_jobListView.Name = "m_jobListView";
			this.m_jobListView.View = System.Windows.Forms.View.Details;
			this.m_jobListView.SelectedIndexChanged += new System.EventHandler(this.m_jobListView_SelectedIndexChanged);
			//
			// column headers
			//
			this.m_contentUrlColumnHeader.Text = "Content URL";
			this.m_contentUrlColumnHeader.Width = 200;
			this.m_parseNeededColumnHeader.Text = "P";
			this.m_parseNeededColumnHeader.Width = 25;
			this.m_downloadNeededColumnHeader.Text = "D";
			this.m_downloadNeededColumnHeader.Width = 25;
			this.m_jobStatusColumnHeader.Text = "Status";
			this.m_jobStatusColumnHeader.Width = 160;
			this.m_fileSizeColumnHeader.Text = "Size";
			this.m_fileNameColumnHeader.Text = "File Name";
			this.m_fileNameColumnHeader.Width = 120;
			this.m_downloadUrlColumnHeader.Text = "Download URL";
			this.m_downloadUrlColumnHeader.Width = 150;
			this.m_downloadPathColumnHeader.Text = "Download Path";
			this.m_downloadPathColumnHeader.Width = 150;
			this.m_jobIdColumnHeader.Text = "Job ID";
			this.m_jobIdColumnHeader.Width = 100;
			//
			// m_resultPanel
			//
			this.m_resultPanel.AutoSize = true;
			this.m_resultPanel.ColumnCount = 2;
			this.m_resultPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_resultPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_resultPanel.Controls.Add(this.m_statusLabel, 0, 0);
			this.m_resultPanel.Controls.Add(this.m_statusTextBox, 1, 0);
			this.m_resultPanel.Controls.Add(this.m_fileNameLabel, 0, 1);
			this.m_resultPanel.Controls.Add(this.m_fileNameTextBox, 1, 1);
			this.m_resultPanel.Controls.Add(this.m_downloadUrlLabel, 0, 2);
			this.m_resultPanel.Controls.Add(this.m_downloadUrlTextBox, 1, 2);
			this.m_resultPanel.Controls.Add(this.m_downloadPathLabel, 0, 3);
			this.m_resultPanel.Controls.Add(this.m_downloadPathTextBox, 1, 3);
			this.m_resultPanel.Controls.Add(this.m_fileSizeLabel, 0, 4);
			this.m_resultPanel.Controls.Add(this.m_fileSizeTextBox, 1, 4);
			this.m_resultPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_resultPanel.Name = "m_resultPanel";
			this.m_resultPanel.RowCount = 5;
			//
			// result labels and boxes
			//
			this.m_statusLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_statusLabel.AutoSize = true;
			this.m_statusLabel.Text = "Status:";
			this.m_statusTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_statusTextBox.Name = "m_statusTextBox";
			this.m_statusTextBox.ReadOnly = true;
			this.m_fileNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_fileNameLabel.AutoSize = true;
			this.m_fileNameLabel.Text = "File Name:";
			this.m_fileNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_fileNameTextBox.Name = "m_fileNameTextBox";
			this.m_fileNameTextBox.ReadOnly = true;
			this.m_downloadUrlLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_downloadUrlLabel.AutoSize = true;
			this.m_downloadUrlLabel.Text = "Download URL:";
			this.m_downloadUrlTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_downloadUrlTextBox.Name = "m_downloadUrlTextBox";
			this.m_downloadUrlTextBox.ReadOnly = true;
			this.m_downloadPathLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_downloadPathLabel.AutoSize = true;
			this.m_downloadPathLabel.Text = "Download Path:";
			this.m_downloadPathTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_downloadPathTextBox.Name = "m_downloadPathTextBox";
			this.m_downloadPathTextBox.ReadOnly = true;
			this.m_fileSizeLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_fileSizeLabel.AutoSize = true;
			this.m_fileSizeLabel.Text = "Size:";
			this.m_fileSizeTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_fileSizeTextBox.Name = "m_fileSizeTextBox";
			this.m_fileSizeTextBox.ReadOnly = true;
			//
			// m_tabControl
			//
			this.m_tabControl.Controls.Add(this.m_contentSitesTabPage);
			this.m_tabControl.Controls.Add(this.m_optionsTabPage);
			this.m_tabControl.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_tabControl.Name = "m_tabControl";
			this.m_tabControl.Size = new System.Drawing.Size(800, 140);
			//
			// m_contentSitesTabPage
			//
			this.m_contentSitesTabPage.Controls.Add(this.m_contentSitesListBox);
			this.m_contentSitesTabPage.Name = "m_contentSitesTabPage";
			this.m_contentSitesTabPage.Text = "Content Sites";
			//
			// m_contentSitesListBox
			//
			this.m_contentSitesListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_contentSitesListBox.Name = "m_contentSitesListBox";
			//
			// m_optionsTabPage
			//
			this.m_optionsTabPage.Controls.Add(this.m_downloadFolderLabel);
			this.m_optionsTabPage.Controls.Add(this.m_downloadFolderTextBox);
			this.m_optionsTabPage.Controls.Add(this.m_browseButton);
			this.m_optionsTabPage.Controls.Add(this.m_showUserContentSitesCheckBox);
			this.m_optionsTabPage.Name = "m_optionsTabPage";
			this.m_optionsTabPage.Text = "Options";
			//
			// m_downloadFolderLabel
			//
			this.m_downloadFolderLabel.AutoSize = true;
			this.m_downloadFolderLabel.Location = new System.Drawing.Point(8, 12);
			this.m_downloadFolderLabel.Text = "Download Folder:";
			//
			// m_downloadFolderTextBox
			//
			this.m_downloadFolderTextBox.Location = new System.Drawing.Point(110, 9);
			this.m_downloadFolderTextBox.Name = "m_downloadFolderTextBox";
			this.m_downloadFolderTextBox.Size = new System.Drawing.Size(400, 20);
			//
			// m_browseButton
			//
			this.m_browseButton.Location = new System.Drawing.Point(516, 7);
			this.m_browseButton.Name = "m_browseButton";
			this.m_browseButton.Text = "Browse...";
			this.m_browseButton.Click += new System.EventHandler(this.m_browseButton_Click);
			//
			// m_showUserContentSitesCheckBox
			//
			this.m_showUserContentSitesCheckBox.AutoSize = true;
			this.m_showUserContentSitesCheckBox.Location = new System.Drawing.Point(8, 40);
			this.m_showUserContentSitesCheckBox.Name = "m_showUserContentSitesCheckBox";
			this.m_showUserContentSitesCheckBox.Text = "Show User Content Sites";
			this.m_showUserContentSitesCheckBox.CheckedChanged += new System.EventHandler(this.m_showUserContentSitesCheckBox_CheckedChanged);
			//
			// Ripper
			//
			this.ClientSize = new System.Drawing.Size(800, 560);
			this.Controls.Add(this.m_jobListView);
			this.Controls.Add(this.m_resultPanel);
			this.Controls.Add(this.m_tabControl);
			this.Controls.Add(this.m_toolStrip);
			this.Controls.Add(this.m_topPanel);
			this.Name = "Ripper";
			this.Text = "Audio Video Ripper";
			this.Shown += new System.EventHandler(this.Ripper_Shown);
			this.m_topPanel.ResumeLayout(false);
			this.m_topPanel.PerformLayout();
			this.m_toolStrip.ResumeLayout(false);
			this.m_toolStrip.PerformLayout();
			this.m_resultPanel.ResumeLayout(false);
			this.m_resultPanel.PerformLayout();
			this.m_tabControl.ResumeLayout(false);
			this.m_contentSitesTabPage.ResumeLayout(false);
			this.m_optionsTabPage.ResumeLayout(false);
			this.m_optionsTabPage.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.FlowLayoutPanel m_topPanel;
		private System.Windows.Forms.Label m_contentUrlLabel;
		private System.Windows.Forms.TextBox m_contentUrlTextBox;
		private System.Windows.Forms.CheckBox m_parseCheckBox;
		private System.Windows.Forms.CheckBox m_downloadCheckBox;
		private System.Windows.Forms.Button m_addButton;
		private System.Windows.Forms.Button m_suggestButton;
		private System.Windows.Forms.ToolStrip m_toolStrip;
		private System.Windows.Forms.ToolStripButton m_parseToolStripButton;
		private System.Windows.Forms.ToolStripButton m_downloadToolStripButton;
		private System.Windows.Forms.ToolStripButton m_stopToolStripButton;
		private System.Windows.Forms.ToolStripButton m_reportErrorToolStripButton;
		private System.Windows.Forms.ListView m_jobListView;
		private System.Windows.Forms.ColumnHeader m_contentUrlColumnHeader;
		private System.Windows.Forms.ColumnHeader m_parseNeededColumnHeader;
		private System.Windows.Forms.ColumnHeader m_downloadNeededColumnHeader;
		private System.Windows.Forms.ColumnHeader m_jobStatusColumnHeader;
		private System.Windows.Forms.ColumnHeader m_fileSizeColumnHeader;
		private System.Windows.Forms.ColumnHeader m_fileNameColumnHeader;
		private System.Windows.Forms.ColumnHeader m_downloadUrlColumnHeader;
		private System.Windows.Forms.ColumnHeader m_downloadPathColumnHeader;
		private System.Windows.Forms.ColumnHeader m_jobIdColumnHeader;
		private System.Windows.Forms.TableLayoutPanel m_resultPanel;
		private System.Windows.Forms.Label m_statusLabel;
		private System.Windows.Forms.TextBox m_statusTextBox;
		private System.Windows.Forms.Label m_fileNameLabel;
		private System.Windows.Forms.TextBox m_fileNameTextBox;
		private System.Windows.Forms.Label m_downloadUrlLabel;
		private System.Windows.Forms.TextBox m_downloadUrlTextBox;
		private System.Windows.Forms.Label m_downloadPathLabel;
		private System.Windows.Forms.TextBox m_downloadPathTextBox;
		private System.Windows.Forms.Label m_fileSizeLabel;
		private System.Windows.Forms.TextBox m_fileSizeTextBox;
		private System.Windows.Forms.TabControl m_tabControl;
		private System.Windows.Forms.TabPage m_contentSitesTabPage;
		private System.Windows.Forms.ListBox m_contentSitesListBox;
		private System.Windows.Forms.TabPage m_optionsTabPage;
		private System.Windows.Forms.Label m_downloadFolderLabel;
		private System.Windows.Forms.TextBox m_downloadFolderTextBox;
		private System.Windows.Forms.Button m_browseButton;
		private System.Windows.Forms.CheckBox m_showUserContentSitesCheckBox;
	}
}
