/*
 * Defines named entries for a compiler: Descriptor holds the shared name, comment, access kind and
 * parent link, and FormalParam adds how a parameter is passed and its .NET Type.
 */
using System;

namespace core.compilers
{
		public class FormalParam : Descriptor
		{
				#region Type constants

				/// <summary>
				/// Values meant for ParamType; the property itself accepts any int without
				/// checking.
				/// </summary>
				public const int BY_VALUE = 0;
				public const int BY_REF = 1;
				public const int OPEN = 2;

				#endregion

				#region Private members

				private int paramType;
				private Type type;

				#endregion

				#region Properties

				public int ParamType
				{
						get { return paramType; }
						set { paramType = value; }
				}

				public Type Type
				{
						get { return type; }
						set { type = value; }
				}

				#endregion
		}

		public abstract class Descriptor
		{
				#region Access constants

				/// <summary>
				/// Values meant for AccessType; like the parameter kinds they are plain ints and
				/// the setter does no checking.
				/// </summary>
				public const int PRIVATE = 0;
				public const int PUBLIC = 1;
				public const int IMPORTED = 2;
				public const int LOCAL = 4;

				#endregion

				#region Private members

				private int accessType;
				/// <summary>
				/// Links a descriptor to an enclosing Descriptor, so a chain of parents can be
				/// walked upward.
				/// </summary>
				private Descriptor parent;
				private string comment;
				private string name;

				#endregion

				#region Properties

				public int AccessType
				{
						get { return accessType; }
						set { accessType = value; }
				}

				public Descriptor Parent
				{
						get { return parent; }
						set { parent = value; }
				}

				public string Comment
				{
						get { return comment; }
						set { comment = value; }
				}

				/// <summary>
				/// Name is virtual, so a subclass can compute or check it instead of using the
				/// stored field.
				/// </summary>
				virtual public string Name
				{
						get { return name; }
						set { name = value; }
				}

				#endregion
		}
}
