using core.connection;
using core.data;
using core.interfaces;
using core.messages;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using utils;
using utils.net;

namespace App.Encryption
{
    internal partial class TradingSession :
        utils.BufferedProcessor, ISingleStream, IDisposable, IStringTransform
    {
        private const int CURRENT_DATA_REQUEST_MSEC = 300;

        #region private

        private string sessionName;
        private interfaces.IDataCacheAccessControl dataCacheControl;
        private ConnectionSettings connectedSettings;
        private FrameReader frameReader;
        private int reconnectCount;
        private Thread workerThread;
        private bool dataReceived;
        private DateTime lastReceiveTime;
        private ConnectionSettings pendingSettings;
        private PingMessage pingMessage;
        private ManualResetEvent stopEvent;
        private SubscriptionManager subscriptionManager;
        private DecoderContext decoderContext;
        private bool stopping;
        private int requestCounter;
        private NewMessageDelegate messageReceived;
        private NewMessageDelegate messageArrived;
        private MessageSndRcvDelegate messageExchanged;
        private object syncObject;
        private Hashtable pendingRequests;
        private Hashtable pendingOrders;
        private bool loggedOn;

        #endregion

        #region public interface

        #region IDisposable

        public override void Dispose()
        {
            lock (frameReader)
            {
                connectedSettings = null;
                subscriptionManager.Dispose();
                if (frameReader != null) frameReader.Dispose();
            }
            base.Dispose();
        }

        #endregion

        public bool IsConnected
        {
            get
            {
                lock (frameReader)
                {
                    return connectedSettings != null;
                }
            }
        }

        public int Reconnects
        {
            get { return reconnectCount; }
        }

        protected override void OnProcess(object message)
        {
            byte[] buffer = (byte[])message;
            dataReceived = true;
            Message[] messages = decoderContext.DecodeMessage(buffer);
            if (messages != null)
            {
                for (int index = 0; index < messages.Length; index++)
                {
                    Message current = messages[index];
                    if (current.Code == MessageCodes.CodeHeartbeat)
                    {
                        HandleHeartbeat();
                    }
                    else if (current.Code == Message.CODE_QUOTE)
                    {
                        HandleQuote(current);
                    }
                    else if (current.Code == Message.CODE_PING)
                    {
                        if (connectedSettings == null) LogOn();
                    }
                    else if (current.Code == Message.CODE_XML_MESSAGE)
                    {
                        current = AssignChatSession(current);
                        if (current != null) DeliverMessage(current);
                    }
                    else if (current.Code == Message.CODE_SESSIONEND)
                    {
                        DeliverMessage(new PingMessage(this, StringResources.DecodeLogoutText()));
                        DeliverMessage(new PingMessage(this, StringResources.DecodeText003()));
                        Disconnect();
                    }
                    else if (current.Code == MessageCodes.CodeLogout)
                    {
                        HandleReset();
                    }
                    else
                    {
                        DeliverMessage(current);
                    }
                }
                return;
            }
            Console.WriteLine(StringResources.DecodeUnknownFormat(), buffer[0]);
        }

        public void Subscribe(object sender, List<SubscribeArgs> args)
        {
            if (connectedSettings != null) SendSubscription(sender, args, ResourceNames.ResourceText05);
        }

        public void Unsubscribe(object sender, List<SubscribeArgs> args)
        {
            if (connectedSettings != null) SendSubscription(sender, args, ResourceNames.ResourceText06);
        }

        public void AskForInstrument(object sender, InstrumentArgs args)
        {
        }

        public interfaces.ResponseEventArgs SetAction(object sender, interfaces.ParamEventArgs args)
        {
            interfaces.ResponseEventArgs response = null;
            ConnectionSettings settings = connectedSettings;
            if (settings != null)
            {
                if (args is ChangePasswordArg)
                    response = ChangePassword(settings, (ChangePasswordArg)args);
                else if (args is GetNewsContentArgs)
                    response = GetNewsContent(settings, (GetNewsContentArgs)args);
                else if (args is SendTextMessageArgs)
                    response = SendTextMessage(settings, (SendTextMessageArgs)args);
                else if (args is GetEventsArgs)
                    response = GetEvents(settings, (GetEventsArgs)args);
                else
                    response = new interfaces.ResponseEventArgs(2, StringResources.DecodeUnsupportedText());
            }
            else
            {
                response = new interfaces.ResponseEventArgs(4, StringResources.DecodeNotConnectedText());
            }
            return response;
        }

        public DateTime ServerTime
        {
            get
            {
                ConnectionSettings settings = connectedSettings;
                if (settings != null) return settings.ToServerTime(DateTime.UtcNow);
                return DateTime.MinValue;
            }
        }

        public string ProviderName
        {
            get { return StringResources.DecodeText070(); }
        }

        public event NewMessageDelegate MessageReceived
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { messageReceived += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { messageReceived -= value; }
        }

        public event NewMessageDelegate MessageArrived
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { messageArrived += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { messageArrived -= value; }
        }

        public event MessageSndRcvDelegate MessageExchanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { messageExchanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { messageExchanged -= value; }
        }

        public interfaces.ResponseEventArgs PlaceOrder(object sender, interfaces.ParamEventArgs args)
        {
            ConnectionSettings settings = connectedSettings;
            SubscriptionManager manager = subscriptionManager;
            if (settings != null && manager != null) return ExecutePlaceOrder(settings, manager, args);
            return new interfaces.ResponseEventArgs(5, "");
        }

        public interfaces.ResponseEventArgs CancelOrder(object sender, interfaces.ParamEventArgs args)
        {
            ConnectionSettings settings = connectedSettings;
            SubscriptionManager manager = subscriptionManager;
            if (settings != null && manager != null)
            {
                if (args is CancelOrderByAccountArgs || args is CancelOrderByInstrumentArgs)
                    return CancelOrders(settings, manager, (CancelOrderArgs)args);
                if (args is CancelOrderArgs)
                {
                    CancelOrderArgs cancelArgs = (CancelOrderArgs)args;
                    if (cancelArgs.OrderList != null && cancelArgs.OrderList.Count == 1 && cancelArgs.OrderList[0] is Position)
                        return CancelPosition(settings, cancelArgs);
                    return CancelOrders(settings, manager, cancelArgs.OrderList);
                }
                return new interfaces.ResponseEventArgs(2, StringResources.DecodeText005());
            }
            return new interfaces.ResponseEventArgs(5, "");
        }

        public interfaces.ResponseEventArgs ReplaceOrder(object sender, interfaces.ParamEventArgs args)
        {
            ConnectionSettings settings = connectedSettings;
            SubscriptionManager manager = subscriptionManager;
            if (settings != null && manager != null)
            {
                ModifyOrderArgs modifyArgs = args as ModifyOrderArgs;
                if (modifyArgs != null)
                {
                    if (modifyArgs.Order is Position) return SetPositionStops(settings, args);
                    return ExecuteReplaceOrder(settings, manager, args);
                }
                return new interfaces.ResponseEventArgs(2, StringResources.DecodeText005());
            }
            return new interfaces.ResponseEventArgs(5, "");
        }

        public interfaces.ResponseEventArgs ClosePosition(object sender, interfaces.ParamEventArgs args)
        {
            SubscriptionManager manager = subscriptionManager;
            ConnectionSettings settings = connectedSettings;
            if (settings != null && manager != null)
            {
                if (args is ClosePositionByAccountArgs || args is ClosePositionByInstrumentArgs)
                    return ClosePositions(settings, manager, (ClosePositionListArgs)args);
                if (args is ClosePositionListArgs)
                {
                    ClosePositionListArgs listArgs = (ClosePositionListArgs)args;
                    if (listArgs.Mutual) return CloseMutual(settings, manager, listArgs.PositionList);
                    return ClosePositions(settings, manager, listArgs.PositionList);
                }
                if (args is ClosePositionArgs)
                    return ClosePosition(settings, manager, (ClosePositionArgs)args);
                return new interfaces.ResponseEventArgs(2, StringResources.DecodeText005());
            }
            return new interfaces.ResponseEventArgs(5, "");
        }

        #endregion

        #region nested types

        private class NewsRequest : GetNewsArgs
        {
            private List<NewsMessage> news = new List<NewsMessage>();

            internal NewsRequest(DateTime from, DateTime to)
                : base(GetNewsOptions.ByPeriod, "", from, to, null, null)
            {
            }
        }

        private class HistoryRequestState
        {
            private GetHistoryArgs historyArgs;
            private ConnectionSettings settings;

            internal HistoryRequestState(GetHistoryArgs historyArgs, ConnectionSettings settings)
            {
                this.historyArgs = historyArgs;
                this.settings = settings;
            }

            private TradingSession session;

            // history: symbol, period (s), end (empty: now), seconds before the end, number of bars (0: all within those seconds)
            internal void Start(TradingSession session)
            {
                this.session = session;
                Instrument instrument = historyArgs.Instrument;
                LoadRequest request = new LoadRequest(instrument.Name, historyArgs.Period.ToString(System.Globalization.CultureInfo.InvariantCulture),
                    historyArgs.Count, OnFailed, OnLoaded, historyArgs.LoadProgressInfo);
                object end = historyArgs.StartTime == DateTime.MaxValue ? null : (object)historyArgs.StartTime;
                if (settings == null || !session.Load(request, ResourceNames.ResourceText07, instrument.Name, historyArgs.Period, end,
                    historyArgs.TimePeriodToLoad.TotalSeconds, historyArgs.Count))
                    OnFailed(StringResources.DecodeNotConnectedText());
            }

            private void OnFailed(string text)
            {
                Finish();
            }

            // a record per bar: open time, close time, volume, then bid and ask (ticks) or open, high, low, close
            private void OnLoaded(object history)
            {
                List<string[]> records = (List<string[]>)history;
                bool ticks = historyArgs.Period == 0;
                List<long> open = new List<long>(records.Count);
                List<long> close = new List<long>(records.Count);
                List<int> volume = new List<int>(records.Count);
                List<List<double>> data = new List<List<double>>();
                for (int i = ticks ? 3 : 7; i > 0; i--) data.Add(new List<double>(records.Count));
                foreach (string[] r in records)
                {
                    if (r.Length < (ticks ? 5 : 7)) continue;
                    open.Add(FormatCache.ToTime(r[0]).Ticks);
                    close.Add(FormatCache.ToTime(r[1]).Ticks);
                    volume.Add(FormatCache.ToInt(r[2]));
                    if (ticks)
                    {
                        double bid = FormatCache.ToDouble(r[3]), ask = FormatCache.ToDouble(r[4]);
                        data[0].Add(bid);
                        data[1].Add(ask);
                        data[2].Add((bid + ask) / 2);
                    }
                    else
                    {
                        // the server sends open, high, low, close; the core keeps open, close, high, low
                        data[0].Add(FormatCache.ToDouble(r[3]));
                        data[1].Add(FormatCache.ToDouble(r[6]));
                        data[2].Add(FormatCache.ToDouble(r[4]));
                        data[3].Add(FormatCache.ToDouble(r[5]));
                        data[4].Add(0);
                        data[5].Add(0);
                        data[6].Add(data[1][data[1].Count - 1]);
                    }
                }
                historyArgs.OpenTimeLine = open;
                historyArgs.CloseTimeLine = close;
                historyArgs.VolumeLine = volume;
                historyArgs.DataArray = data;
                historyArgs.LastTickCount = volume.Count > 0 ? volume[volume.Count - 1] : 0;
                Finish();
            }

            private void Finish()
            {
                if (historyArgs.CallBack != null) historyArgs.CallBack(session, historyArgs);
                historyArgs.Complete.Set();
            }
        }

        private class ClosePositionRequest : ClosePositionArgs
        {
            private interfaces.ResponseEventArgs response;
            private ConnectionSettings settings;
            private SubscriptionManager manager;

            internal ClosePositionRequest(Position position, double amount, ConnectionSettings settings, SubscriptionManager manager)
                : base(position, amount, position.BuySell == 10000 ? position.Instrument.Bid : position.Instrument.Ask, DateTime.MinValue, null)
            {
                this.settings = settings;
                this.manager = manager;
            }

            internal ClosePositionRequest(Position position, double amount, double price, DateTime time, ConnectionSettings settings, SubscriptionManager manager)
                : base(position, amount, price, time, null)
            {
                this.settings = settings;
                this.manager = manager;
            }

            // closes the amount at the current quote: position id, amount
            internal interfaces.ResponseEventArgs Execute()
            {
                BasicRequest request = Subject(manager, ResourceNames.ResourceText11, Position);
                request.Set(Amount, double.NaN, double.NaN);
                response = request.Execute();
                return response;
            }
        }

        #endregion
    }
}
