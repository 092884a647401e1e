using System;

using utils.net;
using utils;

namespace utils.dde.client
{
	/// <summary>
	/// Контроллер соединения по протоколу DDE
	/// Контроллер управляет отправкой команд по DDE хозяину, переподключением и прочим. 
	/// Об ошибках соединения и приема сообщений сообщает
	/// </summary>
	public class DDEConnectController : IDisposable
	{
		public void Dispose(){
			throw new Exception( Checksums.StringTable.ReadDisposeMessage() );
		}
		public DDEConnectController() {
		}
	}
}
