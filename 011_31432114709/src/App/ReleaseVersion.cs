/*
 * Holds a three-part release number (major, minor, build) that the utils.settings converter
 * attributes map to and from XML values through the paired get/set methods. CompareTo orders
 * versions, Clone copies them and ToString formats them for display.
 */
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
		/// <summary>
		/// Takes System.Version's Major, Minor and Build as they are; Build is -1 when the source
		/// Version was created without a build part, and that -1 is stored unchanged.
		/// </summary>
		internal ReleaseVersion(Version version): this(version.Major, version.Minor, version.Build)
		{
		}
		[XmlValueCoverter("major", typeof(int), XmlValueCoverterAttribute.GET_METHOD)]
		internal int getMajor()
		{
			return major;
		}
		[XmlValueCoverter("major", typeof(int), XmlValueCoverterAttribute.SET_METHOD)]
		internal void setMajor(int value)
		{
			major = value;
		}
		[XmlValueCoverter("minor", typeof(int), XmlValueCoverterAttribute.GET_METHOD)]
		internal int getMinor()
		{
			return minor;
		}
		[XmlValueCoverter("minor", typeof(int), XmlValueCoverterAttribute.SET_METHOD)]
		internal void setMinor(int value)
		{
			minor = value;
		}
		[XmlValueCoverter("build", typeof(int), XmlValueCoverterAttribute.GET_METHOD)]
		internal int getBuild()
		{
			return build;
		}
		[XmlValueCoverter("build", typeof(int), XmlValueCoverterAttribute.SET_METHOD)]
		internal void setBuild(int value)
		{
			build = value;
		}
		/// <summary>
		/// Compares field by field and stops at the first one that differs. For example, 1.4.0
		/// against 1.3.9 returns 1 from minor alone, and build is never looked at.
		/// </summary>
		internal int CompareTo(ReleaseVersion other)
		{
			if (major != other.major)
			{
				return major.CompareTo(other.major);
			}
			if (minor != other.minor)
			{
				return minor.CompareTo(other.minor);
			}
			return build.CompareTo(other.build);
		}
		public override string ToString()
		{
			// Fills major, minor and build, in that order, into a format text read from
			// StringTable.
			return String.Format(StringTable.ReadText1086(), major, minor, build);
		}
	}
}
