using System;

using System.Windows.Forms;
using Landevik.Common.Data.Serialization;
using PropertyManager = Landevik.Common.Data.Serialization.PropertyManager;
using Landevik.Common.Log;
using Landevik.Common.Net;
using Landevik.Common.Plugins;
using Landevik.Common.Resources;


namespace Landevik.Common.UI.Common
{
    public partial class LanguageControl : UserControl
    {
        public LanguageControl()
        {
             InitializeComponent();
        }

        private void LanguageControl_Load(object sender, EventArgs e)
        {
            ReloadLanguageList();
            ReloadBitmaps();
            ReloadStrings();
        }

        private void ReloadStrings()
        {

              boxUILanguage.Text= LocalizationManager.GetInstance().GetString("Common_Options_Language_Box");
              lblUILanguage.Text=LocalizationManager.GetInstance().GetString("Common_Options_Language_Label");
              // The localized author text is a format string, and the locale's author fills its
              // placeholder.
              lblUILanguageAuthor.Text = String.Format(LocalizationManager.GetInstance().GetString("Common_Options_Language_Author"), 
                                                       LocalizationManager.GetInstance().CurrentLocale.Author);
              lblUILanguageLink.Text= LocalizationManager.GetInstance().CurrentLocale.ContactLink;
              lblUILanguageCopyright.Text = LocalizationManager.GetInstance().CurrentLocale.Copyright;

        }

        private void ReloadBitmaps()
        {
            btUILanguageLink.BackgroundImage = Landevik.Common.Resources.Default.Properties.bt_net_go;
        }


        public void ReloadLanguageList()
        {
            // Filling the list is not a choice of the user's: the handler is attached again after it.
            listUILanguage.SelectedIndexChanged -= listUILanguage_SelectedIndexChanged;
		    listUILanguage.Items.Clear();

            // Récupère les langues disponibles
            string[]	   tab_langue = LocalizationManager.GetInstance().GetLanguages(false);

	        // Met chaque langue dans la liste déroulante
            foreach (string language in tab_langue)
		    {
                try
                {
				    // A language that fails to load is listed under its code, which keeps the
				    // indices in step with GetLanguages.
				    Language locale = LocalizationManager.GetInstance().GetLocalization(language);
				    listUILanguage.Items.Add(locale != null ? locale.Name : language);

                    // Preselecting the current locale happens while the handler is detached, so it
                    // neither stores nor switches anything.
                    if (LocalizationManager.GetInstance().CurrentLocale.Code==language)
                        listUILanguage.SelectedIndex = listUILanguage.Items.Count-1;
                }
                catch (Exception ) { }
		    }
            listUILanguage.SelectedIndexChanged += listUILanguage_SelectedIndexChanged;
        }

        private void listUILanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Récupère les langues disponibles
            string[] tab_langue = LocalizationManager.GetInstance().GetLanguages(false);

            try
            {
                // The array is fetched again and indexed by the selected position, so list entry 2
                // maps to the third code GetLanguages(false) returns. The property is set even
                // when the switch below returns false; in that case only the reloads are skipped.
                Singleton<PropertyManager>.GetInstance().Properties.Set<string>("Language", tab_langue[listUILanguage.SelectedIndex]);

                if(LocalizationManager.GetInstance().SetAsDefaultLocalization(Singleton<PropertyManager>.GetInstance().Properties.Get<string>("Language")))
                {
                    // This control must sit three levels below a PropertyPage. PropertyPage adds
                    // it to the split container's Panel2, whose parent is the SplitContainer,
                    // whose parent is the form. Under any other host the cast fails; the failure
                    // is caught and logged after this control's strings have already been
                    // reloaded.
                    ReloadStrings();
                    ((PropertyPage)Parent.Parent.Parent).OnNewLanguage();

                }
            }
            catch (Exception ex)
            {
                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("LanguageControl::listUILanguage_SelectedIndexChanged", ex.ToString());
            }
           

          
        }

        /// <summary>
        /// Handles both the icon button's Click and the link label's LinkClicked, so either one
        /// opens the current locale's contact link. Link.Open adds mailto: when the link is an
        /// address.
        /// </summary>
        private void btUILanguageLink_Click(object sender, EventArgs e)
        {
            Link.Open(LocalizationManager.GetInstance().CurrentLocale.ContactLink);
        }

      

      
    }
}
