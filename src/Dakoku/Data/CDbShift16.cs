/*
 * Migrates data from an old database, opened with the ".RIkou16" suffix, into the new one, adding
 * a profile step on top of CDbShift14. dbShift runs the default, group, user, dakoku, license and
 * profile steps in that order and stops at the first that fails, disconnecting the old connection
 * on every exit. The profile step reads all old profile rows and groups consecutive rows with the
 * same kind, type and id into a name-to-value table. Each group is then routed by kind: sound and
 * break settings are partly moved into other tables, and what remains goes to addProfile with a
 * yuko_fg flag. Automatic break settings become a kinmu base row plus merged break intervals
 * inserted into the detail table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using jp.dip.pellara.Data;
using jp.dip.pellara.Dakoku.Com;
using System.Windows.Forms;

namespace jp.dip.pellara.Dakoku.Data
{
    /// <summary>
    /// Overrides dbShift and relies on the step methods and the m_oldIData/m_newIData connections
    /// that come from its base classes.
    /// </summary>
    class CDbShift16 : CDbShift14
    {
        /// <summary>
        /// A failing step returns false after disconnecting and the later steps are not run, so a
        /// failure in the user step leaves license and profile data unmigrated; the profile step
        /// runs last, after the group and user steps.
        /// </summary>
        protected override bool dbShift(string dbName)
        {
            openOldDb(dbName, ".RIkou16");

            if (!dbShiftForDefault())
            {
                m_oldIData.disconnect();
                return false;
            }

            if (!dbShiftForGroup())
            {
                m_oldIData.disconnect();
                return false;
            }

            if (!dbShiftForUser())
            {
                m_oldIData.disconnect();
                return false;
            }

            if (!dbShiftForDakoku())
            {
                m_oldIData.disconnect();
                return false;
            }

            if (!dbShiftForLicense())
            {
                m_oldIData.disconnect();
                return false;
            }

            if (!dbShiftForProfile())
            {
                m_oldIData.disconnect();
                return false;
            }

            m_oldIData.disconnect();
            return true;
        }

        /// <summary>
        /// Groups rows into runs: while kind, type and id stay equal to the previous row,
        /// param1/param2 pairs accumulate in htWork, and when any of the three changes the finished
        /// group goes to shiftForProfile and htWork is emptied. This needs GET_PROFILE rows with
        /// equal keys to be adjacent, otherwise one target is migrated in several pieces. Example:
        /// rows (sound,group,"5",a), (sound,group,"5",b), (shime,group,"5",c) give one call with
        /// {a,b} inside the loop and one with {c} after it.
        /// </summary>
        protected virtual bool dbShiftForProfile()
        {
            Hashtable htSqlParm = new Hashtable();
            DataSet ds = new DataSet();
            if (m_oldIData.select("GET_PROFILE", htSqlParm, ref ds) > 0)
            {
                int cnt = ds.Tables[0].Rows.Count;

                // setRange, setInfo and resetBar are called once with the row count before the
                // loop, and AddValue once per row.
                setRange(cnt, 0);
                setInfo("プロファイル情報");
                resetBar();

                // 255 marks that no group has been started yet, so the first row only opens a
                // group, and the final flush is skipped when no row was read.
                DakokuCom.PROFILE_KBN target_kbn = (DakokuCom.PROFILE_KBN)255;
                DakokuCom.PROFILE_TYPE target_type = DakokuCom.PROFILE_TYPE.PROFILE_TYPE_INIT;
                string target_id = null;

                Hashtable htWork = new Hashtable();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    DakokuCom.PROFILE_KBN target_kbn2 = (DakokuCom.PROFILE_KBN)(byte)dr["target_kbn"];
                    DakokuCom.PROFILE_TYPE target_type2 = (DakokuCom.PROFILE_TYPE)(byte)dr["target_type"];
                    string target_id2 = (string)dr["target_id"];

                    if (target_kbn != (DakokuCom.PROFILE_KBN)255)
                    {
                        if (target_kbn != target_kbn2 || target_type != target_type2 || target_id != target_id2)
                        {
                            // Flushes the previous group before the current row is added; a
                            // failure here aborts the whole profile step, and the remaining groups
                            // are not migrated.
                            if (!shiftForProfile(target_kbn, target_type, target_id, htWork))
                            {
                                return false;
                            }
                            htWork.Clear();
                        }
                    }
                    // A null param2 is stored as a null value under its param1; Hashtable.Add
                    // throws if the same param1 appears twice within one group.
                    string value2 = null;
                    if (dr["param2"] != System.DBNull.Value)
                    {
                        value2 = (string)dr["param2"];
                    }
                    htWork.Add((string)dr["param1"], value2);

                    {
                        target_kbn = target_kbn2;
                        target_type = target_type2;
                        target_id = target_id2;
                    }

                    AddValue();
                }

                // Flushes the last group, which the loop never writes because it only flushes when
                // a new key is seen.
                if (target_kbn != (DakokuCom.PROFILE_KBN)255)
                {
                    return shiftForProfile(target_kbn, target_type, target_id, htWork);
                }
            }
            // Returns true when the select finds nothing; a failed profile migration returns false above.
            return true;
        }

        /// <summary>
        /// Translates the old id string into a new int id: group ids are parsed as integers and
        /// mapped through changeGroupOld2New, personal ids go through changeFelica2User, and any
        /// other type keeps id 0. The group is then dispatched by kind: SHIME and SYUKEI go
        /// straight to the int overload, and a kind not listed returns true without writing
        /// anything.
        /// </summary>
        private bool shiftForProfile(DakokuCom.PROFILE_KBN target_kbn, DakokuCom.PROFILE_TYPE target_type, string target_ids, Hashtable hash)
        {
            int target_id = 0;
            switch (target_type)
            {
                case DakokuCom.PROFILE_TYPE.PROFILE_TYPE_GROUP:
                    target_id = changeGroupOld2New(int.Parse(target_ids));
                    break;
                case DakokuCom.PROFILE_TYPE.PROFILE_TYPE_PERSONAL:
                    target_id = changeFelica2User(target_ids, 1);
                    break;
            }
            
            bool blRet = true;
            switch (target_kbn)
            {
                case DakokuCom.PROFILE_KBN.PROFILE_KBN_SOUND:
                    blRet = shiftForProfileSound(target_kbn, target_type, target_id, hash);
                    break;
                case DakokuCom.PROFILE_KBN.PROFILE_KBN_SHIME:
                    blRet = shiftForProfile(target_kbn, target_type, target_id, hash);
                    break;
                case DakokuCom.PROFILE_KBN.PROFILE_KBN_SYUKEI:
                    blRet = shiftForProfile(target_kbn, target_type, target_id, hash);
                    break;
                case DakokuCom.PROFILE_KBN.PROFILE_KBN_KYUKEI:
                    blRet = shiftForProfileKyukei(target_type, target_id, hash);
                    break;
            }

            return blRet;
        }

        /// <summary>
        /// Takes msg_kyukei and wave_kyukei out of the group before the profile insert: the message
        /// updates a MEISYO row and the wave value goes through addDefault. Each key is removed
        /// only after its write succeeds, so it is not written again as a profile entry.
        /// </summary>
        private bool shiftForProfileSound(DakokuCom.PROFILE_KBN target_kbn, DakokuCom.PROFILE_TYPE target_type, int target_id, Hashtable hash)
        {
            if (hash.Contains("msg_kyukei"))
            {
                Hashtable htSqlParam = new Hashtable();
                htSqlParam.Add("1@MEISYO", (string)hash["msg_kyukei"]);
                htSqlParam.Add("2@MEISYO_KBN", 3);
                htSqlParam.Add("3@MEISYO_ID", 3);
                // An update that touches no row counts as failure.
                if (m_newIData.update("UPDATE_MEISYO", htSqlParam) <= 0)
                {
                    return false;
                }
                hash.Remove("msg_kyukei");
            }
            if (hash.Contains("wave_kyukei"))
            {
                if (!addDefault("wave_kyukei", (string)hash["wave_kyukei"]))
                {
                    return false;
                }
                hash.Remove("wave_kyukei");
            }
            return shiftForProfile(target_kbn, target_type, target_id, hash);
        }

        /// <summary>
        /// Writes nothing and returns true when the group is empty, for example a sound group that
        /// held only msg_kyukei and wave_kyukei; otherwise it adds yuko_fg = "True" to the group
        /// before calling addProfile.
        /// </summary>
        private bool shiftForProfile(DakokuCom.PROFILE_KBN target_kbn, DakokuCom.PROFILE_TYPE target_type, int target_id, Hashtable hash)
        {
            bool ret = true;
            if (hash.Count > 0)
            {
                hash.Add("yuko_fg", bool.TrueString);
                ret = addProfile(target_kbn, target_type, target_id, hash);
            }
            return ret;
        }

        /// <summary>
        /// Acts only when kyukei_auto exists, and its text must parse with bool.Parse. A base row
        /// is inserted either way with MUKO_FG as the inverse of the flag: "False" gives an invalid
        /// base row and no break times, while "True" also adds the break intervals.
        /// </summary>
        private bool shiftForProfileKyukei(DakokuCom.PROFILE_TYPE target_type, int target_id, Hashtable hash)
        {
            if (hash.Contains("kyukei_auto"))
            {
                bool kyukei_auto = bool.Parse((string)hash["kyukei_auto"]);

                Hashtable htSqlParam = new Hashtable();
                htSqlParam.Add("1@TARGET_TYPE", (int)(byte)target_type);
                htSqlParam.Add("2@TARGET_ID", target_id);
                htSqlParam.Add("3@DEL_FG", false);
                htSqlParam.Add("4@MUKO_FG", !kyukei_auto);
                if (m_newIData.insert("ADD_KINMU_BASE", htSqlParam) <= 0)
                {
                    return false;
                }

                if (kyukei_auto)
                {
                    return AddKyukeiTime(target_type, target_id, hash);
                }
            }
            return true;
        }

        /// <summary>
        /// Collects every entry whose key starts with kyukei_time and splits each value on '-' into
        /// start, end and rounding parts. It then turns the times into HHMM integers, merges
        /// intervals that overlap, keeps only an all-day interval if one exists, and inserts each
        /// remaining interval twice.
        /// </summary>
        private bool AddKyukeiTime(DakokuCom.PROFILE_TYPE target_type, int target_id, Hashtable hash)
        {
            Hashtable htSqlParam = new Hashtable();
            
            ArrayList arrKyukeiInfo = new ArrayList();
            foreach (string key in hash.Keys)
            {
                if (key.Substring(0, 11) == "kyukei_time")
                {
                    // 休憩時間帯情報構造体
                    KyukeiInfo kyukeiInfo = new KyukeiInfo();
                    kyukeiInfo.init();

                    string[] array = new string[3];
                    array = hash[key].ToString().Split('-');
                    // Remove(4, 5) cuts the five characters after the first four; the rest must
                    // parse as an integer, which the arithmetic below treats as HHMM.
                    kyukeiInfo.startTime = array[0].Remove(4, 5);
                    kyukeiInfo.EndTime = array[1].Remove(4, 5);
                    kyukeiInfo.RoundKB = array[2];
                    kyukeiInfo.iStartTime = int.Parse(kyukeiInfo.startTime);
                    kyukeiInfo.iEndTime = int.Parse(kyukeiInfo.EndTime);

                    // 時刻表示の場合
                    if (kyukeiInfo.iStartTime >= 2400)
                    {
                        // Values of 2400 or more are reduced modulo 2400, for example 2530 -> 130.
                        // If the start ends up after the end, the end is moved forward by 2400.
                        kyukeiInfo.iStartTime -= 2400 * (kyukeiInfo.iStartTime / 2400);
                        kyukeiInfo.iEndTime -= 2400 * (kyukeiInfo.iEndTime / 2400);
                        // 開始時刻が終了時刻を超える場合翌日になる。
                        if (kyukeiInfo.iStartTime > kyukeiInfo.iEndTime)
                        {
                            kyukeiInfo.iEndTime += 2400;
                        }
                    }

                    // 休憩時間帯が２４時間以上あったら、終日。
                    if (kyukeiInfo.iEndTime - kyukeiInfo.iStartTime >= 2400)
                    {
                        // An interval of 24 hours or more is cut to end one minute before the same
                        // clock time on the next day. Start 0900 gives 0900 + 2359 = 3259, and
                        // start 0930 gives 0930 + 2399 = 3329. Two branches are needed because, in
                        // HHMM digits, one minute before a whole hour is 41 less than one minute
                        // before any other minute.
                        if (kyukeiInfo.iStartTime % 100 == 0)
                        {
                            kyukeiInfo.iEndTime = kyukeiInfo.iStartTime + 2359;
                        }
                        else
                        {
                            kyukeiInfo.iEndTime = kyukeiInfo.iStartTime + 2400 - 1;
                        }
                    }

                    // iRoundKb holds the parsed rounding part, while RoundKB keeps the text that
                    // is later written to the database.
                    kyukeiInfo.iRoundKb = int.Parse(array[2]);

                    // プロファイルにセットされている休憩時間情報リストに保存
                    arrKyukeiInfo.Add(kyukeiInfo);
                }
            }

            // Merges each interval i with every later interval j that overlaps or touches it, so
            // shared endpoints count. The widened interval is written back to slot i, j is
            // removed, and j is decremented so the element that shifts into slot j is still
            // checked. Example: 1200-1300 and 1250-1400 become 1200-1400.
            bool blIntegration = false;
            // プロファイル上の休憩時間情報をマージ(重なり時間帯の一括化）を行う。
            for (int i = 0; i < arrKyukeiInfo.Count; i++)
            {
                KyukeiInfo targetKyukeiInfo = (KyukeiInfo)arrKyukeiInfo[i];
                for (int j = i + 1; j < arrKyukeiInfo.Count; j++)
                {
                    blIntegration = false;
                    KyukeiInfo kyukeiInfo = (KyukeiInfo)arrKyukeiInfo[j];
                    if (i != j)
                    {
                        if (targetKyukeiInfo.iStartTime >= kyukeiInfo.iStartTime)
                        {
                            if (targetKyukeiInfo.iStartTime <= kyukeiInfo.iEndTime)
                            {
                                // When j starts no later than i, i takes j's start and j's
                                // rounding part and keeps the later of the two ends.
                                targetKyukeiInfo.iStartTime = kyukeiInfo.iStartTime;
                                targetKyukeiInfo.RoundKB = kyukeiInfo.RoundKB;
                                if (targetKyukeiInfo.iEndTime <= kyukeiInfo.iEndTime)
                                {
                                    targetKyukeiInfo.iEndTime = kyukeiInfo.iEndTime;
                                }
                                blIntegration = true;
                            }
                        }
                        else if (targetKyukeiInfo.iStartTime < kyukeiInfo.iStartTime)
                        {
                            if (targetKyukeiInfo.iEndTime >= kyukeiInfo.iStartTime)
                            {
                                if (targetKyukeiInfo.iEndTime <= kyukeiInfo.iEndTime)
                                {
                                    targetKyukeiInfo.iEndTime = kyukeiInfo.iEndTime;
                                }
                                blIntegration = true;
                            }
                        }

                        // A merged span of 24 hours or more is cut the same way as above and
                        // marked all-day.
                        if (targetKyukeiInfo.iEndTime - targetKyukeiInfo.iStartTime >= 2400)
                        {
                            if (targetKyukeiInfo.iStartTime % 100 == 0)
                            {
                                targetKyukeiInfo.iEndTime = targetKyukeiInfo.iStartTime + 2359;
                            }
                            else
                            {
                                targetKyukeiInfo.iEndTime = targetKyukeiInfo.iStartTime + 2400 - 1;
                            }
                            targetKyukeiInfo.blAllday = true;
                        }

                        if (blIntegration)
                        {
                            arrKyukeiInfo[i] = targetKyukeiInfo;
                            arrKyukeiInfo.RemoveAt(j);
                            j--;
                        }
                    }
                }
            }

            // If any interval is all-day, the list is reduced to that single interval; the break
            // right after Clear and Add ends the enumeration over the changed list.
            foreach (KyukeiInfo kyukeiInfo in arrKyukeiInfo)
            {
                if (kyukeiInfo.blAllday)
                {
                    arrKyukeiInfo.Clear();
                    arrKyukeiInfo.Add(kyukeiInfo);
                    break;
                }
            }

            foreach (KyukeiInfo kyukInfo in arrKyukeiInfo)
            {
                // Each interval is inserted once for date type 0 and once for date type 1, with
                // kinmu kind 0 and times padded to four digits, so 930 becomes "0930".
                for (int k = 0; k < 2; ++k)
                {
                    htSqlParam.Clear();
                    htSqlParam.Add("1@TARGET_TYPE", (int)(byte)target_type);
                    htSqlParam.Add("2@TARGET_ID", target_id);
                    htSqlParam.Add("3@DATE_TYPE", k);
                    htSqlParam.Add("4@KAISHI_TIME", string.Format("{0:0000}", kyukInfo.iStartTime));
                    htSqlParam.Add("5@SYURYO_TIME", string.Format("{0:0000}", kyukInfo.iEndTime));
                    htSqlParam.Add("6@ROUND_KBN", kyukInfo.RoundKB.ToString());
                    htSqlParam.Add("7@KINMU_KBN", 0);
                    // The first failed insert rolls back the new database and returns false.
                    if (m_newIData.insert("IKOU_ADD_KINMU_DETAIL", htSqlParam) <= 0)
                    {
                        m_newIData.rollback();
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
