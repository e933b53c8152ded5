namespace Landevik.Common.UI.Common
{
    partial class LanguageControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.boxUILanguage = new System.Windows.Forms.GroupBox();
            this.btUILanguageLink = new System.Windows.Forms.Button();
            this.lblUILanguageCopyright = new System.Windows.Forms.Label();
            this.lblUILanguageLink = new System.Windows.Forms.LinkLabel();
            this.lblUILanguageAuthor = new System.Windows.Forms.Label();
            this.listUILanguage = new System.Windows.Forms.ComboBox();
            this.lblUILanguage = new System.Windows.Forms.Label();
            this.boxUILanguage.SuspendLayout();
            this.SuspendLayout();
            // 
            // boxUILanguage
            // 
            this.boxUILanguage.Controls.Add(this.btUILanguageLink);
            this.boxUILanguage.Controls.Add(this.lblUILanguageCopyright);
            this.boxUILanguage.Controls.Add(this.lblUILanguageLink);
            this.boxUILanguage.Controls.Add(this.lblUILanguageAuthor);
            this.boxUILanguage.Controls.Add(this.listUILanguage);
            this.boxUILanguage.Controls.Add(this.lblUILanguage);
            this.boxUILanguage.Location = new System.Drawing.Point(4, 3);
            this.boxUILanguage.Name = "boxUILanguage";
            this.boxUILanguage.Size = new System.Drawing.Size(382, 247);
            this.boxUILanguage.TabIndex = 1;
            this.boxUILanguage.TabStop = false;
            this.boxUILanguage.Text = "Langue";
            // 
            // btUILanguageLink
            // 
            this.btUILanguageLink.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btUILanguageLink.FlatAppearance.BorderSize = 0;
            this.btUILanguageLink.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btUILanguageLink.Location = new System.Drawing.Point(28, 112);
            this.btUILanguageLink.Margin = new System.Windows.Forms.Padding(0);
            this.btUILanguageLink.Name = "btUILanguageLink";
            this.btUILanguageLink.Size = new System.Drawing.Size(20, 20);
            this.btUILanguageLink.TabIndex = 6;
            this.btUILanguageLink.UseVisualStyleBackColor = true;
            this.btUILanguageLink.Click += new System.EventHandler(this.btUILanguageLink_Click);
            // 
            // lblUILanguageCopyright
            // 
            this.lblUILanguageCopyright.AutoSize = true;
            this.lblUILanguageCopyright.Location = new System.Drawing.Point(27, 144);
            this.lblUILanguageCopyright.Name = "lblUILanguageCopyright";
            this.lblUILanguageCopyright.Size = new System.Drawing.Size(51, 13);
            this.lblUILanguageCopyright.TabIndex = 5;
            this.lblUILanguageCopyright.Text = "Copyright";
            // 
            // lblUILanguageLink
            // 
            this.lblUILanguageLink.AutoSize = true;
            this.lblUILanguageLink.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lblUILanguageLink.Location = new System.Drawing.Point(51, 112);
            this.lblUILanguageLink.Name = "lblUILanguageLink";
            this.lblUILanguageLink.Size = new System.Drawing.Size(27, 13);
            this.lblUILanguageLink.TabIndex = 4;
            this.lblUILanguageLink.TabStop = true;
            this.lblUILanguageLink.Text = "Lien";
            this.lblUILanguageLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btUILanguageLink_Click);
            // 
            // lblUILanguageAuthor
            // 
            this.lblUILanguageAuthor.AutoSize = true;
            this.lblUILanguageAuthor.Location = new System.Drawing.Point(7, 82);
            this.lblUILanguageAuthor.Name = "lblUILanguageAuthor";
            this.lblUILanguageAuthor.Size = new System.Drawing.Size(47, 13);
            this.lblUILanguageAuthor.TabIndex = 3;
            this.lblUILanguageAuthor.Text = "Auteur : ";
            // 
            // listUILanguage
            // 
            this.listUILanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listUILanguage.Location = new System.Drawing.Point(10, 52);
            this.listUILanguage.Name = "listUILanguage";
            this.listUILanguage.Size = new System.Drawing.Size(121, 21);
            this.listUILanguage.TabIndex = 2;
            this.listUILanguage.SelectedIndexChanged += new System.EventHandler(this.listUILanguage_SelectedIndexChanged);
            // 
            // lblUILanguage
            // 
            this.lblUILanguage.AutoSize = true;
            this.lblUILanguage.Location = new System.Drawing.Point(7, 20);
            this.lblUILanguage.Name = "lblUILanguage";
            this.lblUILanguage.Size = new System.Drawing.Size(169, 13);
            this.lblUILanguage.TabIndex = 0;
            this.lblUILanguage.Text = "Sélectionnez la langue d'affichage";
            // 
            // LanguageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.boxUILanguage);
            this.Name = "LanguageControl";
            this.Size = new System.Drawing.Size(389, 253);
            this.Load += new System.EventHandler(this.LanguageControl_Load);
            this.boxUILanguage.ResumeLayout(false);
            this.boxUILanguage.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox boxUILanguage;
        private System.Windows.Forms.Button btUILanguageLink;
        private System.Windows.Forms.Label lblUILanguageCopyright;
        private System.Windows.Forms.LinkLabel lblUILanguageLink;
        private System.Windows.Forms.Label lblUILanguageAuthor;
        private System.Windows.Forms.ComboBox listUILanguage;
        private System.Windows.Forms.Label lblUILanguage;
    }
}
