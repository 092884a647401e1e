using System;
using System.Collections.Generic;
using core.interfaces;
using interfaces;

namespace core.connection
{
	/// <summary>
	/// A provider's connection to its server, handed to Connection by the provider plug-in
	/// (answer to the "get connection" action with GetConnectionArgs).
	/// </summary>
	public interface ISingleStream : IDisposable
	{
		bool Connect(__Connection connection);
		void Disconnect();
		bool Connected { get; }
		int ResponseTime { get; }
		DateTime ServerTime { get; }

		event NewMessageDelegate OnMessage;
		event NewMessageDelegate OnQuote;
		event MessageSndRcvDelegate OnMessageSndRcv;

		void Subscribe(object sender, List<SubscribeArgs> args);
		void Unsubscribe(object sender, List<SubscribeArgs> args);
		void AskForInstrument(object sender, InstrumentArgs args);
		void GetHistory(object sender, List<GetHistoryArgs> args);

		ResponseEventArgs PlaceOrder(object sender, ParamEventArgs args);
		ResponseEventArgs ReplaceOrder(object sender, ParamEventArgs args);
		ResponseEventArgs ClosePosition(object sender, ParamEventArgs args);
		ResponseEventArgs CancelOrder(object sender, ParamEventArgs args);
		ResponseEventArgs SetAction(object sender, ParamEventArgs args);
		ResponseEventArgs GetReport(object sender, ParamEventArgs args);
	}
}
