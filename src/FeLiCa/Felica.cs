/*
 * Polls a card reader through the pasori_ and felica_ functions of FelicaLib.dll on a timer
 * thread, and raises events when a different card appears, when the card is removed, when the
 * reader cannot be opened, and when it opens again after such a failure. Felica_Start must run
 * first to create the reader handle; setting IsPolling to true then starts the timer, and
 * Felica_End stops it. Each polling pass holds a shared lock, disposes the timer that fired it,
 * and schedules a fresh one at the end if polling is still on; Felica_End waits on the same lock.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace jp.dip.pellara.FeLiCa
{
    public class Felica
    {
        public event EventDelegate FelicaCardChange;
        public event ErrDelegate FelicaPortErr;
        public event SysDelegate FelicaSystemReturn;

        #region DLLImport

        [DllImport("FelicaLib.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr pasori_init();

        [DllImport("FelicaLib.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void pasori_term(IntPtr p);

        [DllImport("FelicaLib.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int pasori_open(IntPtr p);

        [DllImport("FelicaLib.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void pasori_close(IntPtr p);

        [DllImport("FelicaLib.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr felica_polling(IntPtr p, UInt16 systemcode, byte rfu, byte time_slot);

        [DllImport("FelicaLib.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void felica_free(IntPtr f);

        [DllImport("FelicaLib.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void felica_getidm(IntPtr f, byte[] data);

        #endregion

        IntPtr pasorip = IntPtr.Zero;
        IntPtr felicap = IntPtr.Zero;

        private bool bDispose = false;
        private bool bPolling = true;
        private bool bSystem = true;

        private Timer timer = null;

        /// <summary>
        /// Hex IDm of the card seen on the last pass, or empty when none is present; comparing
        /// against it keeps repeated reads of the same card from raising FelicaCardChange again.
        /// </summary>
        private string mIdm = "";

        private static readonly object syncObject = new object();

        private static readonly Felica _Instance = new Felica();
        public static Felica Instance
        {
            get
            {
                return _Instance;
            }
        }

        public Felica()
        {
        }

        public void Felica_Start()
        {
            System.Diagnostics.ProcessStartInfo proc = new System.Diagnostics.ProcessStartInfo();

            proc.FileName = "net";
            proc.CreateNoWindow = true;
            proc.UseShellExecute = false;
            proc.Arguments = "start msdtc";
            // Launches "net start msdtc" with no window; disposing the Process only releases its
            // handle, so the command keeps running while the reader is initialised.
            using (System.Diagnostics.Process.Start(proc))
            {
                // 終了は待たずに、プロセスのハンドルだけを放す
            }

            pasorip = pasori_init();// create pasori handle.
        }

        public void Felica_End()
        {
            bDispose = true;
            bPolling = false;

            if (timer != null)
            {
                timer.Dispose();
            }

            // Entering and immediately leaving the lock blocks until a polling pass already inside
            // it finishes; bPolling was cleared first so that pass does not schedule another
            // timer.
            Monitor.Enter(syncObject);
            Monitor.Exit(syncObject);
        }

        public bool IsPolling
        {
            set
            {
                bPolling = value;
                // Clearing the last IDm makes the next read report the card even if it is the same
                // one as before.
                mIdm = "";

                if (timer == null && bPolling == true)
                {
                    TimerCallback callBack = new TimerCallback(polling);
                    // The first pass runs immediately; later passes are scheduled by polling
                    // itself.
                    timer = new Timer(callBack, null, 0, 100);
                }
            }
        }

        private void polling(object state)
        {
            if (bDispose)
            {
                try
                {
                    pasori_term(pasorip);
                }
                catch
                {
                }

                if (timer != null)
                {
                    timer.Dispose();
                }
                return;
            }

            Monitor.Enter(syncObject);

            // Disposing the timer that fired this pass, while holding the lock, keeps its periodic
            // callbacks from overlapping with the work below.
            if (timer != null)
            {
                timer.Dispose();
            }
            timer = null;

            try
            {
                if (bPolling == true)
                {
                    if (pasori_open(pasorip) != 0)
                    {
                        //pasoriが開けなかった
                        if (FelicaPortErr != null)
                        {
                            FelicaPortErr();
                        }
                        // Remembers the failure so the next successful open raises
                        // FelicaSystemReturn once.
                        bSystem = false;
                    }
                    else
                    {
                        if (bSystem == false)
                        {
                            if (FelicaSystemReturn != null)
                            {
                                FelicaSystemReturn();
                            }
                            bSystem = true;
                        }

                        felicap = felica_polling(pasorip, 0xFFFF, 0, 0);
                        if (felicap == IntPtr.Zero)
                        {
                            if (mIdm != "")
                            {
                                //カードを外した
                                mIdm = "";

                                if (FelicaCardChange != null)
                                {
                                    FelicaCardChange("");
                                }
                            }
                        }
                        else
                        {
                            Byte[] data = new Byte[8];
                            felica_getidm(felicap, data);

                            string idm = "";
                            // Each of the 8 bytes becomes two uppercase hex digits, giving a
                            // 16-character IDm; for example, bytes 01 2E at the start produce
                            // "012E".
                            for (int i = 0; i < 8; i++)
                            {
                                idm = idm + String.Format("{0:X2}", data[i]);
                            }
                            felica_free(felicap);
                            felicap = IntPtr.Zero;

                            if (mIdm != idm)
                            {
                                //違うカードを読んだ
                                mIdm = idm;

                                if (FelicaCardChange != null)
                                {
                                    FelicaCardChange(mIdm);
                                }
                            }
                        }
                        pasori_close(pasorip);
                    }
                }
            }
            catch
            {
            }

            if (bPolling == true)
            {
                TimerCallback callBack = new TimerCallback(polling);
                // A zero due time queues the next pass at once; it waits on the lock until this
                // pass releases it below.
                timer = new Timer(callBack, null, 0, 100);
            }
            Monitor.Exit(syncObject);
        }
    }
}
