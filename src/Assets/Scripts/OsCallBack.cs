// 系统层回调 (OSInterface.OnOsCallback)
public delegate void OsCallBack(OSMsgType eType, string strParm1, string strParm2);
