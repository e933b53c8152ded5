namespace Landevik.Common.UI
{
    partial class PropertyPage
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
            this.dualContainter = new System.Windows.Forms.SplitContainer();
            this.optionTree = new System.Windows.Forms.TreeView();
            this.btApply = new BitmapButton();
            this.btCancel = new BitmapButton();
            this.dualContainter.Panel1.SuspendLayout();
            this.dualContainter.SuspendLayout();
            this.SuspendLayout();
            // 
            // dualContainter
            // 
            this.dualContainter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dualContainter.IsSplitterFixed = true;
            this.dualContainter.Location = new System.Drawing.Point(12, 12);
            this.dualContainter.Name = "dualContainter";
            this.dualContainter.Panel1.Controls.Add(this.optionTree);
            this.dualContainter.Size = new System.Drawing.Size(568, 253);
            this.dualContainter.SplitterDistance = 174;
            this.dualContainter.TabIndex = 1;
            // 
            // optionTree
            // 
            this.optionTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.optionTree.FullRowSelect = true;
            this.optionTree.Location = new System.Drawing.Point(4, 4);
            this.optionTree.Name = "optionTree";
            this.optionTree.Size = new System.Drawing.Size(168, 243);
            this.optionTree.TabIndex = 0;
            // 
            // btApply
            // 
            this.btApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btApply.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btApply.ButtonizedText = "btApply";
            this.btApply.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btApply.Location = new System.Drawing.Point(418, 279);
            this.btApply.Name = "btApply";
            this.btApply.Size = new System.Drawing.Size(75, 23);
            this.btApply.TabIndex = 2;
            this.btApply.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btApply.UseVisualStyleBackColor = true;
            this.btApply.Click += new System.EventHandler(this.btApply_Click);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btCancel.ButtonizedText = "btCancel";
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btCancel.Location = new System.Drawing.Point(499, 279);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 2;
            this.btCancel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // PropertyPage
            // 
            this.AcceptButton = this.btApply;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(586, 314);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btApply);
            this.Controls.Add(this.dualContainter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PropertyPage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "PropertyPage";
            this.dualContainter.Panel1.ResumeLayout(false);
            this.dualContainter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer dualContainter;
        private System.Windows.Forms.TreeView optionTree;
        private BitmapButton btApply;
        private BitmapButton btCancel;
    }
}
