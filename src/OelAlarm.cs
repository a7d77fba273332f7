using System;
using System.Runtime.InteropServices;

namespace MelteMex
{
    /// <summary>
    /// پارامتر های هشدار دستگاه سطح نفت
    /// </summary>
    [ComVisible(true)]
    public class OelAlarm : EventArgs
    {
        #region Public Properties

        /// <summary>
        /// آدرس
        /// </summary>
        public string Ip
        {
            get { return _Ip; }
            set { _Ip = value; }
        }
        /// <summary>
        /// پورت
        /// </summary>
        public int Port
        {
            // Starts at 0 until set.
            get { return _Port; }
            set { _Port = value; }
        }
        /// <summary>
        /// صحت هشدار
        /// </summary>
        public bool AlarmTriggered
        {
            // False until set, so an alarm built without setting it reports no alarm.
            get { return _AlarmTriggered; }
            set { _AlarmTriggered = value; }
        }
        /// <summary>
        /// نوع هشدار
        /// </summary>    
        public AlarmType AlarmType
        {
            // Until set, holds the default (zero) value of AlarmType.
            get { return _AlarmType; }
            set { _AlarmType = value; }
        }
        /// <summary>
        /// سطح نفت
        /// </summary>
        public decimal Level_Value
        {
            get { return _Level_Value; }
            set { _Level_Value = value; }
        }
        /// <summary>
        /// منطقه کرت
        /// </summary>
        public int Region
        {
            // Region, Basin and No each start at 0.
            get { return _Region; }
            set { _Region = value; }
        }
        /// <summary>
        /// منطقه حوضه آبخیز
        /// </summary>
        public int Basin
        {
            get { return _Basin; }
            set { _Basin = value; }
        }
        /// <summary>
        /// منطقه شماره ایستگاه
        /// </summary>
        public int No
        {
            get { return _No; }
            set { _No = value; }
        }
        /// <summary>
        /// نوع هشدار متنی
        /// </summary>
        public string AlarmSTR
        {
            get { return _AlarmSTR; }
            set { _AlarmSTR = value; }
        }
        /// <summary>
        /// تاریخ و زمان هشدار
        /// </summary>
        public DateTime AlarmDateTime
        {
            // DateTime.MinValue means the alarm time was not set.
            get { return _AlarmDateTime; }
            set { _AlarmDateTime = value; }
        }
        #endregion

        #region Private Properties

        /// <summary>
        /// آدرس
        /// </summary>
        private string _Ip = "0.0.0.0";
        /// <summary>
        /// پورت
        /// </summary>
        private int _Port;
        /// <summary>
        /// صحت هشدار
        /// </summary>
        private bool _AlarmTriggered;
        /// <summary>
        /// نوع هشدار
        /// </summary>    
        private AlarmType _AlarmType;
        /// <summary>
        /// سطح نفت
        /// </summary>
        private decimal _Level_Value;
        /// <summary>
        /// منطقه کرت
        /// </summary>
        private int _Region;
        /// <summary>
        /// منطقه حوضه آبخیز
        /// </summary>
        private int _Basin;
        /// <summary>
        /// منطقه شماره ایستگاه
        /// </summary>
        private int _No;
        /// <summary>
        /// نوع هشدار متنی
        /// </summary>
        private string _AlarmSTR = "";
        /// <summary>
        /// تاریخ و زمان هشدار
        /// </summary>
        private DateTime _AlarmDateTime = DateTime.MinValue;
        #endregion
    }
}
