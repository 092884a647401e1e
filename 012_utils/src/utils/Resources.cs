namespace utils {
	/// <summary>
	/// Text constants of Utils.
	/// </summary>
	internal class Resources {
		public const string ellipsis = "...\\";
		public const string patPROGRAM = "%PROGRAM%";
		public const string patAPPLICATION = "%APPDATA%";
		public const string patPROGRAM_DATA = "\\ProTrader";

		public const string strBadHexFormat = "Bad hex format";
		public const string strHex0 = "0";
		public const string strHex1 = "1";
		public const string strHex2 = "2";
		public const string strHex3 = "3";
		public const string strHex4 = "4";
		public const string strHex5 = "5";
		public const string strHex6 = "6";
		public const string strHex7 = "7";
		public const string strHex8 = "8";
		public const string strHex9 = "9";
		public const string strHexa = "a";
		public const string strHexb = "b";
		public const string strHexc = "c";
		public const string strHexd = "d";
		public const string strHexe = "e";
		public const string strHexf = "f";
		public const string strHexA = "A";
		public const string strHexB = "B";
		public const string strHexC = "C";
		public const string strHexD = "D";
		public const string strHexE = "E";
		public const string strHexF = "F";
		public const string strZero = "0";
		public const string strX2 = "X";

		public const string strNETMemProf = "NETMemProf";
		public const string strMicrosoft = "Microsoft";
		public const string strSystem = "System";
		public const string strMScorLib = "mscorlib";
		public const string strAppExtension = ".exe";
		public const string strProfilerBase = "ProfilerBase";
		public const string strAppName = "ProTrader: ";
		public const string strOldAppName = "Briberex";
		public const string strNewAppName = "ProTrader";
		public const string strBuilt = ", built ";
		public const string strSpace = " ";
		public const string strEqual = " = ";
		public const string strComma = ",";
		public const string strDot = ".";
		public const string strUnderscore = "_";

		public const string strBmpExt = ".bmp";
		public const string strBmpExtMask = "*.bmp";
		public const string strEmfExt = ".emf";
		public const string strEmfExtMask = "*.emf";
		public const string strExifExt = ".exif";
		public const string strExifExtMask = "*.exif";
		public const string strGifExt = ".gif";
		public const string strGifExtMask = "*.gif";
		public const string strIcoExt = ".ico";
		public const string strIcoExtMask = "*.ico";
		public const string strJpegExt = ".jpeg";
		public const string strJpegExtMask = "*.jpeg";
		public const string strJpgExt = ".jpg";
		public const string strPngExt = ".png";
		public const string strPngExtMask = "*.png";
		public const string strTiffExt = ".tiff";
		public const string strTiffExtMask = "*.tiff";
		public const string strWmfExt = ".wmf";
		public const string strWmfExtMask = "*.wmf";

		public const string strSoundError = "Cannot play sound {0}: {1}";
		public const string strVOID = "(none)";

		public const string strHttp = "http";
		public const string strWww = "www";
		public const string strBdhtExt = ".htm";
		public const string strHTMLHeader = "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"></head><body>";
		public const string strNL = "\n";
		public const string strBR = "<br>";

		public const string strF0 = "F0";
		public const string strF1 = "F1";
		public const string strF2 = "F2";
		public const string strF3 = "F3";
		public const string strF4 = "F4";
		public const string strF5 = "F5";
	}
}
