namespace App.Charting
{
	using Panels;

	using System.Windows.Forms;
	using utils.settings;
	using controls.settings;
	using interfaces;

	internal class LabelKeys
	{
		public static string[] Keys = {StringDecryptor.DecryptString250(), StringDecryptor.DecryptString251(), StringDecryptor.DecryptString307(), StringDecryptor.DecryptString001(), StringDecryptor.DecryptString308(), StringDecryptor.DecryptString309(), StringDecryptor.DecryptString310(), StringDecryptor.DecryptString311()};
	}
}
