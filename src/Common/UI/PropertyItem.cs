/*
 * Node of the options tree, holding an ID, an optional control to show for it, and child nodes.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Landevik.Common.Log;
using Landevik.Common.Resources;

namespace Landevik.Common.UI
{
    public class PropertyItem
    {
        private List<PropertyItem> children
            = new List<PropertyItem>();
        private string id = null;
        private Control control = null;

        public List<PropertyItem> Children
        {
            get { return children; }
        }
        public string ID
        {
            get { return id; }
        }
        public Control Control
        {
            get { return control; }
        }

      

        public PropertyItem(string _id)
        {
            id = _id;
            control = null;
        }

        public PropertyItem(string _id, Control _control)
        {
            id = _id;
            control = _control;
        }

      
      


        public void AddChild(PropertyItem item)
        {
            children.Add(item);
        }

        /// <summary>
        /// Depth-first search that checks this node before its children, stops at the first match,
        /// and returns null if nothing matches. With a root holding A (which has child C) and B,
        /// Get("C") visits root, A, then C, and never reaches B. With duplicate IDs, the first one
        /// in that order wins.
        /// </summary>
        public PropertyItem Get(string _id)
       {
           if (ID == _id)
               return this;
    
           PropertyItem r=null;
            for (int i=0, l=children.Count;(i < l && r==null); i++)
                r= children[i].Get(_id);

           return r;
        }


    }
}
