using core.messages;
using App.Settings;

namespace core.data
{
    /// <summary>
    /// Тип/Раздел инструмента
    /// </summary>
    public class InstrumentType : DataCacheBusinessObject
    {
        /// <summary>
        /// логическое наименование
        /// </summary>
        private string typeName = StringTable.DecodeString063();

        /// <summary>
        /// Базовый инструмент
        /// </summary>
        InstrumentType baseInstrumentType;

        /// <summary>
        /// Индекс сортировки
        /// </summary>
        int sortId;

        /// <summary>
        /// Иденфикатор
        /// </summary>
        int typeId;

        /// <summary>
        /// Если я являюсь группой для других групп -      тогда идентификатор группы
        /// Иначе  0
        /// </summary>
        int superTypeId;

        /// <summary>
        /// Название раздела
        /// </summary>
        public string Name
        {
            get { return typeName; }
        }

        /// <summary>
        /// группы, если имею вхождения в другие, 
        /// иначе - я конкретный вид (future, forex) ... idентификатор своего вида
        /// </summary>
        public int TypeId
        {
            get { return typeId; }
            set { typeId = value; }
        }

        /// <summary>
        /// Базовый класс (еще) данный
        /// </summary>
        public InstrumentType BaseInstrumentType
        {
            get { return baseInstrumentType; }
            set { baseInstrumentType = value; }
        }

        /// <summary>
        /// Идентификатор типа класса, в котором я вхожу (глобал, или id базовой группы, если есть
        /// </summary>
        public int SuperTypeId
        {
            get { return superTypeId; }
            set { superTypeId = value; }
        }

        /// <summary>
        /// точка сортировки
        /// </summary>
        public int SortId
        {
            get { return sortId; }
            set { sortId = value; }
        }

        private InstrumentType()
            : base(null)
        {
        }



        /// <summary>
        /// Copies the message fields once; later changes to the message do not reach this object.
        /// </summary>
        public InstrumentType(InstrumentTypeMessage mess, BaseDataCache dataCache)
            : base(dataCache)
        {
            this.typeId = mess.TypeId;
            this.superTypeId = mess.SuperTypeId;
            this.typeName = mess.TypeName;
            this.sortId = mess.SortId;
        }


        /// <summary>
        /// Depth of this type in the group tree, counted by walking SuperTypeId links. A type whose
        /// SuperTypeId equals its own TypeId is treated as the root. For A→B→C with C→C: the walk
        /// starts at B, moves to C and stops, so the result is 1. It is 0 when there is no
        /// DataCache or the first lookup returns null.
        /// </summary>
        public int Ierarhy
        {
            get
            {
                int level = 0;

                if (DataCache != null)
                {
                    InstrumentType type = DataCache.GetInstrumentTypeById(superTypeId);
                    while ((type != null) && (type.superTypeId != type.typeId))
                    {
                        type = DataCache.GetInstrumentTypeById(type.superTypeId);
                        level++;
                    }
                }

                return level;
            }
        }

        /// <summary>
        /// Сравнить текущий объект со ссылкой
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override int CompareTo(object obj)
        {
            // Throws if obj is not an InstrumentType, and on null.
            InstrumentType c = (InstrumentType)obj;

            // Reversed comparison, so sorting puts the larger TypeId first.
            if (c.typeId > this.typeId)
                return 1;
            if (c.typeId < this.typeId)
                return -1;

            return 0;
        }

        /// <summary>
        /// Строковое представление
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return typeName;
        }


        /// <summary>
        /// Shared placeholder built without a cache, so its Ierarhy is always 0 and its Name is the
        /// default.
        /// </summary>
        public static readonly InstrumentType Empty = new InstrumentType();
    }
}
