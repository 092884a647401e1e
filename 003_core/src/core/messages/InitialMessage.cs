/*
 * Bundles login, password, pin, role and time zone in public fields, and reports
 * CODE_INITIALMESSAGE as its message code.
 */
using System;
using System.Net.Sockets;
using utils;

namespace core.messages
{
	public class InitialMessage : Message
	{
		public string Login;
		public string Password;
		public string Pin;
		public int Role = -1;
		public TimeZone TimeZone;
	    public override int Code {
	        get { return CODE_INITIALMESSAGE; }
	    }

	    public InitialMessage(string login, string password, string pin, int role, TimeZone timeZone)
		{
			Login = login;
			Password = password;
			Pin = pin;
			Role = role;
		    TimeZone = timeZone;
		}
	}
}
