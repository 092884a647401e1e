// Stand-in for the connection point of Excel's application events (dispinterface AppEvents), part of the Excel stand-in:
// utils.excel.AppEvents_SinkHelper advises its sink here; a closing workbook calls the sinks' WorkbookBeforeClose (DISPID 1570).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Excel
{
	internal class AppEventsConnectionPoint : IConnectionPoint
	{
		internal static readonly Guid IID = new Guid("00024413-0000-0000-C000-000000000046");
		private const int DISPID_WORKBOOK_BEFORE_CLOSE = 1570;

		private Application application;
		private Dictionary<int, object> sinks = new Dictionary<int, object>();
		private int lastCookie;

		internal AppEventsConnectionPoint(Application application)
		{
			this.application = application;
		}

		public void GetConnectionInterface(out Guid pIID)
		{
			pIID = IID;
		}

		public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
		{
			ppCPC = application;
		}

		public void Advise(object pUnkSink, out int pdwCookie)
		{
			lock (sinks)
			{
				pdwCookie = ++lastCookie;
				sinks.Add(pdwCookie, pUnkSink);
			}
		}

		public void Unadvise(int dwCookie)
		{
			lock (sinks)
			{
				if (!sinks.Remove(dwCookie))
					throw new COMException("Not connected", Application.CONNECT_E_NOCONNECTION);
			}
		}

		/// <summary>
		/// COM lets a connection point refuse the enumeration (E_NOTIMPL).
		/// </summary>
		public void EnumConnections(out IEnumConnections ppEnum)
		{
			throw new COMException("Not implemented", Application.E_NOTIMPL);
		}

		/// <summary>
		/// Calls WorkbookBeforeClose on each sink, as IDispatch.Invoke would by its DISPID.
		/// </summary>
		/// <returns>True if a sink cancels the close.</returns>
		internal bool WorkbookBeforeClose(Workbook workbook)
		{
			List<object> list;
			lock (sinks)
				list = new List<object>(sinks.Values);
			bool cancel = false;
			foreach (object sink in list)
			{
				MethodInfo method = FindDispId(sink.GetType(), DISPID_WORKBOOK_BEFORE_CLOSE);
				if (method == null)
					continue;
				object[] args = new object[] { workbook, cancel };
				method.Invoke(sink, args);
				cancel = (bool)args[1];
			}
			return cancel;
		}

		private static MethodInfo FindDispId(Type type, int dispId)
		{
			foreach (Type face in type.GetInterfaces())
			{
				foreach (MethodInfo method in face.GetMethods())
				{
					DispIdAttribute id = (DispIdAttribute)Attribute.GetCustomAttribute(method, typeof(DispIdAttribute));
					if (id != null && id.Value == dispId)
						return method;
				}
			}
			return null;
		}
	}
}
