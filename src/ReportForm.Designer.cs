namespace ZENVOFEN.Software.AudioVideoRipper
{
	partial class ReportForm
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
			this.m_contentUrlLabel = new System.Windows.Forms.Label();
			this.m_contentUrlTextBox = new System.Windows.Forms.TextBox();
			this.m_commentLabel = new System.Windows.Forms.Label();
			this.m_commentTextBox = new System.Windows.Forms.TextBox();
			this.m_verificationPictureBox = new System.Windows.Forms.PictureBox();
			this.m_codeLabel = new System.Windows.Forms.Label();
			this.m_codeTextBox = new System.Windows.Forms.TextBox();
			this.m_answerLabel = new System.Windows.Forms.Label();
			this.m_sendButton = new System.Windows.Forms.Button();
			this.m_cancelButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.m_verificationPictureBox)).BeginInit();
			this.SuspendLayout();
			//
			// m_contentUrlLabel
			//
			this.m_contentUrlLabel.AutoSize = true;
			this.m_contentUrlLabel.Location = new System.Drawing.Point(12, 12);
			this.m_contentUrlLabel.Text = "Content URL:";
			//
			// m_contentUrlTextBox
			//
			this.m_contentUrlTextBox.Location = new System.Drawing.Point(110, 9);
			this.m_contentUrlTextBox.Name = "m_contentUrlTextBox";
			this.m_contentUrlTextBox.Size = new System.Drawing.Size(290, 20);
			//
			// m_commentLabel
			//
			this.m_commentLabel.AutoSize = true;
			this.m_commentLabel.Location = new System.Drawing.Point(12, 40);
			this.m_commentLabel.Text = "Comment:";
			//
			// m_commentTextBox
			//
			this.m_commentTextBox.Location = new System.Drawing.Point(110, 37);
			this.m_commentTextBox.Multiline = true;
			this.m_commentTextBox.Name = "m_commentTextBox";
			this.m_commentTextBox.Size = new System.Drawing.Size(290, 90);
			//
			// m_verificationPictureBox
			//
			this.m_verificationPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_verificationPictureBox.Location = new System.Drawing.Point(110, 135);
			this.m_verificationPictureBox.Name = "m_verificationPictureBox";
			this.m_verificationPictureBox.Size = new System.Drawing.Size(122, 42);
			//
			// m_codeLabel
			//
			this.m_codeLabel.AutoSize = true;
			this.m_codeLabel.Location = new System.Drawing.Point(12, 188);
			this.m_codeLabel.Text = "Code in the image:";
			//
			// m_codeTextBox
			//
			this.m_codeTextBox.Location = new System.Drawing.Point(130, 185);
			this.m_codeTextBox.Name = "m_codeTextBox";
			this.m_codeTextBox.Size = new System.Drawing.Size(102, 20);
			//
			// m_answerLabel
			//
			this.m_answerLabel.Location = new System.Drawing.Point(12, 215);
			this.m_answerLabel.Name = "m_answerLabel";
			this.m_answerLabel.Size = new System.Drawing.Size(388, 30);
			//
			// m_sendButton
			//
			this.m_sendButton.Location = new System.Drawing.Point(244, 250);
			this.m_sendButton.Name = "m_sendButton";
			this.m_sendButton.Text = "Send";
			this.m_sendButton.Click += new System.EventHandler(this.m_sendButton_Click);
			//
			// m_cancelButton
			//
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.Location = new System.Drawing.Point(325, 250);
			this.m_cancelButton.Text = "Cancel";
			//
			// ReportForm
			//
			this.AcceptButton = this.m_sendButton;
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size(412, 285);
			this.Controls.Add(this.m_contentUrlLabel);
			this.Controls.Add(this.m_contentUrlTextBox);
			this.Controls.Add(this.m_commentLabel);
			this.Controls.Add(this.m_commentTextBox);
			this.Controls.Add(this.m_verificationPictureBox);
			this.Controls.Add(this.m_codeLabel);
			this.Controls.Add(this.m_codeTextBox);
			this.Controls.Add(this.m_answerLabel);
			this.Controls.Add(this.m_sendButton);
			this.Controls.Add(this.m_cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ReportForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.LoadVerificationImage);
			((System.ComponentModel.ISupportInitialize)(this.m_verificationPictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label m_contentUrlLabel;
		private System.Windows.Forms.TextBox m_contentUrlTextBox;
		private System.Windows.Forms.Label m_commentLabel;
		private System.Windows.Forms.TextBox m_commentTextBox;
		private System.Windows.Forms.PictureBox m_verificationPictureBox;
		private System.Windows.Forms.Label m_codeLabel;
		private System.Windows.Forms.TextBox m_codeTextBox;
		private System.Windows.Forms.Label m_answerLabel;
		private System.Windows.Forms.Button m_sendButton;
		private System.Windows.Forms.Button m_cancelButton;
	}
}
