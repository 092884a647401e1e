using System.Collections.Generic;
using System.Threading;
using utils;
using Xunit;

namespace ProTrader.Tests.Utils
{
	public class BufferedProcessorTests
	{
		[Fact]
		public void QueuedItemsReachTheHandlerInOrder()
		{
			List<object> received = new List<object>();
			ManualResetEvent done = new ManualResetEvent(false);
			BufferedProcessor processor = new BufferedProcessor("test");
			processor.Process += delegate(object message)
			{
				received.Add(message);
				if (received.Count == 100) done.Set();
			};
			try
			{
				for (int i = 0; i < 100; i++) processor.Push(i);
				Assert.True(done.WaitOne(5000));
				for (int i = 0; i < 100; i++) Assert.Equal(i, received[i]);
			}
			finally
			{
				processor.Dispose();
			}
		}
	}
}
