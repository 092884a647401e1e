using System;
using System.Collections.Generic;

namespace core.compilers
{
    public class FuncDescriptor : Descriptor
    {
        private System.Type returnType;
        private List<Descriptor> formalParams = new List<Descriptor>();
        private List<Descriptor> innerDescriptors = new List<Descriptor>();

        public FuncDescriptor()
        {
        }

        public bool OpenParametrized
        {
            get
            {
                for (int v = formalParams.Count - 1; v >= 0; v--)
                {
                    if (((FormalParam)(formalParams[v])).ParamType == 2)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public System.Type ReturnType
        {
            get
            {
                return returnType;
            }
            set
            {
                returnType = value;
            }
        }
    }
}
