using System;
using System.Text;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using utils.net.servers;

namespace utils.net{
	/// <summary>
	/// Поток приема.
	/// Этот класс реализует прием данных из соединения (Socket)
	/// </summary>
	public class ReceiveStream : IDisposable
	{
		public const int DEFAULT_READ_BUFFER_SIZE = 4096;
		public const int DEFAULT_MAXREADS_COUNT  = 10;
		public const int INITIAL_DATA_BUFFER_SIZE = 16384;
		#region Ресиверменеджмент
		public bool Write( byte[] message ){
			try {
				if ( FSocket != null ){
					FSocket.Send( message );
				}
				// This also returns true when there is no socket, and nothing is sent.
				return true;
			} catch ( Exception ) {
				return false;
			}
		}

		private void ProcessMessage( object message ){
			Write( ( byte[] )message );
		}

		public void BeginWrite( byte[] message ){
			// Pool items can run concurrently, so several BeginWrite calls may reach the socket in
			// any order. The result of Write is discarded.
			ThreadPool.QueueUserWorkItem( new WaitCallback( ProcessMessage ), message );
		}
		/// <summary>
		/// размер буфера считывания одной порции данных. Может изменяться во время работы
		/// </summary>
		public int ReadBufferSize {
			get {
				return FReadBufferSize;
			}
			set { 
				FReadBufferSize = value;
				lock ( FSync ){
					FReadBuffer = new byte[value];
				} 
			}
		}
		/// <summary>
		/// Берет текущий буфер считывания
		/// </summary>
		/// <returns></returns>
		private byte[] GetCurrentReadBuffer(){
			lock ( FSync ){
				return FReadBuffer;
			}
		}

		/// <summary>
		/// Начало приема потока данных из соединения
		/// </summary>
		private void ReceiveStreamBegin(){
			// At most one receive thread runs at a time. It is a background thread, so it does not
			// keep the process alive.
			if ( FReceiveThread == null ){
				Thread vT = new Thread( new ThreadStart( ReceiveCycle ) );
				vT.Name = FReceiveThreadName;
				vT.IsBackground = true;
				FReceiveThread = vT;
				vT.Start(); 
			}
		}

		/// <summary>
		/// Завершение работы потока считывания из сокета. 
		/// </summary>
		private void ReceiveStreamEnd()
		{
			if ( FReceiveThread != null ){
				// The thread field is cleared before the socket is closed, so the loop sees the
				// stop signal once Receive returns or throws.
				Thread vTemp = FReceiveThread;
				FReceiveThread = null;
				if ( FSocket != null ){
					CloseSocket( FSocket );
					FSocket = null;
				}
				// This waits at most 5 seconds and does not report whether the thread finished.
				vTemp.Join( 5000 );
			}
		}

		/// <summary>
		/// количество считываний нуля байт из соединений подряд после которых
		/// считается что соединение потеряно
		/// </summary>
		public int MaxEmptyReads {
			get { return FMaxEmptyReads; }
			set { FMaxEmptyReads = value; }
		}
		/// <summary>
		/// сбрасывает все считанные данные и кэш.
		/// </summary>
		private void ClearReceiveData(){
			lock ( FDataSync ){
				FBinaryData.Clear();
				FData.Length = 0;
			}
		}
		/// <summary>
		/// цикл считывания данных
		/// </summary>
		private void ReceiveCycle(){
			try {
				// Both buffers are emptied at the start of every connection, so data from an
				// earlier connection is never kept.
				ClearReceiveData();
				// ReceiveStreamEnd clears FReceiveThread to stop this loop. Closing the socket
				// there makes the blocked Receive throw, and the catch below swallows that.
				while ( FReceiveThread != null ) {
					// The buffer is taken again on every pass, so a new ReadBufferSize applies
					// from the next read. A read already in progress keeps the old array.
					byte[] readBuffer = GetCurrentReadBuffer();
					int shortRead = FSocket.Receive( readBuffer );
					if ( shortRead > 0 ) {
						/// обнулились попытки пустого считывания
						AppendData( readBuffer, shortRead );
						// Any data resets the counter, so only an unbroken run of empty reads
						// counts.
						FEmptyRead = 0;
					} else if ( shortRead < 0 ) {
						break;
					} else if ( shortRead == 0 ) {
						/// даже если не прочли, то это ничего не значит. При работе с исключениями
						/// гука сыпались ошибки с кол-вом байт меньше 0. А сокет был открыт
						if ( ( ++FEmptyRead > FMaxEmptyReads ) || FBreakReceive){
							break;
						}
					}
				}
			} catch ( Exception ) {
			}
			// With Disconnecting set, ReceiveStreamEnd has already closed and cleared the socket,
			// so it is closed here only when the loop stopped for another reason.
			if ( FState != ConnectState.Disconnecting ){
				CloseSocket( FSocket );
				FSocket = null;
			}
			FReceiveThread = null;
			// ConnectionLost is raised only when neither Dispose nor Disconnect ended the loop, so
			// it reports a drop from the remote side or a read error.
			if ( !FBreakReceive && FState != ConnectState.Disconnecting )
				CallOnConnectionLost();
			FState = ConnectState.Disconnected;
		} 
		#endregion

