namespace App.Settings
{
	/// <summary>
	/// The string table of the core. Its encrypted text was lost; these are the ids, keys and labels
	/// the code needs (plain English labels). Ids that other parts share are in the README, "Action ids".
	/// </summary>
	internal sealed class StringTable
	{
		internal static string DecodeString001()
		{
			return "Stop loss";
		}
		internal static string DecodeString002()
		{
			return "Take profit";
		}
		internal static string DecodeString003()
		{
			return "Break even";
		}
		internal static string DecodeString005()
		{
			return "Disconnected";
		}
		internal static string DecodeString006()
		{
			return "[a-zA-Z_][\\w]*";
		}
		internal static string DecodeString007()
		{
			return "[\\d]+";
		}
		internal static string DecodeString008()
		{
			return "([\\d]+\\.[\\d]*|\\.[\\d]+)([eE][\\+-]?[\\d]+)?";
		}
		internal static string DecodeString009()
		{
			return "\"([^\"\\\\]|\\\\.)*\"";
		}
		internal static string DecodeString010()
		{
			return "0[xX][0-9a-fA-F]+";
		}
		internal static string DecodeString011()
		{
			return "C'[\\d]{1,3},[\\d]{1,3},[\\d]{1,3}'";
		}
		internal static string DecodeString012()
		{
			return "D'[\\d]{1,2}\\.[\\d]{1,2}\\.[\\d]{4}( [\\d]{1,2}:[\\d]{2}(:[\\d]{2})?)?'";
		}
		internal static string DecodeString013()
		{
			return "D'[\\d]{4}\\.[\\d]{1,2}\\.[\\d]{1,2}( [\\d]{1,2}:[\\d]{2}(:[\\d]{2})?)?'";
		}
		internal static string DecodeString014()
		{
			return "D'[\\d]{1,2}:[\\d]{2}(:[\\d]{2})?'";
		}
		internal static string DecodeString022()
		{
			return ":";
		}
		internal static string DecodeString023()
		{
			return "/";
		}
		internal static string DecodeString024()
		{
			return " ";
		}
		internal static string DecodeString025()
		{
			return " ";
		}
		internal static string DecodeString026()
		{
			return "";
		}
		internal static string DecodeString027()
		{
			return "USD";
		}
		internal static string DecodeString028()
		{
			return "The order belongs to another account";
		}
		internal static string DecodeString029()
		{
			return "The order belongs to another account";
		}
		internal static string DecodeString031()
		{
			return "The position belongs to another account";
		}
		internal static string DecodeString032()
		{
			return "Connected";
		}
		internal static string DecodeString057()
		{
			return "auto_netting";
		}
		internal static string DecodeString059()
		{
			return "-1";
		}
		internal static string DecodeString060()
		{
			return "Messages ";
		}
		internal static string DecodeString061()
		{
			return "Trailing stops ";
		}
		internal static string DecodeString062()
		{
			return "Account update failed: {0}";
		}
		internal static string DecodeString063()
		{
			return "Other";
		}
		internal static string DecodeString064()
		{
			return "0.0000";
		}
		internal static string DecodeString065()
		{
			return "instrument_list_exclusive";
		}
		internal static string DecodeString066()
		{
			return "Default";
		}
		internal static string DecodeString067()
		{
			return "get_workspaces";
		}
		internal static string DecodeString068()
		{
			return "Bmp";
		}
		internal static string DecodeString069()
		{
			return "Emf";
		}
		internal static string DecodeString070()
		{
			return "Gif";
		}
		internal static string DecodeString071()
		{
			return "Jpeg";
		}
		internal static string DecodeString072()
		{
			return "Png";
		}
		internal static string DecodeString073()
		{
			return "Tiff";
		}
		internal static string DecodeString074()
		{
			return "Wmf";
		}
		internal static string DecodeString075()
		{
			return "Load the previous workspace";
		}
		internal static string DecodeString076()
		{
			return "Load the specified workspace";
		}
		internal static string DecodeString077()
		{
			return "Start with an empty workspace";
		}
		internal static string DecodeString078()
		{
			return "Normal";
		}
		internal static string DecodeString079()
		{
			return "Maximized";
		}
		internal static string DecodeString080()
		{
			return "Minimized";
		}
		internal static string DecodeString082()
		{
			return "EUR/USD";
		}
		internal static string DecodeString101()
		{
			return "Value";
		}
		internal static string DecodeString102()
		{
			return "Indicator {0}: the sender of {1} is not one of its data sources";
		}
		internal static string DecodeString103()
		{
			return " (";
		}
		internal static string DecodeString104()
		{
			return ")";
		}
		internal static string DecodeString109()
		{
			return "The connection does not support this operation";
		}
		internal static string DecodeString110()
		{
			return "There is no connection of this name";
		}
		internal static string DecodeString111()
		{
			return "get_object";
		}
		internal static string DecodeString112()
		{
			return "get_object_description";
		}
		internal static string DecodeString113()
		{
			return "get_available_objects";
		}
		internal static string DecodeString114()
		{
			return "/";
		}
		internal static string DecodeString115()
		{
			return "get_available_alerts";
		}
		internal static string DecodeString116()
		{
			return "get_alert_description";
		}
		internal static string DecodeString117()
		{
			return "(none)";
		}
		internal static string DecodeString118()
		{
			return "en";
		}
		internal static string DecodeString126()
		{
			return "#";
		}
		internal static string DecodeString127()
		{
			return "SourceSeries";
		}
		internal static string DecodeString128()
		{
			return "+";
		}
		internal static string DecodeString129()
		{
			return "";
		}
		internal static string DecodeString130()
		{
			return "The precision must not be negative";
		}
		internal static string DecodeString131()
		{
			return "precision";
		}
		internal static string DecodeString132()
		{
			return "Another order has the same number";
		}
		internal static string DecodeString133()
		{
			return "The order belongs to another instrument";
		}
		internal static string DecodeString134()
		{
			return ".";
		}
		internal static string DecodeString135()
		{
			return "...";
		}
		internal static string DecodeString136()
		{
			return "http://";
		}
		internal static string DecodeString137()
		{
			return "https://";
		}
		internal static string DecodeString138()
		{
			return "No connections";
		}
		internal static string DecodeString139()
		{
			return "Connection lost";
		}
		internal static string DecodeString140()
		{
			return "Connecting";
		}
		internal static string DecodeString141()
		{
			return "get_connection";
		}
		internal static string DecodeString142()
		{
			return "No plug-in gives a connection for this protocol";
		}
		internal static string DecodeString143()
		{
			return "strings";
		}
		internal static string DecodeString144()
		{
			return "resources";
		}
		internal static string DecodeString145()
		{
			return "enabled";
		}
		internal static string DecodeString146()
		{
			return "actions";
		}
		internal static string DecodeString149()
		{
			return "Identifier";
		}
		internal static string DecodeString150()
		{
			return "Literal";
		}
		internal static string DecodeString151()
		{
			return "Simple";
		}
		internal static string DecodeString152()
		{
			return "Exponential";
		}
		internal static string DecodeString153()
		{
			return "Weighted";
		}
		internal static string DecodeString154()
		{
			return "Triangular";
		}
		internal static string DecodeString155()
		{
			return "Welles Wilder";
		}
		internal static string DecodeString156()
		{
			return "Smoothed";
		}
		internal static string DecodeString235()
		{
			return "sounds\\order.wav";
		}
		internal static string DecodeString236()
		{
			return "sounds\\start.wav";
		}
		internal static string DecodeString237()
		{
			return "sounds\\connect.wav";
		}
		internal static string DecodeString238()
		{
			return "sounds\\message.wav";
		}
		internal static string DecodeString239()
		{
			return "sounds\\modify.wav";
		}
		internal static string DecodeString240()
		{
			return "sounds\\open.wav";
		}
		internal static string DecodeString241()
		{
			return "sounds\\close.wav";
		}
		internal static string DecodeString242()
		{
			return "sounds\\margin.wav";
		}
		internal static string DecodeString243()
		{
			return "sounds\\margin_warning.wav";
		}
		internal static string DecodeString244()
		{
			return "sounds\\margin_call.wav";
		}
		internal static string DecodeString338()
		{
			return "{0} - {1}: hold margin {2}, initial margin {3}";
		}
		internal static string DecodeString339()
		{
			return "Sell";
		}
		internal static string DecodeString340()
		{
			return "Buy";
		}
		internal static string DecodeString341()
		{
			return "Line";
		}
		internal static string DecodeString342()
		{
			return "Dots";
		}
		internal static string DecodeString343()
		{
			return "Dots and line";
		}
		internal static string DecodeString344()
		{
			return "Iso dots";
		}
		internal static string DecodeString345()
		{
			return "Shape";
		}
		internal static string DecodeString346()
		{
			return "Shape with dots";
		}
		internal static string DecodeString347()
		{
			return "Shape with double dots";
		}
		internal static string DecodeString348()
		{
			return "Histogram";
		}
		internal static string DecodeString351()
		{
			return "0.00000";
		}
		internal static string DecodeString352()
		{
			return "0.000";
		}
		internal static string DecodeString353()
		{
			return "0.00";
		}
		internal static string DecodeString354()
		{
			return "0.0";
		}
		internal static string DecodeString355()
		{
			return "0";
		}
	}
}
