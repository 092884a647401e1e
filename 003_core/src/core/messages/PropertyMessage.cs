/*
 * An XML message that holds one name and value pair and always reports the property message code.
 */
using System;
using core.data;

namespace core.messages
{

	public class PropertyMessage: XMLMessage {
		#region Fields
		string _name;
		string _value;
		#endregion

		#region Properties
		public String Name{
			get{return _name;}
			set{_name = value;}
		}

		public string Value{
			get{return _value;}
			set{_value = value;}
		}

		/// <summary>
		/// Fixed code that marks the message kind, whatever the name or value.
		/// </summary>
		public override int Code {
			get {
				return CODE_XML_PROPERTY;
			}
		}
		#endregion
		#region Methods
		public override string ToString() {
			return "Property " + _name + "=" + _value.ToString();
		}
		#endregion


	}
}
