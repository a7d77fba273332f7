using System;
using System.Runtime.InteropServices;

namespace MelteMex
{
    /// <summary>
    /// پارامترهای تنظیمات اتواستارت دستگاه
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class PltDevSetup
    {
        #region Public Properties

        /// <summary>
        /// آدرس صفحه که به آخرین گزارش بعدی در مورد آن اشاره شده
        /// </summary>
        public int LastLog_PageAdr
        {
            // Together with LastLog_BufferAdr, this locates the next log: first the page, then the
            // position inside that page. Both start at 0.
            get { return _LastLog_PageAdr; }
            set { _LastLog_PageAdr = value; }
        }
        /// <summary>
        /// آدرس محل قرار گیری آخرین گزارش بعدی در صفحه مربوطه
        /// </summary>
        public int LastLog_BufferAdr
        {
            get { return _LastLog_BufferAdr; }
            set { _LastLog_BufferAdr = value; }
        }
        /// <summary>
        /// تاریخ و زمان تنظیم شده
        /// </summary>
        public DateTime Datetime
        {
            // DateTime.MinValue means no time has been set.
            get { return _Datetime; }
            set { _Datetime = value; }
        }
                
        #endregion

        #region Private Properties

        /// <summary>
        /// آدرس صفحه که به آخرین گزارش بعدی در مورد آن اشاره شده
        /// </summary>
        private int _LastLog_PageAdr;
        /// <summary>
        /// آدرس محل قرار گیری آخرین گزارش بعدی در صفحه مربوطه
        /// </summary>
        private int _LastLog_BufferAdr;
        /// <summary>
        /// تاریخ و زمان تنظیم شده
        /// </summary>
        private DateTime _Datetime = DateTime.MinValue;
               
        #endregion
    }
}
