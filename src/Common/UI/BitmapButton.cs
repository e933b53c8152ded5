/*
 * Draws an extra caption on top of the normal button painting, placed to the right of the
 * background image and centred vertically. Setting ButtonizedText repaints the button straight
 * away, and an empty value means only the base button is drawn.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Landevik.Common.UI
	{
	public class BitmapButton : System.Windows.Forms.Button
		{
		private string buttonizedtext="";

		[Category("Appearance"), Description("Enables the text associated with the bitmap"), Browsable(true)]
		public string ButtonizedText
			{
			get
				{return buttonizedtext;}
			set
				{buttonizedtext=value; Refresh();}
			}

		public BitmapButton():base()
			{
			TextAlign = ContentAlignment.MiddleLeft; 
			ImageAlign = ContentAlignment.MiddleLeft; 
			BackgroundImageLayout = ImageLayout.None;
			}

		protected override void OnPaint( PaintEventArgs pevent)
			{
			base.OnPaint( pevent);
			if(ButtonizedText.Length>0)
				{
				SizeF stringRect = pevent.Graphics.MeasureString(ButtonizedText, Font);
				// The text starts 4 px after the image, so a 16 px wide background image puts it
				// at x = 20, and no image puts it at x = 4.
				int leftshift = BackgroundImage==null?4:BackgroundImage.Width+4;
				using (SolidBrush brush = new SolidBrush(ForeColor))
					pevent.Graphics.DrawString(ButtonizedText, Font, brush, leftshift,(ClientSize.Height-stringRect.Height)/2);
				}
			}
		}
	}
