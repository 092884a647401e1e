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

        private bool TryAdd(Descriptor x, List<Descriptor> objects, List<Descriptor> strings, List<Descriptor> values, string hint)
        {
            return false;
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
