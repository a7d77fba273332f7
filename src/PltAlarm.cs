using System;
using System.Runtime.InteropServices;

namespace MelteMex
{
    /// <summary>
    /// پارامتر های هشدار اتواستارت دستگاه
    /// </summary>
    [ComVisible(true)]
    public class PltAlarm : EventArgs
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
            get { return _Port; }
            set { _Port = value; }
        }
        /// <summary>
        /// نوع دستگاه
        /// </summary>
        public RendadexDeviceType DeviceType
        {
            // Starts as RendadexDeviceType.PLT, unlike EmailParams, which starts at the enum's
            // zero value.
            get { return _DeviceType; }
            set { _DeviceType = value; }
        }
        /// <summary>
        /// صحت هشدار کانال یک
        /// </summary>
        public bool CH1_AlarmTriggered
        {
            // Channel one and channel two each have their own flag and their own type. Both flags
            // start as false.
            get { return _CH1_AlarmTriggered; }
            set { _CH1_AlarmTriggered = value; }
        }
        /// <summary>
        /// صحت هشدار کانال دو
        /// </summary>
        public bool CH2_AlarmTriggered
        {
            get { return _CH2_AlarmTriggered; }
            set { _CH2_AlarmTriggered = value; }
        }
        /// <summary>
        /// نوع هشدار کانال یک
        /// </summary>    
        public AlarmType CH1_AlarmType
        {
            // Until set, holds the default (zero) value of AlarmType, so an unset type looks like
            // the member whose value is zero.
            get { return _CH1_AlarmType; }
            set { _CH1_AlarmType = value; }
        }
        /// <summary>
        /// نوع هشدار کانال دو
        /// </summary> 
        public AlarmType CH2_AlarmType
        {
            get { return _CH2_AlarmType; }
            set { _CH2_AlarmType = value; }
        }
        /// <summary>
        /// شماره سریال
        /// </summary>
        public int SerialNo
        {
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
        /// شماره ایستگاه
        /// </summary>
        public string StationID
        {
            // Kept as text, while Region, Basin and No are numbers.
            get { return _StationID; }
            set { _StationID = value; }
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
        /// تاریخ و زمان هشدار در دستگاه
        /// </summary>
        public DateTime AlarmDateTime
        {
            // Time as recorded by the device. DateTime.MinValue means it was not set.
            get { return _AlarmDateTime; }
            set { _AlarmDateTime = value; }
        }
        /// <summary>
        /// ولتاژ باتری
        /// </summary>
        public decimal BatteryVoltage
        {
            // Starts at 0, so an unset voltage cannot be told apart from a real reading of 0.
            get { return _BatteryVoltage; }
            set { _BatteryVoltage = value; }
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
        /// واحد کانال وزن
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
        /// واحد کانال دما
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
            // Region, Basin and No each start at 0 until set.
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
            // Empty string until set.
            get { return _AlarmSTR; }
            set { _AlarmSTR = value; }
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
        /// نوع دستگاه
        /// </summary>
        private RendadexDeviceType _DeviceType = RendadexDeviceType.PLT;
        /// <summary>
        /// صحت هشدار کانال یک
        /// </summary>
        private bool _CH1_AlarmTriggered;
        /// <summary>
        /// صحت هشدار کانال دو
        /// </summary>
        private bool _CH2_AlarmTriggered;
        /// <summary>
        /// نوع هشدار کانال یک
        /// </summary>    
        private AlarmType _CH1_AlarmType;
        /// <summary>
        /// نوع هشدار کانال دو
        /// </summary>    
        private AlarmType _CH2_AlarmType;
        /// <summary>
        /// شماره سریال
        /// </summary>
        private int _SerialNo;
        /// <summary>
        /// نام نرم افزار
        /// </summary>
        private string _FirmwareName = "";
        /// <summary>
        /// شماره کد نرم افزار
        /// </summary>
        private string _FirmwareID = "";
        /// <summary>
        /// نام ایستگاه
        /// </summary>
        private string _StationName = "";
        /// <summary>
        /// شماره ایستگاه
        /// </summary>
        private string _StationID = "";
        /// <summary>
        /// تنظیم صفر
        /// </summary>
        private decimal _Offset;
        /// <summary>
        /// تاریخ و زمان هشدار در دستگاه
        /// </summary>
        private DateTime _AlarmDateTime = DateTime.MinValue;
        /// <summary>
        /// ولتاژ باتری
        /// </summary>
        private decimal _BatteryVoltage;
        /// <summary>
        /// نام کانال وزن
        /// </summary>
        private string _Channel_1_Name = "";
        /// <summary>
        /// مقدار کانال وزن
        /// </summary>
        private decimal _Channel_1_Value;
        /// <summary>
        /// واحد کانال وزن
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
        /// واحد کانال دما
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
        /// نوع هشدار متنی
        /// </summary>
        private string _AlarmSTR = "";        
        #endregion
    }
}
