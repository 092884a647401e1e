using System;
using utils.resources;
using Xunit;

namespace ProTrader.Tests.Utils
{
	/// <summary>
	/// ResourceConverter's events are static: tests that subscribe to them share this collection.
	/// </summary>
	[CollectionDefinition("ResourceConverter")]
	public class ResourceConverterCollection
	{
	}

	[Collection("ResourceConverter")]
	public class ResourceConverterTests
	{
		private static string GetString(string stringId, object[] args)
		{
			return stringId == "lbl_Hello" ? string.Format("Hello, {0}", args) : null;
		}

		private static ActionResult DoAction(object sender, string actionId, EventArgs args)
		{
			return new ActionResult(actionId == "act_Open");
		}

		[Fact]
		public void GetStringAndDoActionReachTheSubscribedHandler()
		{
			ResourceConverter.OnGetString += GetString;
			ResourceConverter.OnDoAction += DoAction;
			try
			{
				Assert.Equal("Hello, Ann", ResourceConverter.GetString("lbl_Hello", "Ann"));
				Assert.True(ResourceConverter.DoAction(null, "act_Open", EventArgs.Empty).Processed);
				Assert.False(ResourceConverter.DoAction(null, "act_Other", EventArgs.Empty).Processed);
			}
			finally
			{
				ResourceConverter.OnGetString -= GetString;
				ResourceConverter.OnDoAction -= DoAction;
			}
		}

		[Fact]
		public void WithoutHandlerGetStringReturnsTheIdAndDoActionIsUnprocessed()
		{
			Assert.Equal("lbl_Hello", ResourceConverter.GetString("lbl_Hello"));
			Assert.False(ResourceConverter.DoAction(null, "act_Open", EventArgs.Empty).Processed);
			Assert.Equal(BoolState.Undefined, ResourceConverter.GetEnabled("act_Open"));
		}
	}
}
