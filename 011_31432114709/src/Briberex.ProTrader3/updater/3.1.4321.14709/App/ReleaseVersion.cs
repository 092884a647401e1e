using System;
using utils.settings;
namespace App
{
	[ClassConverter("ReleaseVersion", typeof(ReleaseVersion))]
	class ReleaseVersion: ICloneable
	{
		private int major;
		private int minor;
		private int build;
		public object Clone()
		{
			return new ReleaseVersion(major, minor, build);
		}
		public ReleaseVersion()
		{
		}
		private ReleaseVersion(int major, int minor, int build)
		{
			this.major = major;
			this.minor = minor;
			this.build = build;
		}
		public override string ToString()
		{
			return String.Format(StringTable.ReadText1086(), major, minor, build);
		}
	}
}
