using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using core;
using core.connection;
using core.data;
using core.interfaces;
using core.messages;

namespace App.Encryption
{
    internal partial class TradingSession
    {
        private int responseTime;
        private DateTime heartbeatSent;

        internal TradingSession(string sessionName, interfaces.IDataCacheAccessControl dataCacheControl)
            : base(sessionName)
        {
            this.sessionName = sessionName;
            this.dataCacheControl = dataCacheControl;
            syncObject = new object();
            pendingRequests = new Hashtable();
            pendingOrders = new Hashtable();
            stopEvent = new ManualResetEvent(true);
            decoderContext = new DecoderContext();
            frameReader = new FrameReader(this);
            subscriptionManager = new SubscriptionManager(this);
        }

        #region ISingleStream under the core's names

        bool ISingleStream.Connected
        {
            get { return IsConnected; }
        }

        event NewMessageDelegate ISingleStream.OnMessage
        {
            add { MessageArrived += value; }
            remove { MessageArrived -= value; }
        }

        event NewMessageDelegate ISingleStream.OnQuote
        {
            add { MessageReceived += value; }
            remove { MessageReceived -= value; }
        }

        event MessageSndRcvDelegate ISingleStream.OnMessageSndRcv
        {
            add { MessageExchanged += value; }
            remove { MessageExchanged -= value; }
        }

        #endregion

        #region connection

        // milliseconds between the last heartbeat and its echo
        public int ResponseTime
        {
            get { return responseTime; }
        }

        // connects to the server of the connection's settings and logs on; false with connection.FailReason set if it can't
        public bool Connect(__Connection connection)
        {
            ConnectionSettings settings = ConnectionSettings.Create(connection);
            if (settings == null)
            {
                connection.FailReason = string.Format(StringResources.DecodeAddressText(), connection.getOrdersServerURL());
                return false;
            }
            lock (syncObject)
            {
                if (pendingSettings != null) reconnectCount++;
                pendingSettings = settings;
                stopping = false;
                PendingState logon = new PendingState();
                decoderContext.AddPending(StringResources.DecodeLoginKey(), logon);
                string error = frameReader.Open(settings.EndPoint, settings.Secure, settings.Timeout);
                DateTime end = DateTime.UtcNow.AddMilliseconds(settings.Timeout);
                while (error == null && !logon.Wait(CURRENT_DATA_REQUEST_MSEC))
                {
                    if (!frameReader.Connected) error = StringResources.DecodeLostText();
                    else if (DateTime.UtcNow > end) error = StringResources.DecodeTimeoutText();
                }
                decoderContext.TakePending(StringResources.DecodeLoginKey());
                if (error == null && logon.Code != 0) error = logon.Text;
                if (error != null)
                {
                    frameReader.Close();
                    connection.FailReason = error;
                    DeliverMessage(new PingMessage(this, error));
                    return false;
                }
                settings.SetServerTime(logon.ServerTime);
                lastReceiveTime = heartbeatSent = DateTime.UtcNow;
                lock (frameReader) connectedSettings = settings;
                loggedOn = true;
                stopEvent.Reset();
                workerThread = new Thread(Work);
                workerThread.IsBackground = true;
                workerThread.Name = sessionName;
                workerThread.Start();
            }
            DeliverMessage(new PingMessage(this, StringResources.DecodeConnectedText()));
            return true;
        }

        // the server greets a new connection: log on with the pending settings
        private void LogOn()
        {
            ConnectionSettings settings = pendingSettings;
            if (settings != null)
                Write(ResourceNames.ResourceText01, Interlocked.Increment(ref requestCounter), new object[] { settings.Login, settings.Password, settings.Account });
        }

        public void Disconnect()
        {
            bool connected;
            lock (frameReader)
            {
                connected = connectedSettings != null;
                connectedSettings = null;
            }
            stopping = true;
            stopEvent.Set();
            if (connected && frameReader.Write(MessageCodes.CodeLogout, "")) OnExchanged(MessageType.Output);
            frameReader.Close();
            CancelRequests(StringResources.DecodeNotConnectedText());
            if (loggedOn) DeliverMessage(new PingMessage(this, StringResources.DecodeText003()));
        }

