/*
 * The options panel for the Resume settings. On Load it reads ConfirmResume, RecoverPosition,
 * SaveFrequency and SaveToDiskFrequency from the shared PropertyManager, falling back on
 * ResumeDefaultProperties. Every control change writes straight back into that store. Labels are
 * localized once the control has a parent form. The disk bar depends on the memory bar: for a
 * memory value v, its range is v to 10v and its steps are v.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Landevik.Common.Log;
using Landevik.Common.Plugins;
using Landevik.Common.Data.Serialization;
using PropertyManager = Landevik.Common.Data.Serialization.PropertyManager;
using Landevik.Common.Resources;

namespace Landevik.WMP.Resume
{
    public partial class GeneralProperty : UserControl
    {

        public GeneralProperty()
        {
            InitializeComponent();

            // Settings are read on Load rather than here, so they come from whichever
            // PropertyManager instance is current when the panel is first shown.
            this.Load += GeneralProperty_Load;
            this.ParentChanged += GeneralProperty_ParentChanged;
        }

        public void GeneralProperty_ParentChanged(System.Object sender, System.EventArgs e) 
        {
            // ParentChanged also fires when the control is detached, and then there is no form and
            // no text is reloaded.
            if (this.ParentForm == null)
                return;

            this.ReloadStrings();
        }

        private void GeneralProperty_Load(object sender, EventArgs e)
        {
            this.ReloadSettings();
        }

        /// <summary>
        /// Setting Checked fires the CheckedChanged handlers, which write the same values back into
        /// the store. Minimum and Maximum are set before Value because a TrackBar throws when Value
        /// falls outside its range. Such a throw is logged, and the remaining controls keep their
        /// designer values.
        /// </summary>
        private void ReloadSettings()
        {
            try
            {
                this.ckConfirmResume.Checked = PropertyManager.GetInstance().Properties.Get<bool>("ConfirmResume", ResumeDefaultProperties.ConfirmResume);
                this.ckRecoverPosition.Checked = PropertyManager.GetInstance().Properties.Get<bool>("RecoverPosition", ResumeDefaultProperties.RecoverPosition);

                this.barSaveFrequency.Minimum = ResumeDefaultProperties.SaveFrequencyMinValue;
                this.barSaveFrequency.Maximum = ResumeDefaultProperties.SaveFrequencyMaxValue;
                this.barSaveFrequency.Value = PropertyManager.GetInstance().Properties.Get("SaveFrequency", ResumeDefaultProperties.SaveFrequencyDefaultValue);
                // With a stored SaveFrequency of 3, the disk range becomes 3 to 30. A stored
                // SaveToDiskFrequency outside that range throws on the next line.
                this.barSaveToDiskFrequency.Minimum = this.barSaveFrequency.Value;
                this.barSaveToDiskFrequency.Maximum = 10 * this.barSaveFrequency.Value;
                this.barSaveToDiskFrequency.Value = PropertyManager.GetInstance().Properties.Get("SaveToDiskFrequency", ResumeDefaultProperties.SaveToDiskFrequencyDefaultValue);
                // Runs the scroll logic once to set the disk labels, range and steps, and to store
                // both values.
                this.barSaveFrequency_Scroll ( null, null );
            }
            catch (Exception e)
            {
                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("GeneralProperty::ReloadSettings", e.ToString());
            }
        }

        private void ReloadStrings()
        {
            /*
             * GroundBox
             */
            this.boxGeneral.Text = LocalizationManager.GetInstance().GetString("Resume_Options_General_Box");
            this.lblSaveFrequency.Text = LocalizationManager.GetInstance().GetString("Resume_Options_General_SaveFrequency");
            this.lblSaveToDiskFrequency.Text = LocalizationManager.GetInstance().GetString("Resume_Options_General_SaveToDiskFrequency");
            // The memory bar's limit labels use the fixed limits. The disk bar's labels depend on
            // the current value and are set in barSaveFrequency_Scroll.
            this.lblSaveFrequencyMinSec.Text = string.Format ( LocalizationManager.GetInstance().GetString("Resume_Options_General_Frequency"), ResumeDefaultProperties.SaveFrequencyMinValue );
            this.lblSaveFrequencyMaxSec.Text = string.Format ( LocalizationManager.GetInstance().GetString("Resume_Options_General_Frequency"), ResumeDefaultProperties.SaveFrequencyMaxValue );
            this.ckConfirmResume.Text = LocalizationManager.GetInstance().GetString("Resume_Options_General_ConfirmResume");
            this.ckRecoverPosition.Text = LocalizationManager.GetInstance().GetString("Resume_Options_General_RecoverPosition");

        }

        /// <summary>
        /// These handlers also run when ReloadSettings sets Checked.
        /// </summary>
        private void ckConfirmResume_CheckedChanged(object sender, EventArgs e)
        {
            PropertyManager.GetInstance().Properties.Set("ConfirmResume", this.ckConfirmResume.Checked);
        }

        private void ckRecoverPosition_CheckedChanged ( object sender, EventArgs e )
        {
            PropertyManager.GetInstance().Properties.Set("RecoverPosition", this.ckRecoverPosition.Checked);
        }

        /// <summary>
        /// Called by the TrackBar and by ReloadSettings with null arguments. For a value of 4, the
        /// labels show 4 and 40, the disk range becomes 4 to 40, the disk steps become 4, and a
        /// disk value of 50 is pulled down to 40.
        /// </summary>
        private void barSaveFrequency_Scroll(object sender, EventArgs e)
        {
            PropertyManager.GetInstance().Properties.Set("SaveFrequency",this.barSaveFrequency.Value);
            this.lblSaveToDiskFrequencyMinSec.Text = string.Format ( LocalizationManager.GetInstance().GetString("Resume_Options_General_Frequency"), this.barSaveFrequency.Value );
            this.lblSaveToDiskFrequencyMaxSec.Text = string.Format ( LocalizationManager.GetInstance().GetString("Resume_Options_General_Frequency"), this.barSaveFrequency.Value * 10 );
            this.barSaveFrequency.TickFrequency = 1;
            // The disk range follows the memory value too, as at load.
            this.barSaveToDiskFrequency.SetRange(this.barSaveFrequency.Value, 10 * this.barSaveFrequency.Value);
            // Mono's SetRange leaves the disk value where it was, so it is brought into the new range here.
            this.barSaveToDiskFrequency.Value = Math.Max(this.barSaveToDiskFrequency.Minimum, Math.Min(this.barSaveToDiskFrequency.Maximum, this.barSaveToDiskFrequency.Value));
            // Ticks and keyboard or page steps on the disk bar move in units of the memory value.
            this.barSaveToDiskFrequency.TickFrequency = this.barSaveFrequency.Value;
            this.barSaveToDiskFrequency.SmallChange = this.barSaveFrequency.Value;
            this.barSaveToDiskFrequency.LargeChange = this.barSaveFrequency.Value;
            // Chained so that the possibly clamped disk value is stored as well.
            this.barSaveToDiskFrequency_Scroll(sender, e);
        }

        private void barSaveToDiskFrequency_Scroll(object sender, EventArgs e)
        {
            PropertyManager.GetInstance().Properties.Set("SaveToDiskFrequency", this.barSaveToDiskFrequency.Value);
        }
    }


}
