/*
 * Carries an email's address, subject, text and an untyped attachment as read-only event
 * arguments.
 */
namespace core.interfaces
{
		public class SendEmailMessageArgs : global::interfaces.ParamEventArgs
		{
				private string address;
				private string subject;
				private string text;
				private object attachement;

				/// <summary>
				/// Passes null to the ParamEventArgs constructor, the same slot that TradeArgs
				/// fills with its EventHandler callback.
				/// </summary>
				public SendEmailMessageArgs(string address, string subject, string text, object attach) : base(null)
				{
						this.address = address;
						this.subject = subject;
						this.text = text;
						this.attachement = attach;
				}

				public string Address
				{
						get { return address ; }
				}

				public string Subject
				{
						get { return subject; }
				}

				public string Text
				{
						get {return text;}
				}

				public object Attachement 
				{
					get { return attachement; }
				}
		}
}
