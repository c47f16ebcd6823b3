/*
 * Holds one organization group's number, name and sort order; clear() resets the number and name
 * but leaves the order as it is.
 */
using System;
using System.Windows.Forms;
using jp.dip.pellara.Dakoku.Com;

namespace jp.dip.pellara.Dakoku.Data
{
    /// <summary>
    /// 組織情報用構造体
    /// </summary>
    public struct SoshikiInfo
    {
        public int group_no;
        public string group_name;
        public int group_order;

        public void clear()
        {
            group_no = 0;
            group_name = String.Empty;
        }
    }
}
