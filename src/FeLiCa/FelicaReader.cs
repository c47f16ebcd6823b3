/*
 * Delegate signatures for reader callbacks; EventDelegate passes a string idm.
 */
using System;

namespace jp.dip.pellara.FeLiCa {
	// イベントを率パシングする為のデリゲート
	public delegate void ErrDelegate();
	public delegate void EventDelegate(String idm);
	public delegate void SysDelegate();
}
