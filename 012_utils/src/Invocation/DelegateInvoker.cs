/*
 * Holds a delegate and its argument array, runs it later through DynamicInvoke, and names the
 * target method in ToString.
 */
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

		
		internal void Invoke()
		{
			method.DynamicInvoke(args);
		}

		public override string ToString()
		{
			return method.Method.Name;
		}
		
		Delegate method;
		object[] args;
	} 
}
