/*
 * A serializable record of one media item, holding its URL, name and playback offset. These are
 * written as name, url and offset attributes on its XML element and read back from the same
 * attributes.
 */
using System.Xml;
using Landevik.Common.Data.Serialization;
using Landevik.WMP;

namespace Landevik.WMP.Resume
{
	[Xmlable("MediaElement",IsUnique=false)]
    public class MediaElement : IXmlable
    {

        private string url = "";
        public string MediaURL
        {
            get { return url; }
            set { url = value; }
        }

        private string name = "";
        public string MediaName
        {
            get { return name; }
            set { name = value; }
        }

        private double offset = 0.0;
        public double MediaOffset
        {
            get { return offset; }
            set { offset = value; }
        }

        public MediaElement( string _url, string _name, double _offset)
        {
            this.url = _url;
            this.name = _name;
            this.offset = _offset;

        }
        /// <summary>
        /// Leaves empty strings and a zero offset until FromXml or the setters fill them.
        /// </summary>
        public MediaElement()
        {
        }

        ~MediaElement()
        {
        }

        #region IXmlable Membres

        public void FromXml(System.Xml.XmlElement xmlEle, IXmlContext cnt)
        {
            // A missing attribute gives an empty name or url here.
            this.name = xmlEle.GetAttribute("name");
            this.url = xmlEle.GetAttribute("url");
            // An offset that is missing or unparseable leaves the field at 0. Both ToString and
            // TryParse use the current culture, so the value round-trips when it is written and
            // read under the same culture.
            double.TryParse(xmlEle.GetAttribute("offset"), out this.offset);
        }

        public void ToXml(System.Xml.XmlElement xmlEle, IXmlContext cnt)
        {
            xmlEle.SetAttribute("name", this.name);
            xmlEle.SetAttribute("url", this.url);
            xmlEle.SetAttribute("offset", this.offset.ToString());
        }

        #endregion
    }
}