        // the server reset the session, or the connection is lost: the core reconnects
        private void HandleReset()
        {
            lock (frameReader) connectedSettings = null;
            stopEvent.Set();
            frameReader.Close();
            CancelRequests(StringResources.DecodeLostText());
            if (loggedOn) DeliverMessage(new PingMessage(this, StringResources.DecodeLostText()));
            loggedOn = false;
        }

        private void HandleHeartbeat()
        {
            responseTime = (int)(DateTime.UtcNow - heartbeatSent).TotalMilliseconds;
        }

        // watches the connection and sends heartbeats while logged on
        private void Work()
        {
            while (!stopEvent.WaitOne(CURRENT_DATA_REQUEST_MSEC))
            {
                ConnectionSettings settings = connectedSettings;
                if (settings == null) return;
                DateTime now = DateTime.UtcNow;
                if (dataReceived)
                {
                    dataReceived = false;
                    lastReceiveTime = now;
                }
                if (!frameReader.Connected || (now - lastReceiveTime).TotalMilliseconds > settings.Timeout)
                {
                    HandleReset();
                    return;
                }
                if ((now - heartbeatSent).TotalMilliseconds >= settings.Timeout / 10)
                {
                    heartbeatSent = now;
                    if (frameReader.Write(MessageCodes.CodeHeartbeat, "")) OnExchanged(MessageType.Output);
                }
            }
        }

        #endregion

        #region messages

        public override int Push(object what)
        {
            OnExchanged(MessageType.Input);
            return base.Push(what);
        }

        private void OnExchanged(MessageType type)
        {
            MessageSndRcvDelegate handler = messageExchanged;
            if (handler != null) handler(this, type);
        }

        // code 1 is the core's quote code: quotes go to the quote event
        private void HandleQuote(Message quote)
        {
            NewMessageDelegate handler = messageReceived;
            if (handler != null) handler(sessionName, quote);
        }

        // hands a message to the core
        private void DeliverMessage(Message current)
        {
            PingMessage ping = current as PingMessage;
            if (ping != null && ping.Status == StringResources.DecodeText003()) loggedOn = false;
            NewMessageDelegate handler = messageArrived;
            if (handler != null) handler(sessionName, current);
        }

        // a chat message gets the id of its conversation
        private Message AssignChatSession(Message current)
        {
            TextMessage text = current as TextMessage;
            if (text != null) text.SessionId = TextMessage.GetSessionId(text, sessionName);
            return current;
        }

        public string Transform(string text)
        {
            return FormatCache.Escape(text);
        }

        internal void CancelRequests(string text)
        {
            decoderContext.CancelAll(text);
        }

        // a request: its word, id and fields in a text frame
        private bool Write(string command, int requestId, object[] fields)
        {
            object[] all = new object[fields.Length + 2];
            all[0] = command;
            all[1] = requestId;
            Array.Copy(fields, 0, all, 2, fields.Length);
            bool written = frameReader.Write(MessageCodes.CodeText, FormatCache.Join(all));
            if (written) OnExchanged(MessageType.Output);
            return written;
        }

        // sends a request and waits for the server's answer
        internal interfaces.ResponseEventArgs Request(string command, int timeout, params object[] fields)
        {
            int requestId = Interlocked.Increment(ref requestCounter);
            PendingCall call = new PendingCall(subscriptionManager);
            decoderContext.AddPending(requestId, call);
            try
            {
                if (connectedSettings == null || !Write(command, requestId, fields))
                    return new interfaces.ResponseEventArgs(5, StringResources.DecodeNotConnectedText());
                return call.Wait(timeout);
            }
            finally
            {
                decoderContext.TakePending(requestId);
            }
        }

        // sends a request whose data the request collects (ended by code 20, or failed by an answer)
        private bool Load(LoadRequest request, string command, params object[] fields)
        {
            int requestId = Interlocked.Increment(ref requestCounter);
            decoderContext.AddResult(requestId, request);
            if (connectedSettings != null && Write(command, requestId, fields)) return true;
            decoderContext.TakeResult(requestId);
            return false;
        }

        #endregion

        #region data

        public void GetHistory(object sender, List<GetHistoryArgs> list)
        {
            foreach (GetHistoryArgs args in list)
                new HistoryRequestState(args, connectedSettings).Start(this);
        }

