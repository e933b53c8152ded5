/*
 * Marks Windows Forms windows and strings as beta software using localized texts from
 * LocalizationManager, and reads a build timestamp from an embedded resource. SetAsBetaSoftware
 * appends a short beta suffix to a form's caption or to a given string and, when a nonzero
 * position is given, places a large red italic label on the form. CompilationDate parses the
 * timestamp resource and falls back to the current time.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Landevik.Common.Resources;

namespace Landevik.Common.Win32
{
	public class CSharpCompilation
	{
		public static void SetAsBetaSoftware(Form f, int xPosition, int yPosition)
		{
			// Position (0, 0) means no label; only the caption suffix is added.
			if(xPosition != 0 || yPosition != 0)
			{
				// A form whose texts are reloaded gets its label once: the earlier one goes.
				if (f.Controls.ContainsKey("lblBetaSoftware")) f.Controls["lblBetaSoftware"].Dispose();
				Label lblBetaSoftware = new Label();
				lblBetaSoftware.Font = new Font(f.Font.Name, 18, FontStyle.Italic);
				lblBetaSoftware.ForeColor = Color.Red;
				lblBetaSoftware.Location = new Point(xPosition, yPosition);
				lblBetaSoftware.Name = "lblBetaSoftware";
				lblBetaSoftware.AutoSize = true;
				lblBetaSoftware.Text = LocalizationManager.GetInstance().GetString("Common_Text_Beta_Full");
				f.Controls.Add(lblBetaSoftware);
			}

			// Runs on every call, so each call on the same form appends another suffix.
			f.Text += " - " + LocalizationManager.GetInstance().GetString("Common_Text_Beta_Light");
		}
		public static string SetAsBetaSoftware(string text)
		{
			return text + " - " + LocalizationManager.GetInstance().GetString("Common_Text_Beta_Light");
		}

		public static DateTime CompilationDate()
		{
			// Stays the current time if the resource is missing or malformed, since every failure
			// is swallowed below.
			DateTime retVal = DateTime.Now;

			try
			{
				//Get the timestamp resource
				string timestamp = Encoding.ASCII.GetString((byte[])Resources.Default.Properties.ResourceManager.GetObject("timestamp"));
				// Line breaks are stripped before the fixed-offset parsing below.
				timestamp = timestamp.Replace("\r", "");
				timestamp = timestamp.Replace("\n", "");
				// Offsets expect day at 0, month at 3, year at 6, hour at 11, minute at 14, second
				// at 17; separators are not checked, and the two digits at 20 become milliseconds
				// directly, so "12" gives 12 ms.
				retVal = new DateTime(int.Parse(timestamp.Substring(6, 4)), int.Parse(timestamp.Substring(3, 2)), int.Parse(timestamp.Substring(0, 2)),
										int.Parse(timestamp.Substring(11, 2)), int.Parse(timestamp.Substring(14, 2)), int.Parse(timestamp.Substring(17, 2)), int.Parse(timestamp.Substring(20, 2)));
			}
			catch(Exception)
			{
			}

			return retVal;
		}
	}
}
