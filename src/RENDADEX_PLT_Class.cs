using System;
using System.Collections.Generic;

namespace MelteMex
{
    /// <summary>
    /// ComVisible with an AutoDual class interface lets COM clients call this class both
    /// early-bound and through IDispatch; the generated interface follows the public member layout,
    /// so adding, removing or reordering public members changes it for already compiled COM
    /// clients.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class PltSetupParams
    {
        /// <summary>
        /// Starts as PLT but is an ordinary settable field, so a caller can store any other
        /// RendadexDeviceType value here.
        /// </summary>
        private RendadexDeviceType _DeviceType = RendadexDeviceType.PLT;

        /// <summary>
        /// All string fields start as empty strings rather than null, so comparisons and
        /// concatenation work on a fresh instance; the setters accept null, after which that
        /// guarantee no longer holds.
        /// </summary>
        private string _FirmwareName = "";
        private string _FirmwareID = "";
        private string _StationName = "";
        private string _StationID = "";
        private int _SerialNo = 0;
        private int _Region = 0;
        private int _Basin = 0;
        private int _No = 0;
        /// <summary>
        /// Measured and configured quantities use decimal, so values such as 12.3 are stored
        /// exactly instead of as the nearest binary fraction.
        /// </summary>
        private decimal _Offset = 0;
        /// <summary>
        /// DateTime.MinValue is the starting value of every date field in this class, so the only
        /// way to tell an unassigned date from a set one is to compare against DateTime.MinValue.
        /// </summary>
        private DateTime _DeviceDateTime = DateTime.MinValue;
        private decimal _BatteryVoltage = 0;

        /// <summary>
        /// Each channel keeps its minimum and maximum three ways (text, number, time); the class
        /// never derives one from another, so whoever sets one must set the others to keep them in
        /// step.
        /// </summary>
        private string _Channel_1_Name = "";
        private decimal _Channel_1_Value = 0;
        private string _Channel_1_Unit = "";
        /// <summary>
        /// Only channel 1 has a unit coefficient field; code that treats both channels alike cannot
        /// read a coefficient for channel 2 from this class.
        /// </summary>
        private decimal _Channel_1_Unit_Coefficient = 0;
        private string _Channel_1_MinStr = "";
        private decimal _Channel_1_MinVal = 0;
        private DateTime _Channel_1_MinDateTime = DateTime.MinValue;
        private string _Channel_1_MaxStr = "";
        private decimal _Channel_1_MaxVal = 0;
        private DateTime _Channel_1_MaxDateTime = DateTime.MinValue;

        /// <summary>
        /// Channel 2 mirrors channel 1's name, value, unit and min/max fields, minus the
        /// coefficient.
        /// </summary>
        private string _Channel_2_Name = "";
        private decimal _Channel_2_Value = 0;
        private string _Channel_2_Unit = "";
        private string _Channel_2_MinStr = "";
        private decimal _Channel_2_MinVal = 0;
        private DateTime _Channel_2_MinDateTime = DateTime.MinValue;
        private string _Channel_2_MaxStr = "";
        private decimal _Channel_2_MaxVal = 0;
        private DateTime _Channel_2_MaxDateTime = DateTime.MinValue;

        /// <summary>
        /// Recording options are single two-state flags; the class attaches no meaning to true or
        /// false beyond storing them.
        /// </summary>
        private bool _Rs485_Out = false;
        private bool _RecordType = false;
        private bool _MinMaxType = false;
        private bool _AverageType = false;
        private bool _CoincideWithHourStart = false;
        private bool _SensorMountingType = false;
        /// <summary>
        /// Stored as given with no lower bound, so zero or negative values pass through unchanged.
        /// </summary>
        private int _RecordInterval = 0;
        /// <summary>
        /// Not tied to the five-element Setups array or to OrderedListSetups; for example it can
        /// read 3 while Setups still holds 5 non-null entries.
        /// </summary>
        private int _SetupCount = 0;
        /// <summary>
        /// The four log pointers start at 0 and are stored exactly as assigned; nothing here checks
        /// them against each other or against any memory size.
        /// </summary>
        private int _CurrentSetup_LastLog_PageAdr = 0;
        private int _CurrentSetup_LastLog_BufferAdr = 0;
        private int _CurrentSetup_Start_PageAdr = 0;
        private int _CurrentSetup_Start_BufferAdr = 0;

        /// <summary>
        /// Fixed at five slots here and filled by the constructor; the Setups setter can swap in an
        /// array of any length, or null, which would break code that assumes indexes 0 to 4 exist.
        /// </summary>
        private PltDevSetup[] _Setups = new PltDevSetup[5]; 

        /// <summary>
        /// The 5 is only a starting capacity: Count is 0 on a new instance, unlike Setups, which
        /// already has five non-null entries; nothing in this class copies entries from Setups into
        /// this list.
        /// </summary>
        private List<PltDevSetup> _OrderedListSetups = new List<PltDevSetup>(5);


        /// <summary>
        /// All four thresholds start at 0, so on a fresh instance each channel's high and low
        /// limits are equal until set.
        /// </summary>
        private decimal _AlarmSet_CH1_High = 0;
        private decimal _AlarmSet_CH1_Low = 0;
        private decimal _AlarmSet_CH2_High = 0;
        private decimal _AlarmSet_CH2_Low = 0;

        /// <summary>
        /// Each channel and direction has its own group of fired flag, last alarm text, time, value
        /// and reset value, giving four independent groups; setting the flag does not update the
        /// other fields in its group.
        /// </summary>
        private bool _HighAlarm_Fired_CH1 = false;
        private string _LastHighAlarm_CH1 = "";

        private DateTime _LastHighAlarm_DateTime_CH1 = DateTime.MinValue;
        private decimal _LastHighAlarm_Value_CH1 = 0;
        private decimal _HighAlarm_Reset_Value_CH1 = 0;

        private bool _HighAlarm_Fired_CH2 = false;
        private string _LastHighAlarm_CH2 = "";

        private DateTime _LastHighAlarm_DateTime_CH2 = DateTime.MinValue;
        private decimal _LastHighAlarm_Value_CH2 = 0;
        private decimal _HighAlarm_Reset_Value_CH2 = 0;

        private bool _LowAlarm_Fired_CH1 = false;
        private string _LastLowAlarm_CH1 = "";

        private DateTime _LastLowAlarm_DateTime_CH1 = DateTime.MinValue;
        private decimal _LastLowAlarm_Value_CH1 = 0;
        private decimal _LowAlarm_Reset_Value_CH1 = 0;

        private bool _LowAlarm_Fired_CH2 = false;
        private string _LastLowAlarm_CH2 = "";

        private DateTime _LastLowAlarm_DateTime_CH2 = DateTime.MinValue;
        private decimal _LastLowAlarm_Value_CH2 = 0;
        private decimal _LowAlarm_Reset_Value_CH2 = 0;

        /// <summary>
        /// Eight flags, one per combination of relay (2), channel (2) and direction (2), so 2 × 2 ×
        /// 2 = 8; nothing stops one relay from being assigned to several conditions at once.
        /// </summary>
        private bool _Relay1_For_CH1_High = false;
        private bool _Relay1_For_CH2_High = false;
        private bool _Relay2_For_CH1_High = false;
        private bool _Relay2_For_CH2_High = false;
        private bool _Relay1_For_CH1_Low = false;
        private bool _Relay1_For_CH2_Low = false;
        private bool _Relay2_For_CH1_Low = false;
        private bool _Relay2_For_CH2_Low = false;

        /// <summary>
        /// These per-channel flags are stored separately from the high and low fired flags above
        /// and are never derived from them.
        /// </summary>
        private bool _CH1_AlarmActive = false;
        private bool _CH2_AlarmActive = false;


        public int SerialNo
        {
            get { return _SerialNo; }
            set { _SerialNo = value; }
        }

        public RendadexDeviceType DeviceType
        {
            get { return _DeviceType; }
            set { _DeviceType = value; }
        }

        public string FirmwareName
        {
            get { return _FirmwareName; }
            set { _FirmwareName = value; }
        }

        public string FirmwareID
        {
            get { return _FirmwareID; }
            set { _FirmwareID = value; }
        }
        public string StationName
        {
            get { return _StationName; }
            set { _StationName = value; }
        }

        public string StationID
        {
            get { return _StationID; }
            set { _StationID = value; }
        }

        public int Region
        {
            get { return _Region; }
            set { _Region = value; }
        }

        public int Basin
        {
            get { return _Basin; }
            set { _Basin = value; }
        }

        public int No
        {
            get { return _No; }
            set { _No = value; }
        }


        public decimal Offset
        {
            get { return _Offset; }
            set { _Offset = value; }
        }

        public DateTime DeviceDateTime
        {
            get { return _DeviceDateTime; }
            set { _DeviceDateTime = value; }
        }

        public decimal BatteryVoltage
        {
            get { return _BatteryVoltage; }
            set { _BatteryVoltage = value; }
        }

        public string Channel_1_Name
        {
            get { return _Channel_1_Name; }
            set { _Channel_1_Name = value; }
        }

        public decimal Channel_1_Value
        {
            get { return _Channel_1_Value; }
            set { _Channel_1_Value = value; }
        }

        public string Channel_1_Unit
        {
            get { return _Channel_1_Unit; }
            set { _Channel_1_Unit = value; }
        }


        public decimal Channel_1_Unit_Coefficient
        {
            get { return _Channel_1_Unit_Coefficient; }
            set { _Channel_1_Unit_Coefficient = value; }
        }


        public string Channel_1_MinStr
        {
            get { return _Channel_1_MinStr; }
            set { _Channel_1_MinStr = value; }
        }

        public DateTime Channel_1_MinDateTime
        {
            get { return _Channel_1_MinDateTime; }
            set { _Channel_1_MinDateTime = value; }
        }

        public decimal Channel_1_MinVal
        {
            get { return _Channel_1_MinVal; }
            set { _Channel_1_MinVal = value; }
        }


        public string Channel_1_MaxStr
        {
            get { return _Channel_1_MaxStr; }
            set { _Channel_1_MaxStr = value; }
        }

        public DateTime Channel_1_MaxDateTime
        {
            get { return _Channel_1_MaxDateTime; }
            set { _Channel_1_MaxDateTime = value; }
        }

        public decimal Channel_1_MaxVal
        {
            get { return _Channel_1_MaxVal; }
            set { _Channel_1_MaxVal = value; }
        }

        public string Channel_2_Name
        {
            get { return _Channel_2_Name; }
            set { _Channel_2_Name = value; }
        }

        public decimal Channel_2_Value
        {
            get { return _Channel_2_Value; }
            set { _Channel_2_Value = value; }
        }

        public string Channel_2_Unit
        {
            get { return _Channel_2_Unit; }
            set { _Channel_2_Unit = value; }
        }


        public string Channel_2_MinStr
        {
            get { return _Channel_2_MinStr; }
            set { _Channel_2_MinStr = value; }
        }

        public DateTime Channel_2_MinDateTime
        {
            get { return _Channel_2_MinDateTime; }
            set { _Channel_2_MinDateTime = value; }
        }

        public decimal Channel_2_MinVal
        {
            get { return _Channel_2_MinVal; }
            set { _Channel_2_MinVal = value; }
        }


        public string Channel_2_MaxStr
        {
            get { return _Channel_2_MaxStr; }
            set { _Channel_2_MaxStr = value; }
        }

        public DateTime Channel_2_MaxDateTime
        {
            get { return _Channel_2_MaxDateTime; }
            set { _Channel_2_MaxDateTime = value; }
        }

        public decimal Channel_2_MaxVal
        {
            get { return _Channel_2_MaxVal; }
            set { _Channel_2_MaxVal = value; }
        }

        public bool Rs485_Out
        {
            get { return _Rs485_Out; }
            set { _Rs485_Out = value; }
        }

        public bool RecordType
        {
            get { return _RecordType; }
            set { _RecordType = value; }
        }

        public bool MinMaxType
        {
            get { return _MinMaxType; }
            set { _MinMaxType = value; }
        }

        public bool AverageType
        {
            get { return _AverageType; }
            set { _AverageType = value; }
        }

        public bool CoincideWithHourStart
        {
            get { return _CoincideWithHourStart; }
            set { _CoincideWithHourStart = value; }
        }

        public bool SensorMountingType
        {
            get { return _SensorMountingType; }
            set { _SensorMountingType = value; }
        }

        public int RecordInterval
        {
            get { return _RecordInterval; }
            set { _RecordInterval = value; }
        }

        public int SetupCount
        {
            get { return _SetupCount; }
            set { _SetupCount = value; }
        }

        public int CurrentSetup_LastLog_PageAdr
        {
            get { return _CurrentSetup_LastLog_PageAdr; }
            set { _CurrentSetup_LastLog_PageAdr = value; }
        }

        public int CurrentSetup_LastLog_BufferAdr
        {
            get { return _CurrentSetup_LastLog_BufferAdr; }
            set { _CurrentSetup_LastLog_BufferAdr = value; }
        }

        public int CurrentSetup_Start_PageAdr
        {
            get { return _CurrentSetup_Start_PageAdr; }
            set { _CurrentSetup_Start_PageAdr = value; }
        }

        public int CurrentSetup_Start_BufferAdr
        {
            get { return _CurrentSetup_Start_BufferAdr; }
            set { _CurrentSetup_Start_BufferAdr = value; }
        }

        /// <summary>
        /// The getter returns the array itself, not a copy, so a caller that changes an element
        /// changes this object's setups directly.
        /// </summary>
        public PltDevSetup[] Setups
        {
            get { return _Setups; }
            set { _Setups = value; }
        }

        /// <summary>
        /// Like Setups, the getter hands out the same list instance, so adding or removing entries
        /// through it changes this object.
        /// </summary>
        public List<PltDevSetup> OrderedListSetups
        {
            get { return _OrderedListSetups; }
            set { _OrderedListSetups = value; }
        }

        public decimal AlarmSet_CH1_High
        {
            get { return _AlarmSet_CH1_High; }
            set { _AlarmSet_CH1_High = value; }
        }
        public decimal AlarmSet_CH1_Low
        {
            get { return _AlarmSet_CH1_Low; }
            set { _AlarmSet_CH1_Low = value; }
        }

        public decimal AlarmSet_CH2_High
        {
            get { return _AlarmSet_CH2_High; }
            set { _AlarmSet_CH2_High = value; }
        }

        public decimal AlarmSet_CH2_Low
        {
            get { return _AlarmSet_CH2_Low; }
            set { _AlarmSet_CH2_Low = value; }
        }

        /// <summary>
        /// Plain stored flag; assigning it does not touch LastHighAlarm_DateTime_CH1 or
        /// LastHighAlarm_Value_CH1.
        /// </summary>
        public bool HighAlarm_Fired_CH1
        {
            get { return _HighAlarm_Fired_CH1; }
            set { _HighAlarm_Fired_CH1 = value; }
        }
        public string LastHighAlarm_CH1
        {
            get { return _LastHighAlarm_CH1; }
            set { _LastHighAlarm_CH1 = value; }
        }
        public DateTime LastHighAlarm_DateTime_CH1
        {
            get { return _LastHighAlarm_DateTime_CH1; }
            set { _LastHighAlarm_DateTime_CH1 = value; }
        }

        public decimal LastHighAlarm_Value_CH1
        {
            get { return _LastHighAlarm_Value_CH1; }
            set { _LastHighAlarm_Value_CH1 = value; }
        }

        public decimal HighAlarm_Reset_Value_CH1
        {
            get { return _HighAlarm_Reset_Value_CH1; }
            set { _HighAlarm_Reset_Value_CH1 = value; }
        }



        public bool HighAlarm_Fired_CH2
        {
            get { return _HighAlarm_Fired_CH2; }
            set { _HighAlarm_Fired_CH2 = value; }
        }
        public string LastHighAlarm_CH2
        {
            get { return _LastHighAlarm_CH2; }
            set { _LastHighAlarm_CH2 = value; }
        }
        public DateTime LastHighAlarm_DateTime_CH2
        {
            get { return _LastHighAlarm_DateTime_CH2; }
            set { _LastHighAlarm_DateTime_CH2 = value; }
        }

        public decimal LastHighAlarm_Value_CH2
        {
            get { return _LastHighAlarm_Value_CH2; }
            set { _LastHighAlarm_Value_CH2 = value; }
        }

        public decimal HighAlarm_Reset_Value_CH2
        {
            get { return _HighAlarm_Reset_Value_CH2; }
            set { _HighAlarm_Reset_Value_CH2 = value; }
        }


        public bool LowAlarm_Fired_CH1
        {
            get { return _LowAlarm_Fired_CH1; }
            set { _LowAlarm_Fired_CH1 = value; }
        }

        public string LastLowAlarm_CH1
        {
            get { return _LastLowAlarm_CH1; }
            set { _LastLowAlarm_CH1 = value; }
        }
        public DateTime LastLowAlarm_DateTime_CH1
        {
            get { return _LastLowAlarm_DateTime_CH1; }
            set { _LastLowAlarm_DateTime_CH1 = value; }
        }

        public decimal LastLowAlarm_Value_CH1
        {
            get { return _LastLowAlarm_Value_CH1; }
            set { _LastLowAlarm_Value_CH1 = value; }
        }

        public decimal LowAlarm_Reset_Value_CH1
        {
            get { return _LowAlarm_Reset_Value_CH1; }
            set { _LowAlarm_Reset_Value_CH1 = value; }
        }


        public bool LowAlarm_Fired_CH2
        {
            get { return _LowAlarm_Fired_CH2; }
            set { _LowAlarm_Fired_CH2 = value; }
        }
        public string LastLowAlarm_CH2
        {
            get { return _LastLowAlarm_CH2; }
            set { _LastLowAlarm_CH2 = value; }
        }
        public DateTime LastLowAlarm_DateTime_CH2
        {
            get { return _LastLowAlarm_DateTime_CH2; }
            set { _LastLowAlarm_DateTime_CH2 = value; }
        }
        
        public decimal LastLowAlarm_Value_CH2
        {
            get { return _LastLowAlarm_Value_CH2; }
            set { _LastLowAlarm_Value_CH2 = value; }
        }

        public decimal LowAlarm_Reset_Value_CH2
        {
            get { return _LowAlarm_Reset_Value_CH2; }
            set { _LowAlarm_Reset_Value_CH2 = value; }
        }

        public bool Relay1_For_CH1_High
        {
            get { return _Relay1_For_CH1_High; }
            set { _Relay1_For_CH1_High = value; }
        }

        public bool Relay1_For_CH2_High
        {
            get { return _Relay1_For_CH2_High; }
            set { _Relay1_For_CH2_High = value; }
        }

        public bool Relay2_For_CH1_High
        {
            get { return _Relay2_For_CH1_High; }
            set { _Relay2_For_CH1_High = value; }
        }

        public bool Relay2_For_CH2_High
        {
            get { return _Relay2_For_CH2_High; }
            set { _Relay2_For_CH2_High = value; }
        }

        public bool Relay1_For_CH1_Low
        {
            get { return _Relay1_For_CH1_Low; }
            set { _Relay1_For_CH1_Low = value; }
        }

        public bool Relay1_For_CH2_Low
        {
            get { return _Relay1_For_CH2_Low; }
            set { _Relay1_For_CH2_Low = value; }
        }

        public bool Relay2_For_CH1_Low
        {
            get { return _Relay2_For_CH1_Low; }
            set { _Relay2_For_CH1_Low = value; }
        }

        public bool Relay2_For_CH2_Low
        {
            get { return _Relay2_For_CH2_Low; }
            set { _Relay2_For_CH2_Low = value; }
        }

        public bool CH1_AlarmActive
        {
            get { return _CH1_AlarmActive; }
            set { _CH1_AlarmActive = value; }
        }

        public bool CH2_AlarmActive
        {
            get { return _CH2_AlarmActive; }
            set { _CH2_AlarmActive = value; }
        }

        /// <summary>
        /// Field initializers run before this body, so _Setups is already a five-element array of
        /// nulls when it starts; each slot then gets its own separate instance, so changing one
        /// setup never affects another.
        /// </summary>
        public PltSetupParams()
        {
            // After construction no slot is null, unless a caller later replaces the array through
            // the Setups setter.
            _Setups[0] = new PltDevSetup();
            _Setups[1] = new PltDevSetup();
            _Setups[2] = new PltDevSetup();
            _Setups[3] = new PltDevSetup();
            _Setups[4] = new PltDevSetup();
        }
    }

