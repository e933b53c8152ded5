namespace Landevik.WMP.Resume
{
    partial class GeneralProperty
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
            if ( disposing  && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose ( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent ()
        {
            this.boxGeneral = new System.Windows.Forms.GroupBox();
            this.ckRecoverPosition = new System.Windows.Forms.CheckBox();
            this.ckConfirmResume = new System.Windows.Forms.CheckBox();
            this.lblSaveToDiskFrequencyMaxSec = new System.Windows.Forms.Label();
            this.lblSaveFrequencyMaxSec = new System.Windows.Forms.Label();
            this.lblSaveToDiskFrequencyMinSec = new System.Windows.Forms.Label();
            this.lblSaveFrequencyMinSec = new System.Windows.Forms.Label();
            this.lblSaveToDiskFrequency = new System.Windows.Forms.Label();
            this.lblSaveFrequency = new System.Windows.Forms.Label();
            this.barSaveToDiskFrequency = new System.Windows.Forms.TrackBar();
            this.barSaveFrequency = new System.Windows.Forms.TrackBar();
            this.boxGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barSaveToDiskFrequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barSaveFrequency)).BeginInit();
            this.SuspendLayout();
            // 
            // boxGeneral
            // 
            this.boxGeneral.Controls.Add(this.ckRecoverPosition);
            this.boxGeneral.Controls.Add(this.ckConfirmResume);
            this.boxGeneral.Controls.Add(this.lblSaveToDiskFrequencyMaxSec);
            this.boxGeneral.Controls.Add(this.lblSaveFrequencyMaxSec);
            this.boxGeneral.Controls.Add(this.lblSaveToDiskFrequencyMinSec);
            this.boxGeneral.Controls.Add(this.lblSaveFrequencyMinSec);
            this.boxGeneral.Controls.Add(this.lblSaveToDiskFrequency);
            this.boxGeneral.Controls.Add(this.lblSaveFrequency);
            this.boxGeneral.Controls.Add(this.barSaveToDiskFrequency);
            this.boxGeneral.Controls.Add(this.barSaveFrequency);
            this.boxGeneral.Location = new System.Drawing.Point(4, 4);
            this.boxGeneral.Name = "boxGeneral";
            this.boxGeneral.Size = new System.Drawing.Size(382, 246);
            this.boxGeneral.TabIndex = 0;
            this.boxGeneral.TabStop = false;
            this.boxGeneral.Text = "Général";
            // 
            // ckRecoverPosition
            // 
            this.ckRecoverPosition.Location = new System.Drawing.Point(9, 168);
            this.ckRecoverPosition.Name = "ckRecoverPosition";
            this.ckRecoverPosition.Size = new System.Drawing.Size(367, 22);
            this.ckRecoverPosition.TabIndex = 4;
            this.ckRecoverPosition.Text = "Récupération de la position";
            this.ckRecoverPosition.UseVisualStyleBackColor = true;
            this.ckRecoverPosition.CheckedChanged += new System.EventHandler(this.ckRecoverPosition_CheckedChanged);
            // 
            // ckConfirmResume
            // 
            this.ckConfirmResume.Location = new System.Drawing.Point(9, 143);
            this.ckConfirmResume.Name = "ckConfirmResume";
            this.ckConfirmResume.Size = new System.Drawing.Size(367, 19);
            this.ckConfirmResume.TabIndex = 4;
            this.ckConfirmResume.Text = "Confirmation avant la reprise de la liste de lecture";
            this.ckConfirmResume.UseVisualStyleBackColor = true;
            this.ckConfirmResume.CheckedChanged += new System.EventHandler(this.ckConfirmResume_CheckedChanged);
            // 
            // lblSaveToDiskFrequencyMaxSec
            // 
            this.lblSaveToDiskFrequencyMaxSec.AutoSize = true;
            this.lblSaveToDiskFrequencyMaxSec.Location = new System.Drawing.Point(343, 113);
            this.lblSaveToDiskFrequencyMaxSec.Name = "lblSaveToDiskFrequencyMaxSec";
            this.lblSaveToDiskFrequencyMaxSec.Size = new System.Drawing.Size(24, 13);
            this.lblSaveToDiskFrequencyMaxSec.TabIndex = 3;
            this.lblSaveToDiskFrequencyMaxSec.Text = "10s";
            // 
            // lblSaveFrequencyMaxSec
            // 
            this.lblSaveFrequencyMaxSec.AutoSize = true;
            this.lblSaveFrequencyMaxSec.Location = new System.Drawing.Point(343, 51);
            this.lblSaveFrequencyMaxSec.Name = "lblSaveFrequencyMaxSec";
            this.lblSaveFrequencyMaxSec.Size = new System.Drawing.Size(24, 13);
            this.lblSaveFrequencyMaxSec.TabIndex = 3;
            this.lblSaveFrequencyMaxSec.Text = "10s";
            // 
            // lblSaveToDiskFrequencyMinSec
            // 
            this.lblSaveToDiskFrequencyMinSec.AutoSize = true;
            this.lblSaveToDiskFrequencyMinSec.Location = new System.Drawing.Point(157, 113);
            this.lblSaveToDiskFrequencyMinSec.Name = "lblSaveToDiskFrequencyMinSec";
            this.lblSaveToDiskFrequencyMinSec.Size = new System.Drawing.Size(18, 13);
            this.lblSaveToDiskFrequencyMinSec.TabIndex = 3;
            this.lblSaveToDiskFrequencyMinSec.Text = "2s";
            // 
            // lblSaveFrequencyMinSec
            // 
            this.lblSaveFrequencyMinSec.AutoSize = true;
            this.lblSaveFrequencyMinSec.Location = new System.Drawing.Point(157, 51);
            this.lblSaveFrequencyMinSec.Name = "lblSaveFrequencyMinSec";
            this.lblSaveFrequencyMinSec.Size = new System.Drawing.Size(18, 13);
            this.lblSaveFrequencyMinSec.TabIndex = 3;
            this.lblSaveFrequencyMinSec.Text = "2s";
            // 
            // lblSaveToDiskFrequency
            // 
            this.lblSaveToDiskFrequency.Location = new System.Drawing.Point(6, 87);
            this.lblSaveToDiskFrequency.Name = "lblSaveToDiskFrequency";
            this.lblSaveToDiskFrequency.Size = new System.Drawing.Size(145, 35);
            this.lblSaveToDiskFrequency.TabIndex = 2;
            this.lblSaveToDiskFrequency.Text = "Fréquence d\'enregistrement sur disque";
            // 
            // lblSaveFrequency
            // 
            this.lblSaveFrequency.Location = new System.Drawing.Point(6, 25);
            this.lblSaveFrequency.Name = "lblSaveFrequency";
            this.lblSaveFrequency.Size = new System.Drawing.Size(145, 35);
            this.lblSaveFrequency.TabIndex = 2;
            this.lblSaveFrequency.Text = "Fréquence de sauvegarde";
            // 
            // barSaveToDiskFrequency
            // 
            this.barSaveToDiskFrequency.LargeChange = 1;
            this.barSaveToDiskFrequency.Location = new System.Drawing.Point(160, 81);
            this.barSaveToDiskFrequency.Minimum = 1;
            this.barSaveToDiskFrequency.Name = "barSaveToDiskFrequency";
            this.barSaveToDiskFrequency.Size = new System.Drawing.Size(216, 45);
            this.barSaveToDiskFrequency.TabIndex = 1;
            this.barSaveToDiskFrequency.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.barSaveToDiskFrequency.Value = 1;
            this.barSaveToDiskFrequency.Scroll += new System.EventHandler(this.barSaveToDiskFrequency_Scroll);
            // 
            // barSaveFrequency
            // 
            this.barSaveFrequency.LargeChange = 1;
            this.barSaveFrequency.Location = new System.Drawing.Point(160, 19);
            this.barSaveFrequency.Minimum = 1;
            this.barSaveFrequency.Name = "barSaveFrequency";
            this.barSaveFrequency.Size = new System.Drawing.Size(216, 45);
            this.barSaveFrequency.TabIndex = 1;
            this.barSaveFrequency.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.barSaveFrequency.Value = 1;
            this.barSaveFrequency.Scroll += new System.EventHandler(this.barSaveFrequency_Scroll);
            // 
            // GeneralProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.boxGeneral);
            this.Name = "GeneralProperty";
            this.Size = new System.Drawing.Size(389, 253);
            this.boxGeneral.ResumeLayout(false);
            this.boxGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barSaveToDiskFrequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barSaveFrequency)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox boxGeneral;
        private System.Windows.Forms.TrackBar barSaveFrequency;
        private System.Windows.Forms.Label lblSaveFrequency;
        private System.Windows.Forms.Label lblSaveFrequencyMaxSec;
        private System.Windows.Forms.Label lblSaveFrequencyMinSec;
        private System.Windows.Forms.Label lblSaveToDiskFrequencyMaxSec;
        private System.Windows.Forms.Label lblSaveToDiskFrequencyMinSec;
        private System.Windows.Forms.Label lblSaveToDiskFrequency;
        private System.Windows.Forms.TrackBar barSaveToDiskFrequency;
        private System.Windows.Forms.CheckBox ckConfirmResume;
        private System.Windows.Forms.CheckBox ckRecoverPosition;

    }
}
