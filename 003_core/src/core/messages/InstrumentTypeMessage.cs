/*
 * Carries one instrument type record: its id, its super type's id, a name and a sort id, all read
 * and written through plain properties.
 */
namespace core.messages
{
    public class InstrumentTypeMessage : Message
    {
        int _sortId;
        int _superTypeId;
        int _typeId;
        string _typeName;

        public virtual int SuperTypeId {
            get { return _superTypeId; }
            set { _superTypeId = value; }
        }

        public virtual int TypeId {
            get { return _typeId; }
            set { _typeId = value; }
        }

        public virtual string TypeName {
            get { return _typeName; }
            set { _typeName = value; }
        }

        public int SortId {
            get { return _sortId; }
            set { _sortId = value; }
        }

        public override int Code
        {
            // The message code is the fixed constant 31.
            get { return 31; }
        }

        /// <summary>
        /// Leaves the ids and sort id at zero and the name null until the setters fill them.
        /// </summary>
        public InstrumentTypeMessage()
		{
		}

		public InstrumentTypeMessage(int superTypeId, int typeId, string typeName, int sortId)
		{
			_superTypeId = superTypeId;
			_typeId = typeId;
			_typeName = typeName;
		    _sortId = sortId;
		}
    }
}
