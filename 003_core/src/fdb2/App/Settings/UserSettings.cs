using System;
using controls.settings;
using utils.settings;
using System.Windows.Forms;

namespace App.Settings { 
	[Settings("setrps001",typeof(UserSettings))]
  	[TabPage("setrps002","setrps003")]
	[ClassConverter("setrps001",typeof(UserSettings))]
	internal partial class UserSettings:ICloneable{
		public UserSettings() {}
    	public object Clone() {
    		UserSettings lParams = new UserSettings();
            lParams.cm=cm;
			lParams.co=co;
			lParams.cn=cn;
			lParams.cp=cp;
			lParams.cr=cr;
			lParams.cq=cq;
			lParams.cs=cs;
			lParams.ct=ct;
            lParams.cu=cu;
			lParams.cv=cv;
			lParams.cw=cw;
			lParams.cx=cx;
			lParams.cy=cy;
			lParams.cz=cz;
			lParams.da=da;
			lParams.db=db;
            lParams.dc=dc;
			lParams.dd=dd;
			lParams.de=de;
			lParams.df=df;
			lParams.dg=dg;
			lParams.di=di;
			lParams.dh=dh;
			lParams.dj=dj;
			lParams.dl=dl;
			lParams.dk=dk;
			lParams.dm=dm;
			lParams.dn=dn;
			lParams.dp=dp;
 			lParams.dq=dq;
			lParams.dr=dr;
			lParams.ds=ds;
			lParams.du=du;
			lParams.dv=dv;
			lParams.dw=dw;
			lParams.dx=dx;
			lParams.dy=dy;
 			lParams.dz=dz;
			lParams.ea=ea;
			lParams.eb=eb;
			lParams.ec=ec;
			lParams.ed=ed;
			lParams.ee=ee;
			lParams.cg=cg;
			lParams.ch=ch;
			lParams.cl=cl;
			lParams.ci=ci;
			lParams.cj=cj;
			lParams.ck=ck;			
    		return lParams;
    	}
    	private bool cg=true;
      	private string ch="";
		private string ci="";
		private string cj="";
		private string ck="";
        private string cl="";
		private string cm="";
		private string cn="";
		private string co="";
		private string cp="";
		private string cq="";
		private string cr="";
		private string cs="";
		private string ct="";
        private string cu="";
		private string cv="";
		private string cw="";
		private string cx="";
		private string cy="";
		private string cz="";
		private string da="";
		private string db="";
        private string dc="";
		private string dd="";
		private string de="";
		private string df="";
		private string dg="";
		private string dh="";
		private string di="";
		private string dj="";
		private string dk="";
        private string dl="";
		private string dm="";
		private string dn="";
		private string dp="";
		private string dq="";
		private string dr="";
		private string ds="";
		private string du="";
		private string dv="";
        private string dw="";
		private string dx="";
		private string dy="";
		private string dz="";
		private string ea="";
		private string eb="";
		private string ec="";
		private string ed="";
		private string ee="";
	}
}
