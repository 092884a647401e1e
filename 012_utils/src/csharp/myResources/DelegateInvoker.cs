using System;

namespace Invocation
{
	class DelegateInvoker
	{
		internal DelegateInvoker(Delegate method, object[] args)
		{
			this.method = method;
			this.args = args;
		}

		
		public override string ToString()
		{
			return method.Method.Name;
		}
		
		Delegate method;
		object[] args;
	} 
}
