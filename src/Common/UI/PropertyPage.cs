/*
 * Options dialog that shows a tree of PropertyItem pages on the left and the selected page's
 * control on the right. Callers add their pages to OptionTreeRoot before the form loads. Load then
 * appends the language and about pages, builds the TreeView from the root's children, and
 * localizes the texts. Each tree node carries its item's ID as Name, which is used both to find
 * the item when the node is selected and as the key for its localized caption. Apply saves the
 * shared PropertyManager to its file, while Cancel only closes.
 */
using System;
using System.Windows.Forms;
using Landevik.Common.Data.Serialization;
using PropertyManager = Landevik.Common.Data.Serialization.PropertyManager;
using Landevik.Common.Log;
using Landevik.Common.Plugins;
using Landevik.Common.Resources;

namespace Landevik.Common.UI
{
    public partial class PropertyPage : Form
    {
        /// <summary>
        /// Set to userroot on Load. The tree handlers and ReloadOptionTree read it, so they must
        /// not run before Load.
        /// </summary>
        PropertyItem root = null;

        public PropertyItem OptionTreeRoot
        {
            get { return userroot; }
        }

        private PropertyItem userroot = null;

        /// <summary>
        /// Keeps the built-in pages from being appended twice if Load runs again on the same form.
        /// </summary>
        private bool hasAlreadyAddedFooter = false;


        public PropertyPage()
        {
            InitializeComponent();
            userroot = new PropertyItem("Common_Options_Root");

            optionTree.AfterSelect += new TreeViewEventHandler(this.OnPropertyOptionChange);
            Load += new System.EventHandler(this.PropertyPage_Load);


        }



        public void PropertyPage_Load(object sender, EventArgs e)
        {


    

           if (!hasAlreadyAddedFooter)
           {
                root = userroot;

                root.AddChild(new PropertyItem("Common_Options_Languages", new Landevik.Common.UI.Common.LanguageControl()));
                root.AddChild(new PropertyItem("Common_Options_About", new Landevik.Common.UI.Common.AboutControl()));

            }


            hasAlreadyAddedFooter = true;

            ReloadOptionTree();
            ReloadBitmaps();
            ReloadStrings();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            optionTree.ExpandAll();
            // Nodes[0] always exists because Load adds two pages. It is the caller's first page if
            // there is one, otherwise the language page.
            OnPropertyOptionChange(null, new TreeViewEventArgs(optionTree.Nodes[0]));
        }



        /// <summary>
        /// Text starts as the ID and is later replaced by ReloadTreeStrings, which looks up the
        /// caption by Name.
        /// </summary>
        private TreeNode ConstructTreeNode(PropertyItem item)
        {

            TreeNode node = new TreeNode();

            node.Text = item.ID;
            node.Name = item.ID;
 
            for (int i = 0, l = item.Children.Count; i < l; i++)
                node.Nodes.Add(ConstructTreeNode(item.Children[i]));

           

            return node;
      
        }

        /// <summary>
        /// The root item itself gets no node; its children become the top-level nodes.
        /// </summary>
        private void ReloadOptionTree()
        {
            optionTree.Nodes.Clear();

            for (int i = 0, l = root.Children.Count; i < l; i++)
                optionTree.Nodes.Add(ConstructTreeNode(root.Children[i]));

        }

        private void ReloadBitmaps()
        {
            btApply.BackgroundImage = Landevik.Common.Resources.Default.Properties.bt_go;
            btCancel.BackgroundImage = Landevik.Common.Resources.Default.Properties.bt_cancel;
        }

        private void OnPropertyOptionChange(object sender, TreeViewEventArgs e)
        {
            try
            {
                dualContainter.Panel2.Controls.Clear();
                // Panel2 is emptied first so only one page control shows at a time, and an ID with
                // no match leaves it empty. Exceptions are logged, not thrown.
                PropertyItem item = root.Get(e.Node.Name);
                if (item != null)
                {
                    dualContainter.Panel2.Controls.Add(item.Control);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetInstance(
                                  LogManager.DEFAULT_KEY
                      ).SetError("ProperyPage::OnPropertyOptionChange", ex.ToString());
            }
        }

      
        /// <summary>
        /// Recursive, so every level of nested pages is localized.
        /// </summary>
        private void ReloadTreeStrings(TreeNodeCollection coll)
        {

            for (int i = 0, l = coll.Count; i < l; i++)
            {
                coll[i].Text = LocalizationManager.GetInstance().GetString(coll[i].Name);
                ReloadTreeStrings(coll[i].Nodes);
            }

        }

        private void ReloadStrings()
        {

            this.Text = LocalizationManager.GetInstance().GetString("Common_Options_Title");
            if (LogManager.VERBOSE_LEVEL != LogManager.NOLOG)
                this.Text += " - " + LocalizationManager.GetInstance().GetString("Common_Text_Debug");

            Landevik.Common.Win32.CSharpCompilation.SetAsBetaSoftware(this, 17, 264);

            btApply.ButtonizedText = LocalizationManager.GetInstance().GetString("Common_Button_Apply");
            btCancel.ButtonizedText = LocalizationManager.GetInstance().GetString("Common_Button_Cancel");
         
            ReloadTreeStrings(optionTree.Nodes);
   
        }


        /// <summary>
        /// Called by LanguageControl after a language switch, so the title, buttons and tree
        /// captions follow the new locale.
        /// </summary>
        public void OnNewLanguage()
        {
            ReloadStrings();
        }

        private void btApply_Click(object sender, EventArgs e)
        {
            Singleton<PropertyManager>.GetInstance().SaveAs(PropertyManager.PropertyFile);
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Writes nothing to disk, but any values pages have already placed in the shared
        /// PropertyManager stay in memory.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }
      
   

       

    }
}
