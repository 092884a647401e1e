/*
 * Carries the parameters for opening help. These are a file name, plus an optional control and
 * topic; any argument a constructor does not take is left null. Every constructor ends in the
 * file-name constructor, which passes null to ParamEventArgs.
 */
using System.Windows.Forms;
using interfaces;

namespace guicore.interfaces
{
	/// <summary>
	/// Открытие справки
	/// </summary>
	public class GetHelpArgs : ParamEventArgs
	{
		private Control control;
		public Control Control
		{
			get { return control; }
		}

		private string path;
		public string FileName
		{
			get { return path; }
		}

		private string topics;
		public string TopicIndex
		{
			get { return topics; }
		}

		/// <summary>
		/// Sets the file name through the chained constructor first, then adds the control.
		/// </summary>
		public GetHelpArgs(Control control, string fileName)
			: this(fileName)
		{
			this.control = control;
		}

		public GetHelpArgs(string fileName) : base (null)
		{
			path = fileName;
		}

		public GetHelpArgs(string fileName, string topicIndex)
			: this(fileName)
		{
			topics = topicIndex;
		}

		public GetHelpArgs(Control control, string fileName, string topicIndex)
			: this(control,fileName)
		{
			topics = topicIndex;
		}
	}
}