		/// <summary>
		/// энкодер для текстового представления
		/// </summary>
		public IEncorder Encoder {
			get {
				return FEncoder;
			}
			set {
				FEncoder = value;
			}
		}

		/// <summary>
		/// Включает конвертацию данных в текст на лету. 
		/// </summary>
		public bool TextMode {
			get {
				lock ( FDataSync ){
					return FTextMode;
				}
			}
			set {
				lock ( FDataSync ){
					FTextMode = value;
				}
			}
		}
		/// <summary>
		/// количество считанных данных
		/// </summary>
		public int DataLength {
			get {
				lock ( FDataSync ){
					// Each mode fills only its own buffer, and switching TextMode does not move
					// data between them.
					return FTextMode ? FData.Length : FBinaryData.Length;
				}
			}
		}

		/// <summary>
		/// добавляет прочитанные данные в буфер.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="length"></param>
		private void AppendData( byte[] data, int length ){
			lock ( FDataSync ){
				if ( FTextMode ){
					FData.Append( FEncoder.ToString( data, length ) );
				} else {
					FBinaryData.Append( data, length );
				}
			}
			OnAppendData();
		}
		/// <summary>
		/// Событие вызывается когда в буфер считывания были добавлены байты
		/// </summary>
		protected virtual void OnAppendData(){}
		/// <summary>
		/// отрезает необходимое кол-во байтов. Если требуется отрезать больше, то отрезается
		/// все что есть.
		/// </summary>
		/// <param name="count"></param>
		public void CutData( int count ){
			lock ( FDataSync ){
				if ( FTextMode ){
					FData.Remove( 0, Math.Min( count, FData.Length ) );
				} else {
					FBinaryData.Remove( 0, count );
				}
			}
		}
		/// <summary>
		/// Взять все считанные данные
		/// </summary>
		/// <returns></returns>
		public StringBuilder GetData(){
			lock ( FDataSync ){
				// A copy is returned, so the caller can use it outside the lock.
				StringBuilder vResult = new StringBuilder( FData.Length );
				vResult.Append( FData );
				return vResult;
			}
		}
		/// <summary>
		/// возвращает массив байт со считанными данными
		/// </summary>
		/// <returns></returns>
		public byte[] GetBinaryData(){
			lock ( FDataSync ){
				return FBinaryData.GetBytes();
			}
		}
		/// <summary>
		/// возвращает прочитанные данные
		/// </summary>
		/// <param name="count"></param>
		/// <returns></returns>
		public byte[] GetBinaryData( int count ){
			lock ( FDataSync ){
				return FBinaryData.GetBytes( count );
			}
		}
		/// <summary>
		/// Берет указанное количество считанных данных без удаления
		/// </summary>
		/// <returns></returns>
		public StringBuilder GetData( int count ) {
			lock ( FDataSync ){
				StringBuilder vResult = new StringBuilder( FBinaryData.Length );
				// Count is clamped to the text length, and nothing is removed.
				count = count < FData.Length ? count : FData.Length;
				for ( int i = 0; i < count; ++i ){
					vResult.Append( FData[ i ] );
				}
				return vResult;
			}
		}

		/// <summary>
		/// событие, вызываемое при потере соединения. Вызывается только в том случае
		/// если соединение было потеряно вследствии внешней причине, т.е. произошла 
		/// обратная разорвка соединения
		/// </summary>
		public event ConnectionLostDelegate ConnectionLost;
		protected virtual void CallOnConnectionLost(){
			if ( ConnectionLost != null ){
				ConnectionLost();
			}
		}
		/// <summary>
		/// Текущее состояние соединения
		/// </summary>
		public ConnectState State {
			get {
				return FState;
			}
		}

		protected virtual void SetState( ConnectState state ){
			FState = state;
		}

		public string Address {
			get{
				return FAddress;
			}
		}
		
