using System;
using System.Collections.Generic;

namespace core.compilers
{
    public class FuncDescriptor : Descriptor
    {
        private System.Type returnType;
        private List<Descriptor> formalParams = new List<Descriptor>();
        private List<Descriptor> innerDescriptors = new List<Descriptor>();
        private List<List<Token>> expressions = new List<List<Token>>();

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

        public List<Descriptor> FormalParams
        {
            get { return formalParams; }
        }

        /// <summary>
        /// The local variables of the body.
        /// </summary>
        public List<Descriptor> InnerDescriptors
        {
            get { return innerDescriptors; }
        }

        /// <summary>
        /// The expressions of the body in source order, each in reverse Polish order once compiled
        /// (operators and calls carry the number of their operands as Value).
        /// </summary>
        public List<List<Token>> Expressions
        {
            get { return expressions; }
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
