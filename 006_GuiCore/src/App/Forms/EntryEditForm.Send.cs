using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using utils;
using utils.resources;

namespace App.Forms
{
	/// <summary>
	/// Sending of the message (and the picture) through the SMTP server of the session settings
	/// </summary>
	internal partial class EntryEditForm
	{
		private delegate void StatusDelegate(string text, bool sent);

		private void synhronize_Click(object sender, EventArgs e)
		{
			string to = vendso.Text.Trim();
			string copy = locationso.Text.Trim();
			if (to.Length == 0)
			{
				vendso.Focus();
				return;
			}
			RememberText(vendso);
			RememberText(deviceso);
			RememberText(locationso);

			string recipients = copy.Length > 0 ? to + ";" + copy : to;
			string subject = deviceso.Text;
			string message = comments.Text;
			Bitmap shown = tabControl1.TabPages.Contains(tabPage1) ? this.image.Image as Bitmap : null;
			Bitmap picture = shown != null ? new Bitmap(shown) : null;
			Mailer mailer = new Mailer(settings.SmtpMailFrom, settings.SmtpServer, settings.SmtpPort, settings.SmtpAutenticate,
				settings.SmtpLogin, settings.SmtpPassword, settings.SmtpSSL, settings.SmtpSendTimeOut, settings.SmtpPictureFormat);

			synhronize.Enabled = false;
			SetStatus(ResourceConverter.GetString("EntryEditForm.Sending"), false);
			ThreadPool.QueueUserWorkItem(delegate
			{
				string result;
				bool sent = false;
				try
				{
					result = picture != null ? mailer.Send(recipients, subject, message, picture) : mailer.Send(recipients, subject, message);
					sent = true;
				}
				catch (Exception ex)
				{
					result = ex.Message;
				}
				finally
				{
					if (picture != null)
					{
						picture.Dispose();
					}
				}
				SetStatus(result, sent);
			});
		}

		private void close_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Shows the result of the sending in the status bar (any thread); a sent message closes the form
		/// </summary>
		private void SetStatus(string text, bool sent)
		{
			if (IsDisposed)
			{
				return;
			}
			if (InvokeRequired)
			{
				try
				{
					BeginInvoke(new StatusDelegate(SetStatus), text, sent);
				}
				catch (InvalidOperationException)
				{
				}
				return;
			}
			location.Text = text;
			synhronize.Enabled = true;
			if (sent)
			{
				Close();
			}
		}

		/// <summary>
		/// Keeps a typed text in the combo's list (the lists are remembered for the next form)
		/// </summary>
		private static void RememberText(ComboBox combo)
		{
			string text = combo.Text.Trim();
			if (text.Length > 0 && !combo.Items.Contains(text))
			{
				combo.Items.Add(text);
			}
		}
	}
}
