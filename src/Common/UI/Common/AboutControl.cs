/*
 * Fills the designer-built about panel with localized labels, the version of the assembly holding
 * AboutControl, the compilation date, the logo, and a rich-text document read from
 * LocalizationManager streams. Load sets the logo and the strings. ParentChanged redoes the
 * strings once the control sits in a form. The two links swap the text box between the about and
 * history documents.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Landevik.Common.Log;
using Landevik.Common.Resources;
using Landevik.Common.Resources.Default;
using Landevik.Common.Win32;
using Landevik.Common.Plugins;

namespace Landevik.Common.UI.Common
{
	/// <summary>
	/// About page
	/// </summary>
	public partial class AboutControl : UserControl
	{
		#region Constructor/Destructor

		/// <summary>
		/// Constructor
		/// </summary>
		public AboutControl()
		{
			InitializeComponent();
			this.Load += new EventHandler(AboutControl_Load);
			this.ParentChanged += new EventHandler(AboutControl_ParentChanged);
		}

		#endregion

		#region UI Events

		void AboutControl_ParentChanged(object sender, EventArgs e)
		{
			// ParentForm is null while the control is not hosted in a form, so strings are only
			// reloaded once it is.
			if (ParentForm == null) return;
			ReloadStrings();
		}

		void AboutControl_Load(object sender, EventArgs e)
		{
			ReloadBitmaps();
			ReloadStrings();
		}

		void ReloadStrings()
		{
			// Reload strings
			boxAbout.Text = LocalizationManager.GetInstance().GetString("Common_Options_About_Box");
			// The key is built from the plugin's base name, so a base name of Demo gives
			// Demo_Plugin_Name.
			lblPluginName.Text = LocalizationManager.GetInstance().GetString(Singleton<AbstractDotNetPlugin>.GetInstance().PLUGIN_BASENAME + "_Plugin_Name");
			lnkAboutReadMe.Text = LocalizationManager.GetInstance().GetString("Common_Options_About_ReadMe");
			lnkAboutHistory.Text = LocalizationManager.GetInstance().GetString("Common_Options_About_History");
			// Every string reload also resets the text box to the about document, replacing a
			// history view.
			lnkAboutReadMe_LinkClicked(null, null);
			lblAboutVersion.Text = string.Format(LocalizationManager.GetInstance().GetString("Common_Options_About_Version"),
				System.Reflection.Assembly.GetAssembly(typeof(AboutControl)).GetName().Version.ToString());
			lblAboutCompiledDate.Text = string.Format(LocalizationManager.GetInstance().GetString("Common_Options_About_Compilation_Date"),
				CSharpCompilation.CompilationDate());
		}

		void ReloadBitmaps()
		{
			// Reload bitmaps
			picAboutLogo.BackgroundImage = Landevik.Common.Resources.Default.Properties.wmp_plugin_logo;
		}

		void LoadStreamedFile(ref RichTextBox box, string key)
		{
			try {
				Stream readmeSteam = LocalizationManager.GetInstance().GetStream(key);
				// A null stream leaves the box's current text, and load errors are logged rather
				// than thrown.
				if (readmeSteam != null)
					box.LoadFile(readmeSteam, RichTextBoxStreamType.RichText);
			}
			catch(Exception e) {
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("AboutControl::LoadStreamedFile", "Can't load " + key + " streamed file: " + e.ToString());
			}
		}

		void lnkAboutReadMe_LinkClicked(object sender, LinkLabelLinkClickedEventArgs earg)
		{
			LoadStreamedFile(ref textboxAbout, "document_about");
		}

		void lnkAboutHistory_LinkClicked(object sender, LinkLabelLinkClickedEventArgs earg)
		{
			LoadStreamedFile(ref textboxAbout, "document_history");
		}
		#endregion
	}
}
