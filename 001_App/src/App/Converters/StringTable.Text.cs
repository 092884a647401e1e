using System;
using System.Text;

namespace App.Converters
{
	/// <summary>
	/// The text of the alerts' string table. The encrypted table does not decrypt with the key in the file, so its
	/// text is lost; the ids and labels are rebuilt from their call sites and laid out at the offsets and lengths
	/// the TextAt methods read (UTF-16). The methods called without a table offset return their text directly.
	/// </summary>
	internal sealed partial class StringTable
	{
		/// <summary>
		/// The encrypted table of the shipped file (its key is lost).
		/// </summary>
		internal static byte[] EncryptedTable;

		private static readonly object[] TableText = new object[]
		{
			0, "Alerts on series values",
			46, "en",
			50, "Bind to the order (number)",
			102, "Pale yellow",
			124, "Alert settings",
			152, "aa002",
			162, "*.wav",
			172, "Trailing stop on the S/L",
			220, "Place market order",
			256, "Alert",
			266, "Bright magenta",
			294, "aa001",
			304, "Amount",
			316, "{0}: {1}",
			332, "Place pending order",
			370, "Message text (empty: alert text)",
			434, "Brick red",
			452, "Text in status bar",
			488, "status_text",
			510, "Buy/Sell",
			526, "Alert action failed",
			564, "Alerts",
			576, "Apply",
			586, "Difference, %",
			612, "Play a sound file",
			646, "Fuchsia pink",
			670, "S/L (pt)",
			686, "Tangerine red",
			712, "Order's time in force",
			754, "T/P (pt)",
			770, "Order type (limit / stop)",
			820, "{0}: not found",
			848, "To (addresses, split by ';')",
			904, "Condition",
			922, "Message box text",
			954, "Show message",
			978, "Level",
			988, "{0}: {1} {2}, value {3}",
			1034, "Cobalt blue",
			1056, "sounds",
			1068, "Deep sky blue",
			1094, "Status bar text",
			1124, "get_alert_description",
			1166, "get_object",
			1186, "get_available_alerts",
			1226, "Bars back",
			1244, "alerts.sounds.listedOnly",
			1292, "Sea green",
			1310, "Price",
			1320, "Instrument",
			1340, "Actions",
			1354, "Trading account",
			1384, "Look back",
			1402, "No actions. Close anyway?",
			1452, "aa003",
			1462, "get_object_description",
			1506, "Send e-mail",
			1528, ",",
			1530, "WAV file",
			1546, "Close positions",
			1576, "Skip bars",
			1594, "Subject (empty: the alert text)"
		};

		/// <summary>
		/// Lays the texts out at their offsets.
		/// </summary>
		private static byte[] BuildTable()
		{
			byte[] table = new byte[1656];
			for (int i = 0; i < TableText.Length; i += 2)
			{
				byte[] text = TextEncoding.GetBytes((string)TableText[i + 1]);
				Array.Copy(text, 0, table, (int)TableText[i], text.Length);
			}
			return table;
		}

		internal static string IndicatorName()
		{
			return "Value alert";
		}

		internal static string IndicatorDescription()
		{
			return "Fires its actions once when a series value meets a condition against a level";
		}

		internal static string EnabledPrefix()
		{
			return "Alert (";
		}

		internal static string EnabledSeparator()
		{
			return ")";
		}

		internal static string DisabledPrefix()
		{
			return "Alert (off)";
		}

		internal static string NewDataSource()
		{
			return "SeriesIndicator::OnNewSeriesData(sender,timePoint)";
		}

		internal static string LoadingSource()
		{
			return "SeriesIndicator::OnLoadingAccomplished(sender)";
		}

		internal static string FirstActionKey()
		{
			return "GTC";
		}

		internal static string SecondActionKey()
		{
			return "Day";
		}

		internal static string SettingsCaption()
		{
			return "aaco";
		}

		internal static string Φ()
		{
			return "Two series alert";
		}

		internal static string Υ()
		{
			return "Fires its actions once when two series meet a condition";
		}

		internal static string Μ()
		{
			return " ";
		}

		internal static string Σ()
		{
			return " vs. ";
		}

		internal static string Τ()
		{
			return "Two series alert (no series)";
		}

		internal static string Κ()
		{
			return "CustomIndicator::OnNewSeriesData(sender,timePoint)";
		}

		internal static string Ι()
		{
			return "CustomIndicator::OnLoadingAccomplished(sender)";
		}

		internal static string Ρ()
		{
			return "aapmo";
		}

		internal static string Έ()
		{
			return "Alert actions";
		}

		internal static string Ή()
		{
			return "Actions:";
		}

		internal static string Ί()
		{
			return "Select the actions the alert performs; set each one on its tab.";
		}

		internal static string Ό()
		{
			return "Cancel";
		}

		internal static string Ύ()
		{
			return "OK";
		}
	}
}