    /// <summary>
    /// Deriving from System.EventArgs lets a block be passed as the payload of a standard .NET
    /// event, one instance per block.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class PLTMemoryBlock : System.EventArgs
    {
        /// <summary>
        /// Holds the caller's array reference as is, so later changes to that array through any
        /// other reference show up through Data.
        /// </summary>
        byte[] t_Data;
        /// <summary>
        /// Kept apart from Data.Length and never checked against it, so the two can differ; the
        /// class does not reconcile them.
        /// </summary>
        int t_DataLen;
        /// <summary>
        /// No check ties this to TotalBlock, and the class does not fix whether counting starts at
        /// 0 or 1.
        /// </summary>
        int t_NthBlock;
        /// <summary>
        /// The initializer evaluates to 8192 by integer division (131072 / 16, no remainder), but
        /// the only constructor assigns TotalBlock right after, so readers see the caller's value.
        /// </summary>
        int t_TotalBlock = (131072 / 16);

        /// <summary>
        /// Stores all four arguments exactly as passed, with no null, range or length checks.
        /// </summary>
        public PLTMemoryBlock(byte[] Data, int DataLen, int NthBlock, int TotalBlock)
        {
            t_Data = Data;
            t_DataLen = DataLen;
            t_NthBlock = NthBlock;
            t_TotalBlock = TotalBlock;
        }

        /// <summary>
        /// Replacing the array through this setter leaves DataLen unchanged, so both must be
        /// updated together to stay consistent.
        /// </summary>
        public byte[] Data
        {
            get { return t_Data; }
            set { t_Data = value; }
        }
        public int DataLen
        {
            get { return t_DataLen; }
            set { t_DataLen = value; }
        }
        public int NthBlock
        {
            get { return t_NthBlock; }
            set { t_NthBlock = value; }
        }

        /// <summary>
        /// Settable after construction, so the total can change while blocks are being handled;
        /// NthBlock is not adjusted when it does.
        /// </summary>
        public int TotalBlock
        {
            get { return t_TotalBlock; }
            set { t_TotalBlock = value; }
        }
    }
}
