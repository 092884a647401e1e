using System;
using System.Reflection;
using utils;
using Xunit;

namespace ProTrader.Tests.Utils
{
	public class UtilsTests
	{
		[Fact]
		public void PricesSnapToTheNearestOrLowerMultipleOfTheirPoint()
		{
			Assert.Equal(-4.0, global::utils.Utils.Ratio(-3.7, 1.0, false), 9);
			Assert.Equal(1.3, global::utils.Utils.Ratio(1.3, 0.1, true), 9);
		}

		/// <summary>The GUID of a password is its hash: an empty password has one, and a password repeated in a longer one gives another.</summary>
		[Fact]
		public void PasswordsGiveTheGuidOfTheirHash()
		{
			Assert.NotEqual(global::utils.Utils.GetGuid("ab"), global::utils.Utils.GetGuid("abab"));
			Assert.NotEqual(Guid.Empty, global::utils.Utils.GetGuid(""));
		}

		/// <summary>A queued call that throws does not stop the invoker's later calls (WinForms reports the exception of a timer tick).</summary>
		[Fact]
		public void AFailingCallDoesNotStopTheInvokersLaterCalls()
		{
			MethodInfo tick = typeof(DynamicInvoker).GetMethod("doEventTick", BindingFlags.NonPublic | BindingFlags.Instance);
			using (DynamicInvoker invoker = new DynamicInvoker(1, -1, false))
			{
				invoker.Invoke(new Action(delegate { throw new InvalidOperationException("update failed"); }), null);
				Assert.Throws<TargetInvocationException>(() => tick.Invoke(invoker, new object[] { null, EventArgs.Empty }));
				bool called = false;
				invoker.Invoke(new Action(delegate { called = true; }), null);
				tick.Invoke(invoker, new object[] { null, EventArgs.Empty });
				Assert.True(called);
			}
		}
	}
}
