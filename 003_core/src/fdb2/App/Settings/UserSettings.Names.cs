namespace App.Settings {
	/// <summary>
	/// The report sound settings by name: sound on/off, the sound files of the program events
	/// and the sound file of each report kind (ReportSoundType).
	/// </summary>
	internal partial class UserSettings {
		public bool settings_soundOn { get { return cg; } set { cg = value; } }
		public string settings_newOrderSoundFile { get { return ch; } set { ch = value; } }
		public string settings_startSoundFile { get { return ci; } set { ci = value; } }
		public string settings_newMsgSoundFile { get { return cj; } set { cj = value; } }
		public string settings_disconnectSoundFile { get { return ck; } set { ck = value; } }
		public string settings_connectSoundFile { get { return cl; } set { cl = value; } }
		public string settings_POS_OPEN_MARKET_BUY { get { return cm; } set { cm = value; } }
		public string settings_POS_OPEN_STOP_BUY { get { return cn; } set { cn = value; } }
		public string settings_POS_OPEN_LIMIT_BUY { get { return co; } set { co = value; } }
		public string settings_POS_MUTUAL_OPEN_BUY { get { return cp; } set { cp = value; } }
		public string settings_POS_MUTUAL_CLOSE_BUY { get { return cq; } set { cq = value; } }
		public string settings_POS_CLOSE_LIMIT_BUY { get { return cr; } set { cr = value; } }
		public string settings_POS_CLOSE_MARKET_BUY { get { return cs; } set { cs = value; } }
		public string settings_POS_CLOSE_STOP_BUY { get { return ct; } set { ct = value; } }
		public string settings_CREATE_CLOSE_ORDER_STOP_BUY { get { return cu; } set { cu = value; } }
		public string settings_CREATE_CLOSE_ORDER_LIMIT_BUY { get { return cv; } set { cv = value; } }
		public string settings_CREATE_OPEN_ORDER_STOP_BUY { get { return cw; } set { cw = value; } }
		public string settings_CREATE_OPEN_ORDER_LIMIT_BUY { get { return cx; } set { cx = value; } }
		public string settings_MODIFY_OPEN_ORDER_STOP_BUY { get { return cy; } set { cy = value; } }
		public string settings_MODIFY_OPEN_ORDER_LIMIT_BUY { get { return cz; } set { cz = value; } }
		public string settings_MODIFY_CLOSE_ORDER_LIMIT_BUY { get { return da; } set { da = value; } }
		public string settings_MODIFY_CLOSE_ORDER_STOP_BUY { get { return db; } set { db = value; } }
		public string settings_REMOVE_CLOSE_ORDER_STOP_BUY { get { return dc; } set { dc = value; } }
		public string settings_REMOVE_CLOSE_ORDER_LIMIT_BUY { get { return dd; } set { dd = value; } }
		public string settings_REMOVE_OPEN_ORDER_STOP_BUY { get { return de; } set { de = value; } }
		public string settings_REMOVE_OPEN_ORDER_LIMIT_BUY { get { return df; } set { df = value; } }
		public string settings_MARGIN { get { return dg; } set { dg = value; } }
		public string settings_MARGIN_WARNING { get { return dh; } set { dh = value; } }
		public string settings_MARGIN_NOT_ENOUGHT { get { return di; } set { di = value; } }
		public string settings_POS_OPEN_LIMIT_SELL { get { return dj; } set { dj = value; } }
		public string settings_POS_OPEN_MARKET_SELL { get { return dk; } set { dk = value; } }
		public string settings_POS_OPEN_STOP_SELL { get { return dl; } set { dl = value; } }
		public string settings_POS_MUTUAL_OPEN_SELL { get { return dm; } set { dm = value; } }
		public string settings_POS_MUTUAL_CLOSE_SELL { get { return dn; } set { dn = value; } }
		public string settings_POS_CLOSE_LIMIT_SELL { get { return dp; } set { dp = value; } }
		public string settings_POS_CLOSE_MARKET_SELL { get { return dq; } set { dq = value; } }
		public string settings_POS_CLOSE_STOP_SELL { get { return dr; } set { dr = value; } }
		public string settings_CREATE_CLOSE_ORDER_STOP_SELL { get { return ds; } set { ds = value; } }
		public string settings_CREATE_CLOSE_ORDER_LIMIT_SELL { get { return du; } set { du = value; } }
		public string settings_CREATE_OPEN_ORDER_STOP_SELL { get { return dv; } set { dv = value; } }
		public string settings_CREATE_OPEN_ORDER_LIMIT_SELL { get { return dw; } set { dw = value; } }
		public string settings_MODIFY_OPEN_ORDER_STOP_SELL { get { return dx; } set { dx = value; } }
		public string settings_MODIFY_OPEN_ORDER_LIMIT_SELL { get { return dy; } set { dy = value; } }
		public string settings_MODIFY_CLOSE_ORDER_LIMIT_SELL { get { return dz; } set { dz = value; } }
		public string settings_MODIFY_CLOSE_ORDER_STOP_SELL { get { return ea; } set { ea = value; } }
		public string settings_REMOVE_CLOSE_ORDER_STOP_SELL { get { return eb; } set { eb = value; } }
		public string settings_REMOVE_CLOSE_ORDER_LIMIT_SELL { get { return ec; } set { ec = value; } }
		public string settings_REMOVE_OPEN_ORDER_STOP_SELL { get { return ed; } set { ed = value; } }
		public string settings_REMOVE_OPEN_ORDER_LIMIT_SELL { get { return ee; } set { ee = value; } }
	}
}
