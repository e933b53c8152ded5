/*
 * A modal dialog that lists lines for the user to confirm. It reports Yes from Apply, No from
 * Cancel, and None when closed any other way. Construction builds the controls, empties the list,
 * then loads the button images and localized texts, which recreate the single column. On load,
 * that column is sized to the list width. Callers fill the list with AddToList and show it with
 * ShowWithResult, which blocks until the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Landevik.Common.UI;
using Landevik.Common.Log;
using Landevik.Common.Win32;
using Landevik.Common.Resources;

namespace Landevik.WMP.Resume {
    public class ResumeConfirmation : Form {
        private Landevik.Common.UI.BitmapButton btCancel;
        private Landevik.Common.UI.BitmapButton btApply;
        private System.Windows.Forms.Label lblConfirmation;
        private System.Windows.Forms.ListView listItems;

		private DialogResult result = DialogResult.None;

		private System.ComponentModel.IContainer components = null;

        public ResumeConfirmation() {
            InitializeComponent();
			listItems.Items.Clear();
			ReloadBitmaps();
			ReloadStrings();
			Load += new EventHandler(ResumeConfirmation_Load);
        }

		void ResumeConfirmation_Load(object sender, EventArgs e) {
			// The column fills the list width less 30 pixels. With the designed width of 382, the
			// column is 352 wide.
			listItems.Columns[0].Width = listItems.Width - 30;
		}

		void ReloadStrings() {
			this.Text = LocalizationManager.GetInstance().GetString("Resume_Confirmation_Title");
			// The title gets a debug suffix whenever logging is at any level other than NOLOG.
			if (!(LogManager.VERBOSE_LEVEL == LogManager.NOLOG))
				this.Text += " - " + LocalizationManager.GetInstance().GetString("Common_Text_Debug");
			CSharpCompilation.SetAsBetaSoftware(this, 17, 264);
			lblConfirmation.Text = LocalizationManager.GetInstance().GetString("Resume_Confirmation_Label");
			btApply.ButtonizedText = LocalizationManager.GetInstance().GetString("Common_Button_Apply");
			btCancel.ButtonizedText = LocalizationManager.GetInstance().GetString("Common_Button_Cancel");
			// Leaves exactly one localized column, which the Load handler reaches as Columns[0].
			ReloadColumns();
		}

		void ReloadColumns() {
			listItems.Columns.Clear();
			listItems.Columns.Add(LocalizationManager.GetInstance().GetString("Resume_Confirmation_Column_Title"));
		}

		void ReloadBitmaps() {
			btApply.BackgroundImage = Landevik.Common.Resources.Default.Properties.bt_go;
			btCancel.BackgroundImage = Landevik.Common.Resources.Default.Properties.bt_cancel;
		}

		public void AddToList(string line, bool MediaToPlay) {
			ListViewItem t = new ListViewItem(line);
			// Rows for media to play get a WhiteSmoke background and all others White, so the two
			// kinds differ in the grid.
			t.BackColor = (MediaToPlay ? Color.WhiteSmoke : Color.White);
			listItems.Items.Add(t);
		}
		
		private void btCancel_Click(object sender, EventArgs e) {
			result = DialogResult.No;
			Close();
        }

        private void btApply_Click(object sender, EventArgs e) {
			result = DialogResult.Yes;
			Close();
        }

		public static DialogResult ShowWithResult(ResumeConfirmation form, IWin32Window owner) {
			// The result is read after the modal loop ends. The form is not disposed here, so the
			// caller owns it.
			form.ShowDialog(owner);
			return(form.result);
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        private void InitializeComponent() {
            this.btCancel = new Landevik.Common.UI.BitmapButton();
            this.btApply = new Landevik.Common.UI.BitmapButton();
            this.lblConfirmation = new System.Windows.Forms.Label();
            this.listItems = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btCancel.ButtonizedText = "Annuler";
            this.btCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btCancel.Location = new System.Drawing.Point(322, 205);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btApply
            // 
            this.btApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btApply.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btApply.ButtonizedText = "Appliquer";
            this.btApply.Location = new System.Drawing.Point(241, 205);
            this.btApply.Name = "btApply";
            this.btApply.Size = new System.Drawing.Size(75, 23);
            this.btApply.TabIndex = 1;
            this.btApply.UseVisualStyleBackColor = true;
            this.btApply.Click += new System.EventHandler(this.btApply_Click);
            //
            // lblConfirmation 
            //
            this.lblConfirmation.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.lblConfirmation.Location = new System.Drawing.Point(12, 9);
            this.lblConfirmation.Name = "lblConfirmation";
            this.lblConfirmation.Size = new System.Drawing.Size(385, 34);
            this.lblConfirmation.TabIndex = 2;
            this.lblConfirmation.Text = "Confirmation...";
            // 
            // listItems
            // 
            this.listItems.FullRowSelect = true;
            this.listItems.GridLines = true;
            this.listItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listItems.Location = new System.Drawing.Point(15, 46);
            this.listItems.MultiSelect = false;
            this.listItems.Name = "listItems";
            this.listItems.ShowItemToolTips = true;
            this.listItems.Size = new System.Drawing.Size(382, 153);
            this.listItems.TabIndex = 3;
            this.listItems.UseCompatibleStateImageBehavior = false;
            this.listItems.View = System.Windows.Forms.View.Details;
            // 
            // ResumeConfirmation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(409, 240);
            this.Controls.Add(this.listItems);
            this.Controls.Add(this.lblConfirmation);
            this.Controls.Add(this.btApply);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ResumeConfirmation";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "ResumeConfirmation";
            this.ResumeLayout(false);
        }
    }
}
