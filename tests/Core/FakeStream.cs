using System;
using System.Collections.Generic;
using core.connection;
using core.interfaces;
using core.messages;
using interfaces;

namespace ProTrader.Tests.Core
{
	/// <summary>
	/// A provider's stream for the tests: it connects or refuses, and lets the test send messages and quotes.
	/// </summary>
	internal class FakeStream : ISingleStream
	{
		private readonly bool accept;
		private bool connected;

		internal FakeStream(bool accept)
		{
			this.accept = accept;
		}

		public event NewMessageDelegate OnMessage;
		public event NewMessageDelegate OnQuote;
		public event MessageSndRcvDelegate OnMessageSndRcv;

		internal void SendMessage(Message msg) { OnMessage("fake", msg); }
		internal void SendQuote(Message msg) { OnQuote("fake", msg); }

		public bool Connect(__Connection connection)
		{
			connected = accept;
			if (!accept)
				connection.FailReason = "refused";
			return accept;
		}

		public void Disconnect() { connected = false; }
		public void Dispose() { connected = false; }
		public bool Connected { get { return connected; } }
		public int ResponseTime { get { return 0; } }
		public DateTime ServerTime { get { return DateTime.UtcNow; } }
		public void Subscribe(object sender, List<SubscribeArgs> args) { }
		public void Unsubscribe(object sender, List<SubscribeArgs> args) { }
		public void AskForInstrument(object sender, InstrumentArgs args) { }
		public void GetHistory(object sender, List<GetHistoryArgs> args) { }
		public ResponseEventArgs PlaceOrder(object sender, ParamEventArgs args) { return null; }
		public ResponseEventArgs ReplaceOrder(object sender, ParamEventArgs args) { return null; }
		public ResponseEventArgs ClosePosition(object sender, ParamEventArgs args) { return null; }
		public ResponseEventArgs CancelOrder(object sender, ParamEventArgs args) { return null; }
		public ResponseEventArgs SetAction(object sender, ParamEventArgs args) { return null; }
		public ResponseEventArgs GetReport(object sender, ParamEventArgs args) { return null; }
	}
}
