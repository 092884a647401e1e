/*
 * Message carrying a user's client type, status, login, group, role and PIN under its own code.
 */
namespace core.messages
{
	public class UserStatusMessage: Message
	{
		public int ClientType;
		public int Status;
		public string Login;
		public string GroupName;
		public int Role;
		public string Pin = "";
		public int GroupId;

		public override int Code
		{
			get
			{
				return (int) MessageCode.UserStatusMessage;
			}
		}


	}
}
