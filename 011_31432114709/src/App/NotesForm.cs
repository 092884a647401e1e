/*
 * Shows an update's release notes in a rich text box, picking the note whose index matches the
 * current locale in the update's locale list. The public constructor chains to the designer
 * constructor, then registers with the workspace and localizes. On close, the base close runs
 * before any handler in closedHandler is called.
 */
using System;
using System.Windows.Forms;
using utils.resources;
namespace App
{
	partial class NotesForm: controls.element.StyledForm, interfaces.ILocalizable
	{
		private UpdateInfo updateInfo;
		private interfaces.IWorkSpace workSpace;
		private EventHandler closedHandler;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RichTextBox notesTextBox;
		private controls.element.MyButton acceptButton;
		private controls.element.MyButton closeButton;
		private System.Windows.Forms.Panel buttonPanel;
		private NotesForm()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Whenever the visual style changes the form's colors, the notes box takes on the form's
		/// new background color.
		/// </summary>
		public override Crownwood.DotNetMagic.Common.VisualStyle Style
		{
			get
			{
				return base.Style;
			}
			set
			{
				base.Style = value;
				notesTextBox.BackColor = this.BackColor;
			}
		}
		/// <summary>
		/// Chaining to the private constructor builds the controls first, so Localize can set their
		/// texts.
		/// </summary>
		internal NotesForm(interfaces.IWorkSpace workSpace, UpdateInfo updateInfo): this()
		{
			this.updateInfo = updateInfo;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.workSpace = workSpace;
			if (this.workSpace != null)
			{
				this.workSpace.AddForm(this);
				Localize(this.workSpace.Settings.Locale);
			}
			this.Icon = (System.Drawing.Icon)ResourceConverter.GetResource(StringTable.ReadText48());
		}
		public void Localize(string locale)
		{
			// The window title is a format string filled with the update's version text.
			this.Text = ResourceConverter.GetString(StringTable.ReadText144(), new object[] { updateInfo.GetVersionText() });
			acceptButton.Text = ResourceConverter.GetString(StringTable.ReadText1234());
			closeButton.Text = ResourceConverter.GetString(StringTable.ReadText564());
			// Locales and notes are parallel arrays: the note at index i belongs to the locale at
			// index i. For example, with locales {"en","de"}, notes {"A","B"} and locale "de", "B"
			// is shown. A match whose note is null or lies past the end of the notes array is
			// skipped, and the search continues. If no note is found, the text box is left as it
			// was.
			if (updateInfo.GetLocales() != null && updateInfo.GetNotes() != null)
			{
				for (int index = 0; index < updateInfo.GetLocales().Length; index++)
				{
					if (updateInfo.GetLocales()[index] == locale)
					{
						if (updateInfo.GetNotes().Length > index && updateInfo.GetNotes()[index] != null)
						{
							notesTextBox.Text = updateInfo.GetNotes()[index];
							break;
						}
					}
				}
			}
		}
		protected override void OnClosed(EventArgs e)
		{
			// Here the base close runs first and closedHandler second.
			base.OnClosed(e);
			if (closedHandler != null)
			{
				closedHandler(this, e);
			}
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
