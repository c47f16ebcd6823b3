/*
 * Base for data classes. Both helper objects are created lazily on first use and then reused.
 * Disconnect and transaction calls go through the IDataBase that CDataBase.Create() returns.
 */
using System.Windows.Forms;

namespace jp.dip.pellara.Dakoku.Data
{
    public class CDakokuData
    {
        private jp.dip.pellara.Data.IDataBase __iDataBase = null;
        private jp.dip.pellara.Data.CDataBase __cDataBase = null;

        /// <summary>
        /// The first access creates a CDataBase and takes an IDataBase from it; later accesses
        /// return the cached one. This means dbclose, BeginTransaction, Commit and Rollback all
        /// share one object.
        /// </summary>
        protected jp.dip.pellara.Data.IDataBase _iDataBase
        {
            get
            {
                if (__iDataBase == null)
                {
                    __cDataBase = jp.dip.pellara.Data.CDataBase.CreateInstance();
                    __iDataBase = _cDataBase.Create();
                }
                return __iDataBase;
            }
        }

        private jp.dip.pellara.Data.CDataBase _cDataBase
        {
            get
            {
                if (__cDataBase == null)
                {
                    __cDataBase = jp.dip.pellara.Data.CDataBase.CreateInstance();
                }
                return __cDataBase;
            }
        }

        public void dbclose()
        {
            _iDataBase.disconnect();
        }

        public void BeginTransaction()
        {
            _iDataBase.BeginTransaction();
        }

        public void Commit()
        {
            _iDataBase.commit();
        }

        public void Rollback()
        {
            _iDataBase.rollback();
        }

        /// <summary>
        /// InitDataBase and GetStringFromResource use only the CDataBase, so calling them does not
        /// create the IDataBase.
        /// </summary>
        protected bool InitDataBase(bool delete)
        {
            return _cDataBase.InitDataBase(delete);
        }

        protected string GetStringFromResource(string key)
        {
            return _cDataBase.GetStringFromResource(key);
        }
    }
}
