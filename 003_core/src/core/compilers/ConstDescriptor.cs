/*
 * Descriptor that pairs a System.Type with an object value through plain get/set properties; both
 * start null, and nothing checks that the value actually has that type.
 */
namespace core.compilers
{
	/// <summary>
	/// Summary description for ConstDescriptor.
	/// </summary>
	public class ConstDescriptor : Descriptor
	{
		#region Public properties

		public System.Type Type
		{
			get
			{
				return m_type;
			}
			set
			{
				m_type = value;
			}
		}
		public object Value
		{
			get
			{
				return m_value;
			}
			set
			{
				m_value = value;
			}
		}
		#endregion
		#region Internal variables

		System.Type m_type = null;
		object m_value = null;

		#endregion

		public ConstDescriptor()
		{
		}
	}
}
