/*
 * Two-value enum separating rules that apply every day from rules for holidays only.
 */
using jp.dip.pellara.Design;

namespace jp.dip.pellara.Dakoku.Data {
	public enum DATE_TYPE {
		EVERY_DAY,		// 毎日
		WEEK_HOLIDAY	// 休日
	};
}
