using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace MelteMex
{
    /// <summary>
    /// پارامتر های هشدار ایمیلی مربوط به دستگاه
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class EmailParams
    {
        #region Public Properties

        /// <summary>
        /// وضعیت ارسال هشدار ایمیل
        /// </summary>
        public string Email_Stat
        {
            // Free text that nothing here checks. Like the other text properties, it starts as an
            // empty string, not null.
            get { return _Email_Stat; }
            set { _Email_Stat = value; }
        }
        /// <summary>
        /// آدرس
        /// </summary>
        public string Ip
        {
            get { return _Ip; }
            set { _Ip = value; }
        }
        /// <summary>
        /// نوع دستگاه
        /// </summary>
        public RendadexDeviceType DeviceType
        {
            // Until set, holds the default (zero) value of RendadexDeviceType. PltAlarm starts at
            // PLT instead.
            get { return _DeviceType; }
            set { _DeviceType = value; }
        }
        /// <summary>
        /// شماره سریال
        /// </summary>
        public int SerialNo
        {
            // Starts at 0 until set, so an unset serial cannot be told apart from a real serial of
            // 0.
            get { return _SerialNo; }
            set { _SerialNo = value; }
        }
        /// <summary>
        /// نام نرم افزار
        /// </summary>
        public string FirmwareName
        {
            get { return _FirmwareName; }
            set { _FirmwareName = value; }
        }
        /// <summary>
        /// شماره کد نرم افزار
        /// </summary>
        public string FirmwareID
        {
            get { return _FirmwareID; }
            set { _FirmwareID = value; }
        }
        /// <summary>
        /// نام ایستگاه
        /// </summary>
        public string StationName
        {
            get { return _StationName; }
            set { _StationName = value; }
        }
        /// <summary>
        /// تنظیم صفر
        /// </summary>
        public decimal Offset
        {
            get { return _Offset; }
            set { _Offset = value; }
        }
        /// <summary>
        /// نام کانال وزن
        /// </summary>
        public string Channel_1_Name
        {
            get { return _Channel_1_Name; }
            set { _Channel_1_Name = value; }
        }
        /// <summary>
        /// مقدار کانال وزن
        /// </summary>
        public decimal Channel_1_Value
        {
            get { return _Channel_1_Value; }
            set { _Channel_1_Value = value; }
        }
        /// <summary>
        /// واحد اندازه گیری کانال وزن
        /// </summary>
        public string Channel_1_Unit
        {
            get { return _Channel_1_Unit; }
            set { _Channel_1_Unit = value; }
        }
        /// <summary>
        /// ضریب تبدیل واحد اندازه گیری به واحد دلخواه کاربر
        /// </summary>
        public decimal Channel_1_Unit_Coefficient
        {
            // Starts at 0, not 1, so it must be set before it is used as a conversion factor.
            get { return _Channel_1_Unit_Coefficient; }
            set { _Channel_1_Unit_Coefficient = value; }
        }
        /// <summary>
        /// نام کانال دما
        /// </summary>
        public string Channel_2_Name
        {
            get { return _Channel_2_Name; }
            set { _Channel_2_Name = value; }
        }
        /// <summary>
        /// مقدار کانال دما
        /// </summary>
        public decimal Channel_2_Value
        {
            // Channel values start at 0 until set.
            get { return _Channel_2_Value; }
            set { _Channel_2_Value = value; }
        }
        /// <summary>
        /// واحد اندازه گیری کانال دما
        /// </summary>
        public string Channel_2_Unit
        {
            get { return _Channel_2_Unit; }
            set { _Channel_2_Unit = value; }
        }
        /// <summary>
        /// منطقه کرت
        /// </summary>
        public int Region
        {
            // Region, Basin and No are numbers here and each starts at 0.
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
        /// ایمیل های دریافت کننده هشدار
        /// </summary>
        public List<string> Emails
        {
            // Starts as an empty list, so an unset value gives no recipients. The setter accepts
            // any list, including null.
            get { return _Emails; }
            set { _Emails = value; }
        }
        /// <summary>
        /// تاریخ و زمان هشدار                
        /// </summary>
        public DateTime AlarmDateTime
        {
            // DateTime.MinValue means no alarm time was set.
            get { return _AlarmDateTime; }
            set { _AlarmDateTime = value; }
        }
        #endregion

        #region Private Properties
        /// <summary>
        /// نوع ارسال هشدار ایمیل
        /// </summary>
        private string _Email_Stat = "";
        /// <summary>
        /// آدرس
        /// </summary>
        private string _Ip = "0.0.0.0";
        /// <summary>
        /// نوع دستگاه
        /// </summary>
        private RendadexDeviceType _DeviceType;
        /// <summary>
        /// نام نرم افزار
        /// </summary>
        private string _FirmwareName = "";
        /// <summary>
        /// شماره کد نرم افزار
        /// </summary>
        private string _FirmwareID = "";
        /// <summary>
        /// نوع هشدار
        /// </summary>
        private string _AlarmSTR = "";
        /// <summary>
        /// شماره سریال
        /// </summary>
        private int _SerialNo;
        /// <summary>
        /// نام ایستگاه
        /// </summary>
        private string _StationName = "";
        /// <summary>
        /// تنظیم صفر
        /// </summary>
        private decimal _Offset;
        /// <summary>
        /// نام کانال وزن
        /// </summary>
        private string _Channel_1_Name = "";
        /// <summary>
        /// مقدار کانال وزن
        /// </summary>
        private decimal _Channel_1_Value;
        /// <summary>
        /// واحد اندازه گیری کانال وزن
        /// </summary>
        private string _Channel_1_Unit = "";
        /// <summary>
        /// ضریب تبدیل واحد اندازه گیری به واحد دلخواه کاربر
        /// </summary>
        private decimal _Channel_1_Unit_Coefficient;
        /// <summary>
        /// نام کانال دما
        /// </summary>
        private string _Channel_2_Name = "";
        /// <summary>
        /// مقدار کانال دما
        /// </summary>
        private decimal _Channel_2_Value;
        /// <summary>
        /// واحد اندازه گیری کانال دما
        /// </summary>
        private string _Channel_2_Unit = "";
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
        /// ایمیل های دریافت کننده هشدار
        /// </summary>
        private List<String> _Emails = new List<String>();
        /// <summary>
        /// تاریخ و زمان هشدار                
        /// </summary>
        private DateTime _AlarmDateTime = DateTime.MinValue;
        #endregion
    }
}
