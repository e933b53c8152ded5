using Landevik.Common.Plugins;
using Landevik.Common.Resources;

namespace Landevik.Common.UI.Common
{
	partial class AboutControl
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
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.boxAbout = new System.Windows.Forms.GroupBox();
			this.lblPluginName = new System.Windows.Forms.Label();
			this.lnkAboutHistory = new System.Windows.Forms.LinkLabel();
			this.lnkAboutReadMe = new System.Windows.Forms.LinkLabel();
			this.picAboutLogo = new System.Windows.Forms.PictureBox();
			this.lblAboutCompiledDate = new System.Windows.Forms.Label();
			this.textboxAbout = new System.Windows.Forms.RichTextBox();
			this.lblAboutVersion = new System.Windows.Forms.Label();
			this.boxAbout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picAboutLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// boxAbout
			// 
			this.boxAbout.Controls.Add(this.lblPluginName);
			this.boxAbout.Controls.Add(this.lnkAboutHistory);
			this.boxAbout.Controls.Add(this.lnkAboutReadMe);
			this.boxAbout.Controls.Add(this.picAboutLogo);
			this.boxAbout.Controls.Add(this.lblAboutVersion);
			this.boxAbout.Controls.Add(this.lblAboutCompiledDate);
			this.boxAbout.Controls.Add(this.textboxAbout);
			this.boxAbout.Location = new System.Drawing.Point(3, 3);
			this.boxAbout.Name = "boxAbout";
			this.boxAbout.Size = new System.Drawing.Size(383, 247);
			this.boxAbout.TabIndex = 11;
			this.boxAbout.TabStop = false;
			this.boxAbout.Text = "A Propos";
			// 
			// lblPluginName
			// 
			this.lblPluginName.AutoSize = true;
			this.lblPluginName.Location = new System.Drawing.Point(95, 20);
			this.lblPluginName.Name = "lblPluginName";
			this.lblPluginName.Size = new System.Drawing.Size(67, 13);
			this.lblPluginName.TabIndex = 16;
			this.lblPluginName.Text = "Plugin Name";
			// 
			// lnkAboutHistory
			// 
			this.lnkAboutHistory.AutoSize = true;
			this.lnkAboutHistory.Location = new System.Drawing.Point(235, 83);
			this.lnkAboutHistory.Name = "lnkAboutHistory";
			this.lnkAboutHistory.Size = new System.Drawing.Size(54, 13);
			this.lnkAboutHistory.TabIndex = 14;
			this.lnkAboutHistory.TabStop = true;
			this.lnkAboutHistory.Text = "Historique";
			this.lnkAboutHistory.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAboutHistory_LinkClicked);
			// 
			// lnkAboutReadMe
			// 
			this.lnkAboutReadMe.AutoSize = true;
			this.lnkAboutReadMe.Location = new System.Drawing.Point(113, 83);
			this.lnkAboutReadMe.Name = "lnkAboutReadMe";
			this.lnkAboutReadMe.Size = new System.Drawing.Size(49, 13);
			this.lnkAboutReadMe.TabIndex = 15;
			this.lnkAboutReadMe.TabStop = true;
			this.lnkAboutReadMe.Text = "A propos";
			this.lnkAboutReadMe.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAboutReadMe_LinkClicked);
			// 
			// picAboutLogo
			// 
			this.picAboutLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.picAboutLogo.Location = new System.Drawing.Point(6, 19);
			this.picAboutLogo.Name = "picAboutLogo";
			this.picAboutLogo.Size = new System.Drawing.Size(77, 77);
			this.picAboutLogo.TabIndex = 13;
			this.picAboutLogo.TabStop = false;
			// 
			// lblAboutCompiledDate
			// 
			this.lblAboutCompiledDate.AutoSize = true;
			this.lblAboutCompiledDate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lblAboutCompiledDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAboutCompiledDate.ForeColor = System.Drawing.Color.DarkGray;
			this.lblAboutCompiledDate.Location = new System.Drawing.Point(95, 64);
			this.lblAboutCompiledDate.Name = "lblAboutCompiledDate";
			this.lblAboutCompiledDate.Size = new System.Drawing.Size(67, 13);
			this.lblAboutCompiledDate.TabIndex = 12;
			this.lblAboutCompiledDate.Text = "Compilé le ...";
			// 
			// textboxAbout
			// 
			this.textboxAbout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textboxAbout.AutoWordSelection = true;
			this.textboxAbout.CausesValidation = false;
			this.textboxAbout.Location = new System.Drawing.Point(3, 102);
			this.textboxAbout.Name = "textboxAbout";
			this.textboxAbout.ReadOnly = true;
			this.textboxAbout.Size = new System.Drawing.Size(374, 139);
			this.textboxAbout.TabIndex = 11;
			this.textboxAbout.Text = "";
			// 
			// lblAboutVersion
			// 
			this.lblAboutVersion.AutoSize = true;
			this.lblAboutVersion.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lblAboutVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAboutVersion.ForeColor = System.Drawing.Color.DarkGray;
			this.lblAboutVersion.Location = new System.Drawing.Point(95, 42);
			this.lblAboutVersion.Name = "lblAboutVersion";
			this.lblAboutVersion.Size = new System.Drawing.Size(54, 13);
			this.lblAboutVersion.TabIndex = 12;
			this.lblAboutVersion.Text = "Version ...";
			// 
			// AboutControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.boxAbout);
			this.Name = "AboutControl";
			this.Size = new System.Drawing.Size(389, 253);
			this.boxAbout.ResumeLayout(false);
			this.boxAbout.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picAboutLogo)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.GroupBox boxAbout;
		private System.Windows.Forms.LinkLabel lnkAboutHistory;
		private System.Windows.Forms.LinkLabel lnkAboutReadMe;
		private System.Windows.Forms.PictureBox picAboutLogo;
		private System.Windows.Forms.Label lblAboutCompiledDate;
		private System.Windows.Forms.RichTextBox textboxAbout;
		private System.Windows.Forms.Label lblPluginName;
		private System.Windows.Forms.Label lblAboutVersion;
	}
}
