using System.Collections.Generic;

namespace core.compilers {
	/// <summary>
	/// Возвращает все дескрипторы констант, функций и переменных, которые обьявлены в это Unit
	/// </summary>
	public class Unit : Descriptor {
		private List<Descriptor> _Descriptors = new List<Descriptor>();
		private List<Descriptor> _Constants = new List<Descriptor>();
		private List<Descriptor> _ConstantNames = new List<Descriptor>();
		private List<Descriptor> _ConstantValues = new List<Descriptor>();
		private List<Descriptor> _Variables = new List<Descriptor>();
		private List<Descriptor> _VariableNames = new List<Descriptor>();
		private List<Descriptor> _VariableValues = new List<Descriptor>();
		private List<Descriptor> _Functions = new List<Descriptor>();
		private List<Descriptor> _FunctionNames = new List<Descriptor>();
		private List<Descriptor> _FunctionValues = new List<Descriptor>();

		public Unit()
		{
		}

        /// <summary>
        /// Adds the descriptor unless the unit already declares its name: objects keep the declaration order,
        /// strings the order of names (for Find), values the descriptors that come with a value or a body;
        /// the hint (its kind) is the comment of a descriptor that has none.
        /// </summary>
        private bool TryAdd(Descriptor x, List<Descriptor> objects, List<Descriptor> strings, List<Descriptor> values, string hint)
        {
            if (Find(x.Name) != null)
                return false;
            int at = ~Search(strings, x.Name);
            x.Parent = this;
            if (x.Comment == null)
                x.Comment = hint;
            _Descriptors.Add(x);
            objects.Add(x);
            strings.Insert(at, x);
            if (x is FuncDescriptor || (x is ConstDescriptor && ((ConstDescriptor)x).Value != null) || (x is VarDescriptor && ((VarDescriptor)x).Value != null))
                values.Add(x);
            return true;
        }

        private static int Search(List<Descriptor> names, string name)
        {
            int low = 0, high = names.Count - 1;
            while (low <= high)
            {
                int middle = (low + high) / 2;
                int order = string.CompareOrdinal(names[middle].Name, name);
                if (order == 0)
                    return middle;
                if (order < 0)
                    low = middle + 1;
                else
                    high = middle - 1;
            }
            return ~low;
        }

        /// <summary>
        /// The constant, variable or function the unit declares under the name, or null.
        /// </summary>
        public Descriptor Find(string name)
        {
            foreach (List<Descriptor> names in new List<Descriptor>[] { _ConstantNames, _VariableNames, _FunctionNames })
            {
                int at = Search(names, name);
                if (at >= 0)
                    return names[at];
            }
            return null;
        }

        public List<Descriptor> Descriptors
        {
            get { return _Descriptors; }
        }

        public List<Descriptor> Constants
        {
            get { return _Constants; }
        }

        public List<Descriptor> Variables
        {
            get { return _Variables; }
        }

        public List<Descriptor> Functions
        {
            get { return _Functions; }
        }

        public bool AddConstant(ConstDescriptor constDescr) {
			return TryAdd(constDescr, _Constants, _ConstantNames, _ConstantValues, Const.SRC_CONSTANT);
        }

        public bool AddVariable(VarDescriptor varDescr) {
			return TryAdd(varDescr, _Variables, _VariableNames, _VariableValues, Const.SRC_VARIABLE);
        }

		public bool AddFunction(FuncDescriptor funcDescr) {
			return TryAdd(funcDescr, _Functions, _FunctionNames, _FunctionValues, Const.SRC_FUNCTION);
		}
    }
}
