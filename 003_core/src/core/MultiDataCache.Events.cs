/*
 * Relays events from every per-vendor BaseDataCache to subscribers of the aggregate cache, so
 * callers subscribe once instead of once per vendor cache. Each event keeps its subscribers in a
 * private delegate field, and its add and remove accessors are marked Synchronized.
 * AddCacheHandler wires each new vendor cache's events to the private raise methods at the end.
 * Those methods forward the originating cache as sender and invoke the field only when it is not
 * null. Cache removal is different: connList_OnBeforeStartConnect raises it through
 * OnRemoveDataCache after it drops vendors from the map.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using core.data;
using core.connection;
using core.interfaces;
using core.messages;
using core.utils;

namespace core
{
   public partial class MultiDataCache
   {
      #region events

      #region cache managment
      /// <summary>
      /// Subscribers receive caches that connList_OnBeforeStartConnect has already removed from the
      /// vendor map and disposed.
      /// </summary>
      private DataCacheListDelegate RemoveDataCacheHandler;
      public event DataCacheListDelegate OnRemoveDataCacheEvent
      {
         // Synchronized makes the accessor lock on this instance, so concurrent += and -= calls
         // run one at a time and none overwrites another's combined delegate; every accessor below
         // follows the same pattern.
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { RemoveDataCacheHandler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { RemoveDataCacheHandler -= value; }
      }
      /// <summary>
      /// Protected and virtual so a derived class can react to removed caches; an override that
      /// does not call this base method stops subscribers from being notified.
      /// </summary>
      protected virtual void OnRemoveDataCache(List<BaseDataCache> dataCaches)
      {
         // A null field means nobody subscribed, and invoking it unchecked would throw
         // NullReferenceException. The caller raises this only when its list of removed caches is
         // non-empty.
         if (RemoveDataCacheHandler != null)
            RemoveDataCacheHandler(dataCaches);
      }
      #endregion

      #region administration
      /// <summary>
      /// Add some user
      /// </summary>
      private UserDelegate AddUserHnadler;
      /// <summary>
      /// Raised through AddUserEvent whenever any vendor cache adds a user; the sender argument
      /// identifies which vendor cache it was.
      /// </summary>
      public event UserDelegate OnAddUserEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { AddUserHnadler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { AddUserHnadler -= value; }
      }

      /// <summary>
      /// Add some account
      /// </summary>
      private AccountDelegate AddAccountHnadler;
      public event AccountDelegate OnAddAccountEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { AddAccountHnadler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { AddAccountHnadler -= value; }
      }

      /// <summary>
      /// add an instrument
      /// </summary>
      private InstrumentDelegate AddInstrumentHnadler;
      public event InstrumentDelegate OnAddInstrumentEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { AddInstrumentHnadler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { AddInstrumentHnadler -= value; }
      }

      /// <summary>
      /// Has the same InstrumentArgs signature as OnAddInstrumentEvent but is fed from the vendor
      /// cache's OnAskForInstrumentEvent, so handlers tell the two apart only by which event they
      /// subscribed to.
      /// </summary>
      private InstrumentDelegate AskForInstrumentHandler;
      public event InstrumentDelegate OnAskForInstrumentEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { AskForInstrumentHandler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { AskForInstrumentHandler -= value; }
      }

      /// <summary>
      /// subscribe an instrument
      /// </summary>
      private SubsribeDelegate SubscribeHandler;
      /// <summary>
      /// Subscribe and unsubscribe share one delegate type and pass a List of SubscribeArgs, so a
      /// single raise can carry several entries from one vendor cache.
      /// </summary>
      public event SubsribeDelegate OnSubscribeEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { SubscribeHandler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { SubscribeHandler -= value; }
      }

      /// <summary>
      /// unsubscribe an instrument
      /// </summary>
      private SubsribeDelegate UnsubscribeHandler;
      public event SubsribeDelegate OnUnsubscribeEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { UnsubscribeHandler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { UnsubscribeHandler -= value; }
      }

      /// <summary>
      /// reload history on some instrument
      /// </summary>
      private HistoryReloadDelegate HistoryReloadHandler;
      /// <summary>
      /// Receives a List of GetHistoryArgs together with the vendor cache named by sender.
      /// </summary>
      public event HistoryReloadDelegate OnHistoryReloadEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { HistoryReloadHandler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { HistoryReloadHandler -= value; }
      }
      #endregion

      #region cache data state
      /// <summary>
      /// load end event handler
      /// </summary>
      private EventHandler OnLoadHandler;
      /// <summary>
      /// The load events use plain EventHandler, so the sender passed on is whatever the vendor
      /// cache supplied, typed as object.
      /// </summary>
      public event EventHandler OnLoadEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { OnLoadHandler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { OnLoadHandler -= value; }
      }

      /// <summary>
      /// load start event handler
      /// </summary>
      private EventHandler OnLoadStartHandler;
      /// <summary>
      /// Every vendor cache is hooked separately, so with several vendors subscribers see one start
      /// and one end notification per cache, not a single combined pair.
      /// </summary>
      public event EventHandler OnLoadStartEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { OnLoadStartHandler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { OnLoadStartHandler -= value; }
      }

      #endregion

      /// <summary>
      /// connection status event handler
      /// </summary>
      private OnConnectionDelegate ConnectionStateHandler;
      /// <summary>
      /// State changes from any vendor cache arrive on this one event; only the sender or the args
      /// show which vendor changed.
      /// </summary>
      public event OnConnectionDelegate ConnectionStateEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { ConnectionStateHandler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { ConnectionStateHandler -= value; }
      }

      #region position managment
      /// <summary>
      /// remove order event handler
      /// </summary>
      private OrderDelegate orderRemoveHandler;
      /// <summary>
      /// General, SL and TP removals each have their own field and event, so each has its own
      /// independent subscriber list.
      /// </summary>
      public event OrderDelegate RemoveOrderEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { orderRemoveHandler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { orderRemoveHandler -= value; }
      }

      /// <summary>
      /// remove order SL event handler
      /// </summary>
      private OrderDelegate orderRemoveSLHandler;
      /// <summary>
      /// Relayed from the vendor cache's RemoveSLOrderEvent independently of RemoveOrderEvent.
      /// </summary>
      public event OrderDelegate RemoveSLOrderEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { orderRemoveSLHandler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { orderRemoveSLHandler -= value; }
      }

      /// <summary>
      /// remove order TP event handler
      /// </summary>
      private OrderDelegate orderRemoveTPHandler;
      public event OrderDelegate RemoveTPOrderEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { orderRemoveTPHandler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { orderRemoveTPHandler -= value; }
      }

      /// <summary>
      /// remove position event handler
      /// </summary>
      private PositionDelegate RemovePositionHnadler;
      /// <summary>
      /// Relayed through RemovePosition with the vendor cache as sender.
      /// </summary>
      public event PositionDelegate RemovePositionEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { RemovePositionHnadler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { RemovePositionHnadler -= value; }
      }

      /// <summary>
      /// Order additions mirror the removal events: one general, one SL and one TP event, each
      /// relayed by its own raise method.
      /// </summary>
      private OrderDelegate AddOrderHnadler;
      public event OrderDelegate AddOrderEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { AddOrderHnadler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { AddOrderHnadler -= value; }
      }

      private OrderDelegate AddOrderSLHnadler;
      public event OrderDelegate AddSLOrderEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { AddOrderSLHnadler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { AddOrderSLHnadler -= value; }
      }

      private OrderDelegate AddOrderTPHnadler;
      public event OrderDelegate AddTPOrderEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { AddOrderTPHnadler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { AddOrderTPHnadler -= value; }
      }

      private PositionDelegate AddPositionHnadler;
      public event PositionDelegate AddPositionEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { AddPositionHnadler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { AddPositionHnadler -= value; }
      }

      /// <summary>
      /// Refusal events use EventHandler of OrderExecutionArgs with an object sender, unlike the
      /// order events above that are typed to BaseDataCache.
      /// </summary>
      private EventHandler<OrderExecutionArgs> RefuseOrderCreateHandler;
      public event EventHandler<OrderExecutionArgs> RefuseOrderCreateEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { RefuseOrderCreateHandler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { RefuseOrderCreateHandler -= value; }
      }

      private EventHandler<OrderExecutionArgs> RefuseOrderExecuteHandler;
      public event EventHandler<OrderExecutionArgs> RefuseOrderExecuteEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { RefuseOrderExecuteHandler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { RefuseOrderExecuteHandler -= value; }
      }

      private EventHandler<OrderExecutionArgs> RefuseOrderRemoveHandler;
      public event EventHandler<OrderExecutionArgs> RefuseOrderRemoveEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { RefuseOrderRemoveHandler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { RefuseOrderRemoveHandler -= value; }
      }

      /// <summary>
      /// The confirmation events share the OrderExecutionArgs signature of the refusal events.
      /// </summary>
      private EventHandler<OrderExecutionArgs> ConfirmOrderCreateHandler;
      public event EventHandler<OrderExecutionArgs> ConfirmOrderCreateEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { ConfirmOrderCreateHandler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { ConfirmOrderCreateHandler -= value; }
      }

      private EventHandler<OrderExecutionArgs> ConfirmOrderExecuteHandler;
      public event EventHandler<OrderExecutionArgs> ConfirmOrderExecuteEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { ConfirmOrderExecuteHandler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { ConfirmOrderExecuteHandler -= value; }
      }

      private EventHandler<OrderExecutionArgs> ConfirmOrderRemoveHandler;
      public event EventHandler<OrderExecutionArgs> ConfirmOrderRemoveEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { ConfirmOrderRemoveHandler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { ConfirmOrderRemoveHandler -= value; }
      }
      #endregion

      #region news managment
      /// <summary>
      /// News additions arrive one News item per raise.
      /// </summary>
      private NewsDelegate OnNewsAddHandler;
      public event NewsDelegate OnNewsAddEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { OnNewsAddHandler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { OnNewsAddHandler -= value; }
      }

      /// <summary>
      /// Removals deliver a News array, so one raise can drop several items.
      /// </summary>
      private NewsListDelegate OnNewsRemoveHandler;
      public event NewsListDelegate OnNewsRemoveEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { OnNewsRemoveHandler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { OnNewsRemoveHandler -= value; }
      }
      #endregion

      #region text Message
      /// <summary>
      /// Chat messages are relayed one ChatMessage per raise, with the vendor cache as sender.
      /// </summary>
      private TextMessageDelegate AddTextMessageHandler;
      public event TextMessageDelegate OnAddTextMessageEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { AddTextMessageHandler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { AddTextMessageHandler -= value; }
      }
      #endregion

      #region other
      /// <summary>
      /// Property additions pass a string key and an untyped value, so handlers must cast the value
      /// themselves.
      /// </summary>
      private AddPropertyDelegate AddPropertyHandler;
      public event AddPropertyDelegate OnAddPropertyEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { AddPropertyHandler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { AddPropertyHandler -= value; }
      }

      /// <summary>
      /// Event history entries are relayed one Event per raise.
      /// </summary>
      private EventDelegate AddEventHistoryHandler;
      public event EventDelegate OnAddEventHistoryEvent
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { AddEventHistoryHandler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { AddEventHistoryHandler -= value; }
      }
      #endregion

      #endregion

      #region call events
      /// <summary>
      /// Target of each vendor cache's OnAddUserEvent; if any subscriber throws, the remaining
      /// subscribers are skipped and the exception propagates back into the vendor cache that
      /// raised the event.
      /// </summary>
      private void AddUserEvent(BaseDataCache sender, User user)
      {
         if (AddUserHnadler != null)
            AddUserHnadler(sender, user);
      }

      private void AddAccountEvent(BaseDataCache sender, Account account)
      {
         if (AddAccountHnadler != null)
            AddAccountHnadler(sender, account);
      }

      /// <summary>
      /// Passes the InstrumentArgs instance through unchanged, so every subscriber sees the same
      /// object.
      /// </summary>
      private void AddInstrumentEvent(BaseDataCache sender, InstrumentArgs args)
      {
         if (AddInstrumentHnadler != null)
            AddInstrumentHnadler(sender, args);
      }

      private void AskForInstrumentEvent(BaseDataCache sender, InstrumentArgs args)
      {
         if (AskForInstrumentHandler != null)
            AskForInstrumentHandler(sender, args);
      }

      /// <summary>
      /// The same List instance goes to every subscriber in turn, so a handler that changes it
      /// alters what later handlers in this invocation receive.
      /// </summary>
      private void Subscribe(BaseDataCache sender, List<SubscribeArgs> args)
      {
         if (SubscribeHandler != null)
            SubscribeHandler(sender, args);
      }

      private void Unsubscribe(BaseDataCache sender, List<SubscribeArgs> args)
      {
         if (UnsubscribeHandler != null)
            UnsubscribeHandler(sender, args);
      }

      private void HistoryReloadEvent(BaseDataCache sender, List<GetHistoryArgs> args)
      {
         if (HistoryReloadHandler != null)
            HistoryReloadHandler(sender, args);
      }

      /// <summary>
      /// Bound to every vendor cache's OnLoadEvent; sender and EventArgs pass through untouched.
      /// </summary>
      private void OnLoad(object sender, EventArgs e)
      {
         if (OnLoadHandler != null)
            OnLoadHandler(sender, e);
      }

      private void OnLoadStart(object sender, EventArgs e)
      {
         if (OnLoadStartHandler != null)
            OnLoadStartHandler(sender, e);
      }

      /// <summary>
      /// Forwards the vendor cache as sender so subscribers can match the state change to a vendor.
      /// </summary>
      private void ConnectionState(BaseDataCache sender, ConnectionStateArgs args)
      {
         if (ConnectionStateHandler != null)
            ConnectionStateHandler(sender, args);
      }

      /// <summary>
      /// Removal raise methods for orders and positions share one pattern: a null check, then a
      /// synchronous call on the raising thread.
      /// </summary>
      private void RemoveOrder(BaseDataCache sender, Order order)
      {
         if (orderRemoveHandler != null)
            orderRemoveHandler(sender, order);
      }

      private void RemoveSLOrder(BaseDataCache sender, Order order)
      {
         if (orderRemoveSLHandler != null)
            orderRemoveSLHandler(sender, order);
      }

      private void RemoveTPOrder(BaseDataCache sender, Order order)
      {
         if (orderRemoveTPHandler != null)
            orderRemoveTPHandler(sender, order);
      }

      private void RemovePosition(BaseDataCache sender, Position position)
      {
         if (RemovePositionHnadler != null)
            RemovePositionHnadler(sender, position);
      }

      private void AddOrder(BaseDataCache sender, Order order)
      {
         if (AddOrderHnadler != null)
            AddOrderHnadler(sender, order);
      }

      private void AddSLOrder(BaseDataCache sender, Order order)
      {
         if (AddOrderSLHnadler != null)
            AddOrderSLHnadler(sender, order);
      }

      private void AddTPOrder(BaseDataCache sender, Order order)
      {
         if (AddOrderTPHnadler != null)
            AddOrderTPHnadler(sender, order);
      }

      private void AddPosition(BaseDataCache sender, Position position)
      {
         if (AddPositionHnadler != null)
            AddPositionHnadler(sender, position);
      }

      /// <summary>
      /// Takes an object sender to match the EventHandler of OrderExecutionArgs signature of the
      /// vendor cache's refusal events.
      /// </summary>
      private void RefuseOrderCreate(object sender, OrderExecutionArgs args)
      {
         if (RefuseOrderCreateHandler != null)
            RefuseOrderCreateHandler(sender, args);
      }

      private void RefuseOrderExecute(object sender, OrderExecutionArgs args)
      {
         if (RefuseOrderExecuteHandler != null)
            RefuseOrderExecuteHandler(sender, args);
      }

      private void RefuseOrderRemove(object sender, OrderExecutionArgs args)
      {
         if (RefuseOrderRemoveHandler != null)
            RefuseOrderRemoveHandler(sender, args);
      }

      private void NewsAdd(BaseDataCache sender, News news)
      {
         if (OnNewsAddHandler != null)
            OnNewsAddHandler(sender, news);
      }

      /// <summary>
      /// Like the subscribe lists, the array reaches each subscriber as the same instance.
      /// </summary>
      private void NewsRemove(BaseDataCache sender, News[] news)
      {
         if (OnNewsRemoveHandler != null)
            OnNewsRemoveHandler(sender, news);
      }

      private void AddTextMessage(BaseDataCache sender, ChatMessage msg)
      {
         if (AddTextMessageHandler != null)
            AddTextMessageHandler(sender, msg);
      }

      /// <summary>
      /// Key and value are forwarded exactly as the vendor cache supplied them, with no check or
      /// conversion.
      /// </summary>
      private void AddProperty(BaseDataCache sender, string key, object value)
      {
         if (AddPropertyHandler != null)
            AddPropertyHandler(sender, key, value);
      }

      private void AddEventHistory(BaseDataCache sender, Event ev)
      {
         if (AddEventHistoryHandler != null)
            AddEventHistoryHandler(sender, ev);
      }
      #endregion
   }
}