		public int Port {
			get{
				return FPort;
			}
		}
		/// <summary>
		/// закрытие сокета
		/// </summary>
		/// <param name="socket"></param>
		private void CloseSocket( ISocket socket ){
			try {
				socket.Shutdown( SocketShutdown.Both );
			} catch ( Exception ) {
			}
			// Each step has its own try block, so Close runs even when Shutdown throws.
			try {
				socket.Close();
			} catch ( Exception ) {
			}
		}
		public virtual bool Connect(){
			return Connect( FAddress, FPort, null );
		}
		/// <summary>
		/// связывание с конкретным сокетом
		/// </summary>
		/// <returns></returns>
		protected virtual ISocket GetSocket(){
			return new TcpSocket();
		}
		public virtual bool Connect( string address, int port, byte[] data ){
			SetState( ConnectState.Connecting );
			try {
				// The first resolved address is used. A resolve or connect failure returns false,
				// and FAddress and FPort keep their old values.
				IPAddress ipAddress = Dns.Resolve( address ).AddressList[0];
				IPEndPoint ipEndPoint = new IPEndPoint( ipAddress, port );
				ISocket socket = GetSocket();
				socket.Connect( ipEndPoint );
				FSocket = socket;
				FAddress = address;
				FPort = port;
			} catch ( Exception ) {
				FSocket = null;
				return false;
			}
			try {
				if ( data != null ){
					FSocket.Send( data );
				}
			} catch ( Exception ) {
				// If the initial data cannot be sent, the socket is closed before any receive
				// thread is started.
				CloseSocket( FSocket );
				FSocket = null;
				return false;
			}
			ReceiveStreamBegin();
			SetState( ConnectState.Connected );
			return true;
		}
		public virtual bool Connect( IPEndPoint ipEndPoint, byte[] data ){
			SetState( ConnectState.Connecting );
			try {
				ISocket socket = GetSocket();
				socket.Connect( ipEndPoint );
				FSocket = socket;
				byte[] ipAddress = ipEndPoint.Address.GetAddressBytes();
				// Only 4-byte addresses update FAddress. Otherwise the previous value stays.
				if ( ipAddress.Length == 4 ){
					FAddress = ipAddress[ 0 ] + Checksums.StringTable.ReadAddressSeparator() + ipAddress[ 1 ] + Checksums.StringTable.ReadAddressSeparator() + ipAddress[ 2 ] + Checksums.StringTable.ReadAddressSeparator() + ipAddress[ 3 ];
				}
				FPort = ipEndPoint.Port;
			} catch ( Exception ) {
				FSocket = null;
				return false;
			}
			try {
				if ( data != null ){
					FSocket.Send( data );
				}
			} catch ( Exception ) {
				CloseSocket( FSocket );
				FSocket = null;
				return false;
			}
			ReceiveStreamBegin();
			SetState( ConnectState.Connected );
			return true;
		}
		/// <summary>
		/// является ли соединение подключенным или нет
		/// </summary>
		public bool Connected {
			get {
				// This reflects only whether a socket object is held, not the State value.
				return FSocket != null;
			}
		}
		public virtual void Disconnect(){
			// Setting Disconnecting before ReceiveStreamEnd stops the receive loop from closing
			// the socket again and from raising ConnectionLost.
			if ( FState != ConnectState.Disconnected ){
				SetState( ConnectState.Disconnecting );
				ReceiveStreamEnd();
			}
		}
		/// <summary>
		/// поток считывания
		/// </summary>
		private Thread FReceiveThread;
		/// <summary>
		/// количество пустых считываний подряд
		/// </summary>
		private int FEmptyRead;
		/// <summary>
		/// сокет соединения
		/// </summary>
		protected ISocket FSocket;
		/// <summary>
		/// признак принудительного прекращения приема
		/// </summary>
		private bool FBreakReceive;
		/// <summary>
		/// объект синхронизации внутреннего буфера обмена
		/// </summary>
		private readonly object FSync = new object();
		/// <summary>
		/// текущий размер буфера чтения
		/// </summary>
		private int FReadBufferSize = ReceiveStream.DEFAULT_READ_BUFFER_SIZE;
		/// <summary>
		/// буфер для записи
		/// </summary>
		private byte[] FReadBuffer = new byte[ReceiveStream.DEFAULT_READ_BUFFER_SIZE];
		/// <summary>
		/// имя потока считывания
		/// </summary>
		private string FReceiveThreadName = Checksums.StringTable.ReadText022();
		/// <summary>
		/// количество попыток считывания после которых сокет считается закрытым
		/// </summary>
		private int FMaxEmptyReads = DEFAULT_MAXREADS_COUNT;
		/// <summary>
		/// кодировщик входных данных
		/// </summary>
		private IEncorder FEncoder = new Encoder( Encoding.UTF8 );
		/// <summary>
		/// объект синхронизации для всего прочитанного
		/// </summary>
		private readonly object FDataSync = new object();
		/// <summary>
		/// результирующий буфер преобразованных данных
		/// </summary>
		private StringBuilder FData = new StringBuilder( ReceiveStream.INITIAL_DATA_BUFFER_SIZE );
		/// <summary>
		/// результирующий буфер не преобразованных данных
		/// </summary>
		DataBuffer FBinaryData = new DataBuffer( ReceiveStream.INITIAL_DATA_BUFFER_SIZE );
		/// <summary>
		/// режим конвертации данных в текстовый вид
		/// </summary>
		private bool FTextMode = false;
		/// <summary>
		/// Состояние соединения
		/// </summary>
		private ConnectState FState = ConnectState.Disconnected;
		private string FAddress = Checksums.StringTable.ReadText024();
		private int FPort;

		/// <summary>
		/// конструктор с указанием имени для считывающего потока
		/// </summary>
		/// <param name="readName"></param>
		public ReceiveStream( string readName ) {
			FReceiveThreadName = readName;
		}
		public virtual void Dispose(){
			// The flag is set before Disconnect, so an exit after an empty read does not raise
			// ConnectionLost.
			FBreakReceive = true;
			Disconnect();
		}
	}
}