        public interfaces.ResponseEventArgs GetReport(object sender, interfaces.ParamEventArgs args)
        {
            GetReportArgs reportArgs = args as GetReportArgs;
            ConnectionSettings settings = connectedSettings;
            if (settings == null) return new interfaces.ResponseEventArgs(5, StringResources.DecodeNotConnectedText());
            if (reportArgs == null) return new interfaces.ResponseEventArgs(2, StringResources.DecodeText005());
            List<object> fields = new List<object>();
            fields.Add(reportArgs.ReportKey);
            fields.Add(reportArgs.From);
            fields.Add(reportArgs.To);
            if (reportArgs.Users != null)
                foreach (User user in reportArgs.Users) fields.Add(user.Login);
            foreach (KeyValuePair<string, string> pair in reportArgs.AdditionalParameters) fields.Add(pair.Key + "=" + pair.Value);
            LoadRequest request = new LoadRequest(reportArgs.ReportKey, "", 0, null, null, reportArgs.LoadProgressInfo);
            ReportResponceArgs response;
            if (!Load(request, ResourceNames.ResourceText17, fields.ToArray()))
                response = new ReportResponceArgs(new Report[0], reportArgs, 5, StringResources.DecodeNotConnectedText());
            else if (!request.Wait(settings.Timeout))
                response = new ReportResponceArgs(new Report[0], reportArgs, 1, StringResources.DecodeTimeoutText());
            else if (request.Records == null)
                response = new ReportResponceArgs(new Report[0], reportArgs, 9, request.Error);
            else if (request.Records.Count == 0)
                response = new ReportResponceArgs(new Report[] { new Report(DaylightTimeZone.Instance) }, reportArgs, 0, "");
            else
                response = new ReportResponceArgs(new Report[] { ReportTextDecoder.CreateReport(request.Records) }, reportArgs, 0, "");
            response.Created = DateTime.Now;
            if (reportArgs.CallBack != null) reportArgs.CallBack(this, response);
            reportArgs.Complete.Set();
            return response;
        }

        #endregion

        #region requests

        private void SendSubscription(object sender, List<SubscribeArgs> args, string command)
        {
            List<string> symbols = new List<string>();
            foreach (SubscribeArgs item in args)
                if (item.Instrument != null && !symbols.Contains(item.Instrument.Name)) symbols.Add(item.Instrument.Name);
            if (symbols.Count == 0) return;
            SymbolRequest request = new SymbolRequest(symbols[0], Const.VALUE_NO_OPERATION, -1, args[0].Instrument, subscriptionManager);
            request.Command = command;
            request.Set(symbols);
            request.Execute();
        }

        private interfaces.ResponseEventArgs ChangePassword(ConnectionSettings settings, ChangePasswordArg args)
        {
            interfaces.ResponseEventArgs response = Request(ResourceNames.ResourceText13, settings.Timeout, args.OldPassword, args.NewPassword);
            if (response.Code == 0) settings.Password = args.NewPassword;
            return response;
        }

        // the answer's text is the content
        private interfaces.ResponseEventArgs GetNewsContent(ConnectionSettings settings, GetNewsContentArgs args)
        {
            return Request(ResourceNames.ResourceText14, settings.Timeout, args.NewsId);
        }

        private interfaces.ResponseEventArgs SendTextMessage(ConnectionSettings settings, SendTextMessageArgs args)
        {
            args.Responce = Request(ResourceNames.ResourceText15, settings.Timeout, args.Recepient, args.TextMessage);
            return args.Responce;
        }

        // the events come as report messages
        private interfaces.ResponseEventArgs GetEvents(ConnectionSettings settings, GetEventsArgs args)
        {
            return Request(ResourceNames.ResourceText16, settings.Timeout, args.BeginDateTime, args.EndDateTime);
        }

        private interfaces.ResponseEventArgs ExecutePlaceOrder(ConnectionSettings settings, SubscriptionManager manager, interfaces.ParamEventArgs args)
        {
            MarketOrderArgs order = args as MarketOrderArgs;
            if (order == null || order.Instrument == null || order.Account == null)
                return new interfaces.ResponseEventArgs(2, StringResources.DecodeText005());
            DelayedOrderArgs delayed = args as DelayedOrderArgs;
            OrderRequest request = new OrderRequest(order.Instrument.Name, order.Operation, -1, order.Instrument, manager);
            request.Command = ResourceNames.ResourceText08;
            if (delayed != null)
                request.Set(order.Account.AcctNumber, delayed.OrderType, delayed.Duration, order.Amount, order.Price, delayed.StopPrice, order.SLOffset, order.TPOffset);
            else
                request.Set(order.Account.AcctNumber, Const.VALUE_MARKET, Const.VALUE_GTC, order.Amount, order.Price, double.NaN, order.SLOffset, order.TPOffset);
            return request.Execute();
        }

