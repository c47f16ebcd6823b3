/*
 * Holds one shared CSingleton that callers store with setInstance and read back with GetInstance,
 * which yields null until something has been stored; the protected constructor leaves creation to
 * derived classes.
 */
namespace jp.dip.pellara.Design
{
	/// <summary>
	/// シングルトン用
	/// </summary>
	public class CSingleton
	{
        #region static フィールド
        private static CSingleton Single_instance = null;
        #endregion

        #region コンストラクタ
        protected CSingleton()
        {
        }
        #endregion

        #region static メソッド
        public static CSingleton GetInstance()
        {
            if (CSingleton.Single_instance == null)
            {
                return null;
            }
            else
            {
                // singleton.
                return CSingleton.Single_instance;
            }
        }

        /// <summary>
        /// Replaces any previously stored instance; passing null makes GetInstance return null
        /// again.
        /// </summary>
        public static void setInstance(ref CSingleton obj)
        {
            CSingleton.Single_instance = obj;
        }
        #endregion
    }
}