        private interfaces.ResponseEventArgs ExecuteReplaceOrder(ConnectionSettings settings, SubscriptionManager manager, interfaces.ParamEventArgs args)
        {
            ModifyOrderArgs modify = (ModifyOrderArgs)args;
            BasicRequest request = Subject(manager, ResourceNames.ResourceText09, modify.Order);
            request.Set(modify.Amount, modify.LimitPrice, modify.StopPrice);
            request.Set(modify.Tif, modify.DateTime);
            return request.Execute();
        }

        // a position's stop loss (stop price) and take profit (limit price)
        private interfaces.ResponseEventArgs SetPositionStops(ConnectionSettings settings, interfaces.ParamEventArgs args)
        {
            ModifyOrderArgs modify = (ModifyOrderArgs)args;
            BasicRequest request = Subject(subscriptionManager, ResourceNames.ResourceText18, modify.Order);
            request.Set(double.NaN, modify.LimitPrice, modify.StopPrice);
            return request.Execute();
        }

        private interfaces.ResponseEventArgs CancelOrders(ConnectionSettings settings, SubscriptionManager manager, CancelOrderArgs args)
        {
            return CancelOrders(settings, manager, args.OrderList);
        }

        // a position to cancel is closed
        private interfaces.ResponseEventArgs CancelPosition(ConnectionSettings settings, CancelOrderArgs args)
        {
            Position position = (Position)args.OrderList[0];
            return new ClosePositionRequest(position, position.Amount, settings, subscriptionManager).Execute();
        }

        // the orders one by one: the answer of the first that fails, else of the last
        private interfaces.ResponseEventArgs CancelOrders(ConnectionSettings settings, SubscriptionManager manager, List<Order> orders)
        {
            interfaces.ResponseEventArgs response = new interfaces.ResponseEventArgs(2, StringResources.DecodeText005());
            foreach (Order order in orders)
            {
                response = Subject(manager, ResourceNames.ResourceText10, order).Execute();
                if (response.Code != 0) break;
            }
            return response;
        }

        private interfaces.ResponseEventArgs ClosePositions(ConnectionSettings settings, SubscriptionManager manager, ClosePositionListArgs args)
        {
            return args.Mutual ? CloseMutual(settings, manager, args.PositionList) : ClosePositions(settings, manager, args.PositionList);
        }

        // offsetting positions closed together at one price
        private interfaces.ResponseEventArgs CloseMutual(ConnectionSettings settings, SubscriptionManager manager, List<Position> positions)
        {
            if (positions.Count == 0) return new interfaces.ResponseEventArgs(2, StringResources.DecodeText005());
            object[] ids = new object[positions.Count];
            for (int i = 0; i < ids.Length; i++) ids[i] = positions[i].OrderNumber;
            return Request(ResourceNames.ResourceText12, settings.Timeout, ids);
        }

        private interfaces.ResponseEventArgs ClosePositions(ConnectionSettings settings, SubscriptionManager manager, List<Position> positions)
        {
            interfaces.ResponseEventArgs response = new interfaces.ResponseEventArgs(2, StringResources.DecodeText005());
            foreach (Position position in positions)
            {
                response = new ClosePositionRequest(position, position.Amount, settings, manager).Execute();
                if (response.Code != 0) break;
            }
            return response;
        }

        private interfaces.ResponseEventArgs ClosePosition(ConnectionSettings settings, SubscriptionManager manager, ClosePositionArgs args)
        {
            double amount = double.IsNaN(args.Amount) ? args.Position.Amount : args.Amount;
            return new ClosePositionRequest(args.Position, amount, args.Price, args.DateTime, settings, manager).Execute();
        }

        private static BasicRequest Subject(SubscriptionManager manager, string command, Order order)
        {
            BasicRequest request = new BasicRequest(order.Instrument != null ? order.Instrument.Name : "", Const.VALUE_NO_OPERATION,
                FormatCache.ToInt(order.OrderNumber), order.Instrument, manager);
            request.Command = command;
            return request;
        }

        #endregion
    }
}
