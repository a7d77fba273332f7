/*
 * Defines plain data carriers, all marked visible to COM with auto-dual class interfaces, for
 * setup values, memory blocks, connection events and station records. The classes have no logic
 * beyond accessors and two constructors. Values pass through unchanged and unchecked: arrays and
 * objects handed to a setter or constructor are stored by reference, so later changes by the
 * caller show through. DeviceSetupParams and DeviceMemoryBlock each hold an OEL and a PLT member
 * side by side. DeviceMemoryBlock's constructor fills only the member that matches the given
 * RendadexDeviceType. TCPStatus and Station carry those two wrappers so one record can describe
 * either kind of device.
 */
using System;

namespace MelteMex
{
    /// <summary>
    /// With AutoDual the generated COM class interface follows the declared public members in
    /// order, so adding, removing or reordering members here changes the layout that early-bound
    /// COM clients were built against.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class LimSetupParams 
	{
		/// <summary>
		/// The buffer starts as a one-byte array, not null, so SetupBuff is never null until a
		/// caller assigns null.
		/// </summary>
		private byte[] t_SetupBuff = new byte[1];
		/// <summary>
		/// SetupBuffLen is a separate counter starting at 0 and is not derived from the array. A
		/// fresh instance therefore reports length 0 over a one-byte array. Assigning SetupBuff
		/// leaves this value unchanged, so the writer must set both.
		/// </summary>
		private int t_SetupBuffLen;
		/// <summary>
		/// The setter stores the caller's array reference without copying, so later writes by the
		/// caller into that array are seen here.
		/// </summary>
		public byte[] SetupBuff
		{		
			get{ return t_SetupBuff;}
			set{ t_SetupBuff = value;}
		}
		public int SetupBuffLen
		{		
			get{ return t_SetupBuffLen;}
			set{ t_SetupBuffLen = value;}
		}

		/// <summary>
		/// Every text field starts as "" so its getter returns an empty string rather than null on
		/// a fresh instance. The setters accept any string, null included, with no parsing,
		/// trimming or format check.
		/// </summary>
		private string _Versiyon = "", _Limnigraf_Tipi = "", _Limnigraf_SeriNo = "";
		private string _Bölge= "", _Havza= "", _Istasyon = "";
		private string _Kurulum_Tarihi_Saati = "", _Ilk_Kayit_Tarihi_Saati = "", _Son_Kayit_Tarihi_Saati = "";
		private string _Okuma_Sayisi= "", _Okuma_Araligi = "", _Kayit_Araligi = "";
		private string _Esel = "", _OrtUrt = "", _Aralık = "";
		private string _DisplayBolen="";
		private string _Birim = "", _Rs485 = "";
		private string _AlarmTipi= "", _AlarmText = "";
		private string _PilVolt= "", _PilDurum = "";
		private string _AnlıkSeviyeUnsigned= "", _AnlıkSeviyeSigned = "";
		private string _TarSaat_Kurulum= "", _TarSaat_Limnigraf = "";
		/// <summary>
		/// The ring, transfer and alarm times are held as five fixed numbered slots each, not as
		/// arrays, so code that walks them must name each slot. There is no sixth slot.
		/// </summary>
		private string _TarSaat_Ring_1= "", _TarSaat_Ring_2 = "", _TarSaat_Ring_3 = "", _TarSaat_Ring_4 = "", _TarSaat_Ring_5 = "";
		private string _TarSaat_VeriAktar_1= "", _TarSaat_VeriAktar_2 = "", _TarSaat_VeriAktar_3 = "", _TarSaat_VeriAktar_4 = "", _TarSaat_VeriAktar_5 = "";
		private string _TarSaat_Alarm_1= "", _TarSaat_Alarm_2 = "", _TarSaat_Alarm_3 = "", _TarSaat_Alarm_4 = "", _TarSaat_Alarm_5 = "";
		/// <summary>
		/// Each numbered _Tip int pairs by suffix with the alarm time string and the _TipText
		/// string of the same number. The three are stored independently: setting the int does not
		/// update the text, and the reverse is also true.
		/// </summary>
		private int _TarSaat_Alarm_1_Tip = 0 , _TarSaat_Alarm_2_Tip = 0, _TarSaat_Alarm_3_Tip = 0, _TarSaat_Alarm_4_Tip = 0, _TarSaat_Alarm_5_Tip = 0;
		private string _TarSaat_Alarm_1_TipText= "" , _TarSaat_Alarm_2_TipText = "", _TarSaat_Alarm_3_TipText = "", _TarSaat_Alarm_4_TipText = "", _TarSaat_Alarm_5_TipText = "";
		private string _MaksimumDeger= "", _MaksimumDegerDak = "",_MaksimumDegerSaat = "";
		private string _MinimumDeger= "", _MinimumDegerDak = "",_MinimumDegerSaat = "";
		private string _HafızaByte= "", _BeklemeSure = "", _HafızaBlok = "";
		private string _UstAlarmVal= "", _AltAlarmVal= "", _HızAlarmVal= "";


		public string Versiyon
		{		
			get{ return _Versiyon;}
			set{ _Versiyon = value;}
		}
		public string Limnigraf_Tipi
		{		
			get{ return _Limnigraf_Tipi;}
			set{ _Limnigraf_Tipi = value;}
		}
		public string Limnigraf_SeriNo
		{		
			get{ return _Limnigraf_SeriNo;}
			set{ _Limnigraf_SeriNo = value;}
		}
		public string Bölge
		{		
			get{ return _Bölge;}
			set{ _Bölge = value;}
		}
		public string Havza
		{		
			get{ return _Havza;}
			set{ _Havza = value;}
		}
		public string Istasyon
		{		
			get{ return _Istasyon;}
			set{ _Istasyon = value;}
		}
		public string Kurulum_Tarihi_Saati
		{		
			get{ return _Kurulum_Tarihi_Saati;}
			set{ _Kurulum_Tarihi_Saati = value;}
		}
		public string Ilk_Kayit_Tarihi_Saati
		{		
			get{ return _Ilk_Kayit_Tarihi_Saati;}
			set{ _Ilk_Kayit_Tarihi_Saati = value;}
		}
		public string Son_Kayit_Tarihi_Saati
		{		
			get{ return _Son_Kayit_Tarihi_Saati;}
			set{ _Son_Kayit_Tarihi_Saati = value;}
		}
		public string Okuma_Sayisi
		{		
			get{ return _Okuma_Sayisi;}
			set{ _Okuma_Sayisi = value;}
		}
		public string Okuma_Araligi
		{		
			get{ return _Okuma_Araligi;}
			set{ _Okuma_Araligi = value;}
		}
		public string Kayit_Araligi
		{		
			get{ return _Kayit_Araligi;}
			set{ _Kayit_Araligi = value;}
		}
		public string Esel
		{		
			get{ return _Esel;}
			set{ _Esel = value;}
		}
		public string OrtUrt
		{		
			get{ return _OrtUrt;}
			set{ _OrtUrt = value;}
		}
		public string Aralık
		{		
			get{ return _Aralık;}
			set{ _Aralık = value;}
		}
		public string DisplayBolen
		{		
			get{ return _DisplayBolen;}
			set{ _DisplayBolen = value;}
		}
		public string Birim
		{		
			get{ return _Birim;}
			set{ _Birim = value;}
		}
		/// <summary>
		/// BirimVal is an int kept beside the Birim string. Neither setter touches the other, so
		/// the two can disagree if only one is written. Rs485_Val, PilVoltVal and AnlıkSeviyeVal
		/// follow the same pattern, and all start at 0.
		/// </summary>
		private int _BirimVal = 0;
		public int BirimVal
		{		
			get{ return _BirimVal;}
			set{ _BirimVal = value;}
		}
		public string Rs485
		{		
			get{ return _Rs485;}
			set{ _Rs485 = value;}
		}
		/// <summary>
		/// Rs485_Val starts at 0 while Rs485 starts as "", so a fresh instance gives no usable
		/// value from either.
		/// </summary>
		private int _Rs485_Val = 0;
		public int Rs485_Val
		{		
			get{ return _Rs485_Val;}
			set{ _Rs485_Val = value;}
		}
		public string AlarmTipi
		{		
			get{ return _AlarmTipi;}
			set{ _AlarmTipi = value;}
		}
		public string AlarmText
		{		
			get{ return _AlarmText;}
			set{ _AlarmText = value;}
		}
		public string PilVolt
		{		
			get{ return _PilVolt;}
			set{ _PilVolt = value;}
		}
		private int _PilVoltVal = 0;
		public int PilVoltVal
		{		
			get{ return _PilVoltVal;}
			set{ _PilVoltVal = value;}
		}
		public string PilDurum
		{		
			get{ return _PilDurum;}
			set{ _PilDurum = value;}
		}
		/// <summary>
		/// Two string forms and one int form (AnlıkSeviyeVal) of the same reading are held
		/// separately. Nothing converts between them, so each must be written on its own.
		/// </summary>
		public string AnlıkSeviyeUnsigned
		{		
			get{ return _AnlıkSeviyeUnsigned;}
			set{ _AnlıkSeviyeUnsigned = value;}
		}
		public string AnlıkSeviyeSigned
		{		
			get{ return _AnlıkSeviyeSigned;}
			set{ _AnlıkSeviyeSigned = value;}
		}
		/// <summary>
		/// Starts at 0 with no range limit; any int, negative included, is accepted.
		/// </summary>
		private int _AnlıkSeviyeVal = 0;
		public int AnlıkSeviyeVal
		{		
			get{ return _AnlıkSeviyeVal;}
			set{ _AnlıkSeviyeVal = value;}
		}
		public string TarSaat_Kurulum
		{		
			get{ return _TarSaat_Kurulum;}
			set{ _TarSaat_Kurulum = value;}
		}
		public string TarSaat_Limnigraf
		{		
			get{ return _TarSaat_Limnigraf;}
			set{ _TarSaat_Limnigraf = value;}
		}
		public string TarSaat_Ring_1
		{		
			get{ return _TarSaat_Ring_1;}
			set{ _TarSaat_Ring_1 = value;}
		}
		public string TarSaat_Ring_2
		{		
			get{ return _TarSaat_Ring_2;}
			set{ _TarSaat_Ring_2 = value;}
		}
		public string TarSaat_Ring_3
		{		
			get{ return _TarSaat_Ring_3;}
			set{ _TarSaat_Ring_3 = value;}
		}
		public string TarSaat_Ring_4
		{		
			get{ return _TarSaat_Ring_4;}
			set{ _TarSaat_Ring_4 = value;}
		}
		public string TarSaat_Ring_5
		{		
			get{ return _TarSaat_Ring_5;}
			set{ _TarSaat_Ring_5 = value;}
		}
		public string TarSaat_VeriAktar_1
		{		
			get{ return _TarSaat_VeriAktar_1;}
			set{ _TarSaat_VeriAktar_1 = value;}
		}
		public string TarSaat_VeriAktar_2
		{		
			get{ return _TarSaat_VeriAktar_2;}
			set{ _TarSaat_VeriAktar_2 = value;}
		}
		public string TarSaat_VeriAktar_3
		{		
			get{ return _TarSaat_VeriAktar_3;}
			set{ _TarSaat_VeriAktar_3 = value;}
		}
		public string TarSaat_VeriAktar_4
		{		
			get{ return _TarSaat_VeriAktar_4;}
			set{ _TarSaat_VeriAktar_4 = value;}
		}
		public string TarSaat_VeriAktar_5
		{		
			get{ return _TarSaat_VeriAktar_5;}
			set{ _TarSaat_VeriAktar_5 = value;}
		}
		public string TarSaat_Alarm_1
		{		
			get{ return _TarSaat_Alarm_1;}
			set{ _TarSaat_Alarm_1 = value;}
		}
		public string TarSaat_Alarm_2
		{		
			get{ return _TarSaat_Alarm_2;}
			set{ _TarSaat_Alarm_2 = value;}
		}
		public string TarSaat_Alarm_3
		{		
			get{ return _TarSaat_Alarm_3;}
			set{ _TarSaat_Alarm_3 = value;}
		}
		public string TarSaat_Alarm_4
		{		
			get{ return _TarSaat_Alarm_4;}
			set{ _TarSaat_Alarm_4 = value;}
		}
		public string TarSaat_Alarm_5
		{		
			get{ return _TarSaat_Alarm_5;}
			set{ _TarSaat_Alarm_5 = value;}
		}
		public int TarSaat_Alarm_1_Tip
		{		
			get{ return _TarSaat_Alarm_1_Tip;}
			set{ _TarSaat_Alarm_1_Tip = value;}
		}
		public int TarSaat_Alarm_2_Tip
		{		
			get{ return _TarSaat_Alarm_2_Tip;}
			set{ _TarSaat_Alarm_2_Tip = value;}
		}
		public int TarSaat_Alarm_3_Tip
		{		
			get{ return _TarSaat_Alarm_3_Tip;}
			set{ _TarSaat_Alarm_3_Tip = value;}
		}
		public int TarSaat_Alarm_4_Tip
		{		
			get{ return _TarSaat_Alarm_4_Tip;}
			set{ _TarSaat_Alarm_4_Tip = value;}
		}
		public int TarSaat_Alarm_5_Tip
		{		
			get{ return _TarSaat_Alarm_5_Tip;}
			set{ _TarSaat_Alarm_5_Tip = value;}
		}
		public string TarSaat_Alarm_1_TipText
		{		
			get{ return _TarSaat_Alarm_1_TipText;}
			set{ _TarSaat_Alarm_1_TipText = value;}
		}
		public string TarSaat_Alarm_2_TipText
		{		
			get{ return _TarSaat_Alarm_2_TipText;}
			set{ _TarSaat_Alarm_2_TipText = value;}
		}
		public string TarSaat_Alarm_3_TipText
		{		
			get{ return _TarSaat_Alarm_3_TipText;}
			set{ _TarSaat_Alarm_3_TipText = value;}
		}
		public string TarSaat_Alarm_4_TipText
		{		
			get{ return _TarSaat_Alarm_4_TipText;}
			set{ _TarSaat_Alarm_4_TipText = value;}
		}
		public string TarSaat_Alarm_5_TipText
		{		
			get{ return _TarSaat_Alarm_5_TipText;}
			set{ _TarSaat_Alarm_5_TipText = value;}
		}
		public string MaksimumDeger
		{		
			get{ return _MaksimumDeger;}
			set{ _MaksimumDeger = value;}
		}
		public string MaksimumDegerDak
		{		
			get{ return _MaksimumDegerDak;}
			set{ _MaksimumDegerDak = value;}
		}
		public string MaksimumDegerSaat
		{		
			get{ return _MaksimumDegerSaat;}
			set{ _MaksimumDegerSaat = value;}
		}
		public string MinimumDeger
		{		
			get{ return _MinimumDeger;}
			set{ _MinimumDeger = value;}
		}
		public string MinimumDegerDak
		{		
			get{ return _MinimumDegerDak;}
			set{ _MinimumDegerDak = value;}
		}
		public string MinimumDegerSaat
		{		
			get{ return _MinimumDegerSaat;}
			set{ _MinimumDegerSaat = value;}
		}
		public string HafızaByte
		{		
			get{ return _HafızaByte;}
			set{ _HafızaByte = value;}
		}
		public string BeklemeSure
		{		
			get{ return _BeklemeSure;}
			set{ _BeklemeSure = value;}
		}
		public string HafızaBlok
		{		
			get{ return _HafızaBlok;}
			set{ _HafızaBlok = value;}
		}
		public string UstAlarmVal
		{		
			get{ return _UstAlarmVal;}
			set{ _UstAlarmVal = value;}
		}
		public string AltAlarmVal
		{		
			get{ return _AltAlarmVal;}
			set{ _AltAlarmVal = value;}
		}
		public string HızAlarmVal
		{		
			get{ return _HızAlarmVal;}
			set{ _HızAlarmVal = value;}
		}
		/// <summary>
		/// The three Enabled flags start false and are independent of the matching string limits
		/// (UstAlarmVal, AltAlarmVal, HızAlarmVal). Filling a limit string does not switch its flag
		/// on.
		/// </summary>
		private bool _UstAlarmEnabled = false;
		public bool UstAlarmEnabled
		{		
			get{ return _UstAlarmEnabled;}
			set{ _UstAlarmEnabled = value;}
		}
		private bool _AltAlarmEnabled = false;
		public bool AltAlarmEnabled
		{		
			get{ return _AltAlarmEnabled;}
			set{ _AltAlarmEnabled = value;}
		}
		private bool _HızAlarmEnabled = false;
		public bool HızAlarmEnabled
		{		
			get{ return _HızAlarmEnabled;}
			set{ _HızAlarmEnabled = value;}
		}
		/// <summary>
		/// The Triggered flags start false and nothing in this class sets them. They change only
		/// when a caller assigns them, and they stay set until a caller clears them.
		/// </summary>
		private bool _UstAlarmTriggered = false;
		public bool UstAlarmTriggered
		{		
			get{ return _UstAlarmTriggered;}
			set{ _UstAlarmTriggered = value;}
		}
		private bool _AltAlarmTriggered = false;
		public bool AltAlarmTriggered
		{		
			get{ return _AltAlarmTriggered;}
			set{ _AltAlarmTriggered = value;}
		}
		private bool _HızAlarmTriggered = false;
		public bool HızAlarmTriggered
		{		
			get{ return _HızAlarmTriggered;}
			set{ _HızAlarmTriggered = value;}
		}
		/// <summary>
		/// Unlike the other ints, which start at 0, Ring starts at 1. No bounds are enforced, so
		/// values outside the five ring slots are still accepted.
		/// </summary>
		private int _Ring = 1;
		public int Ring
		{		
			get{ return _Ring;}
			set{ _Ring = value;}
		}
	}
	/// <summary>
	/// Carries one chunk of memory data with its position: the bytes, how many of them count, which
	/// block this is and how many blocks there are. Deriving from EventArgs lets an instance be
	/// passed directly as an event payload.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class LimMemoryBlock : EventArgs 
	{
		/// <summary>
		/// Holds the caller's array itself, not a copy. DataLen is stored separately and is not
		/// checked against Data.Length.
		/// </summary>
		private byte[] t_Data;
		private int t_DataLen;
		private int t_NthBlock;
		private int t_TotalBlock = 8192;

		/// <summary>
		/// Stores all four arguments as given, with no check that DataLen fits in Data, that
		/// NthBlock is below TotalBlock, or that Data is non-null. For example, (new byte[0], 0, 0,
		/// 0) builds the empty placeholder that DeviceMemoryBlock uses.
		/// </summary>
		public LimMemoryBlock(byte[] Data, int DataLen, int NthBlock, int TotalBlock)
		{
			t_Data = Data;
			t_DataLen = DataLen;
			t_NthBlock = NthBlock;
			t_TotalBlock = TotalBlock;
		}
		/// <summary>
		/// Both Data and the counters stay writable after construction, so one instance can be
		/// refilled in place rather than replaced.
		/// </summary>
		public byte[] Data
		{		
			get{ return t_Data;}
			set{ t_Data = value;}
		}
		public int DataLen
		{		
			get{ return t_DataLen;}
			set{ t_DataLen = value;}
		}
		public int NthBlock
		{		
			get{ return t_NthBlock;}
			set{ t_NthBlock = value;}
		}
		public int TotalBlock
		{		
			get{ return t_TotalBlock;}
			set{ t_TotalBlock = value;}
		}

	}

    /// <summary>
    /// Event arguments describing one TCP connection event for a device. Every property is
    /// get-only, so the values are fixed at construction. The SetupParams and Block objects it
    /// points to can still be changed through their own setters.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class TCPStatus : EventArgs
    {
        /// <summary>
        /// Copies each argument into its field in order. No argument is checked, so SetupParams and
        /// Block may be null and IP may be any string.
        /// </summary>
        public TCPStatus(RendadexDeviceType DeviceType, TcpStatus Status, int SocketID, string IP, int Port, DeviceSetupParams SetupParams, DeviceMemoryBlock Block)
        {
            t_DeviceType = DeviceType;
            t_Status = Status;
            t_SocketID = SocketID;
            t_IP = IP;
            t_Port = Port;
            t_SetupParams = SetupParams;
            t_Block = Block;
        }

        /// <summary>
        /// Records which device kind this event concerns. It tells a consumer whether the OEL or
        /// the PLT member of SetupParams and Block is the relevant one.
        /// </summary>
        private RendadexDeviceType t_DeviceType;
        public RendadexDeviceType DeviceType
        {
            get { return t_DeviceType; }
        }
        private TcpStatus t_Status;
        public TcpStatus Status
        {
            get { return t_Status; }
        }
        private int t_SocketID;
        public int SocketID
        {
            get { return t_SocketID; }
        }
        /// <summary>
        /// The "" default is replaced by the constructor argument, so IP returns whatever the
        /// caller passed, including null.
        /// </summary>
        private string t_IP = "";
        public string IP
        {
            get { return t_IP; }
        }
        private int t_Port;
        public int Port
        {
            get { return t_Port; }
        }


        //Device Parameters - status and setup
        private DeviceSetupParams t_SetupParams = new DeviceSetupParams();
        /// <summary>
        /// The field initializer above is replaced by the constructor argument, so this returns
        /// exactly the object the caller passed, or null if null was passed.
        /// </summary>
        public DeviceSetupParams SetupParams
        {
            get { return t_SetupParams; }
        }
        /// <summary>
        /// Holds the block shared with whoever built this event. Changes made through Block.OEL or
        /// Block.PLT affect that same object.
        /// </summary>
        private DeviceMemoryBlock t_Block;
        public DeviceMemoryBlock Block
        {
            get { return t_Block; }
        }

    }

    /// <summary>
    /// Holds setup data for both device kinds at once. Each member is created when the wrapper is
    /// created, so neither is null by default. Nothing here records which one is in use, so that
    /// must come from the device type held alongside it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class DeviceSetupParams : EventArgs
    {
        /// <summary>
        /// A fresh LimSetupParams, with all strings "", 0 ints and false flags, until a caller
        /// replaces it.
        /// </summary>
        private LimSetupParams _OEL = new LimSetupParams(); 
        public LimSetupParams OEL
        {
            get { return _OEL; }
            set { _OEL = value; }
        }

        /// <summary>
        /// Created with its parameterless constructor so that PLT is also non-null on a new
        /// instance.
        /// </summary>
        private PltSetupParams _PLT = new PltSetupParams();
        public PltSetupParams PLT
        {
            get { return _PLT; }
            set { _PLT = value; }
        }
    }
    /// <summary>
    /// Wraps a memory block for either device kind. Both members start as empty blocks (zero-length
    /// array, all counts 0), so the member not chosen by the constructor reads as empty rather than
    /// null.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class DeviceMemoryBlock : EventArgs
    {
        /// <summary>
        /// The empty default is what the OEL member keeps whenever the constructor is given a
        /// device type other than OEL.
        /// </summary>
        private LimMemoryBlock _OEL = new LimMemoryBlock(new byte[0], 0, 0, 0);
        public LimMemoryBlock OEL
        {
            get { return _OEL; }
            set { _OEL = value; }
        }

        /// <summary>
        /// Same empty default for the PLT member. It stays as is unless the device type is PLT or a
        /// caller replaces it.
        /// </summary>
        private PLTMemoryBlock _PLT = new PLTMemoryBlock(new byte[0], 0, 0, 0);
        public PLTMemoryBlock PLT
        {
            get { return _PLT; }
            set { _PLT = value; }
        }

        /// <summary>
        /// Writes the arguments into the existing default instance of the matching member through
        /// its setters; no new block is created. Example: (OEL, a 256-byte array, 256, 3, 8192)
        /// fills _OEL with that array, 256, 3 and 8192, while _PLT stays (byte[0], 0, 0, 0). A
        /// device type that is neither OEL nor PLT leaves both members empty.
        /// </summary>
        public DeviceMemoryBlock(RendadexDeviceType DevType, byte[] Data, int DataLen, int NthBlock, int TotalBlock)
        {
            // Only one member is filled per construction, so a consumer must read the member that
            // matches the device type it was built with.
            if (DevType == RendadexDeviceType.OEL)
            {
                this._OEL.Data = Data;
                this._OEL.DataLen = DataLen;
                this._OEL.NthBlock = NthBlock;
                this._OEL.TotalBlock = TotalBlock;
            }
            else if (DevType == RendadexDeviceType.PLT)
            {
                this._PLT.Data = Data;
                this._PLT.DataLen = DataLen;
                this._PLT.NthBlock = NthBlock;
                this._PLT.TotalBlock = TotalBlock;
            }
        }
    }

    /// <summary>
    /// A container for stations. Stations is a public field, not a property, so callers can replace
    /// the list or edit it directly. It starts empty, not null.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class StationList
    {
        /// <summary>
        /// Order and duplicates are not controlled here; the list keeps whatever callers add.
        /// </summary>
        public System.Collections.Generic.List<Station> Stations = new System.Collections.Generic.List<Station>();
    }

    /// <summary>
    /// Per-station record combining connection settings, location, latest readings, read progress,
    /// notification options and file generation options. It also holds the device setup and memory
    /// block wrappers for that station.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class Station
    {
        /// <summary>
        /// Starts at -1 rather than 0, so a freshly created Station can be told apart from one that
        /// was given ID 0.
        /// </summary>
        private int _ID = -1;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private bool _Active;
        public bool Active
        {
            get { return _Active; }
            set { _Active = value; }
        }
        /// <summary>
        /// DeviceType text and RendadexDeviceType are stored separately with matching defaults.
        /// Changing one does not update the other.
        /// </summary>
        private string _DeviceType = "OEL-104";
        /// <summary>
        /// Free text with no validation; assigning it does not change RendadexDeviceType.
        /// </summary>
        public string DeviceType
        {
            get { return _DeviceType; }
            set { _DeviceType = value; }
        }
        /// <summary>
        /// Selects which member (OEL or PLT) of SetupParams and Block applies to this station.
        /// </summary>
        private RendadexDeviceType _RendadexDeviceType = RendadexDeviceType.OEL;
        public RendadexDeviceType RendadexDeviceType
        {
            get { return _RendadexDeviceType; }
            set { _RendadexDeviceType = value; }
        }
        private bool _DataTransfer;
        public bool DataTransfer
        {
            get { return _DataTransfer; }
            set { _DataTransfer = value; }
        }
        private string _SetupIdentifier = "";
        public string SetupIdentifier
        {
            get { return _SetupIdentifier; }
            set { _SetupIdentifier = value; }
        }
        private string _Ip = "";
        public string Ip
        {
            get { return _Ip; }
            set { _Ip = value; }
        }
        /// <summary>
        /// Defaults to 80. No range check is made, so 0, negative or out-of-range port numbers are
        /// stored as given.
        /// </summary>
        private int _Port = 80;
        public int Port
        {
            get { return _Port; }
            set { _Port = value; }
        }
        private string _Name = "";
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private string _PhoneNo = "";
        public string PhoneNo
        {
            get { return _PhoneNo; }
            set { _PhoneNo = value; }
        }
        private string _Region = "";
        public string Region
        {
            get { return _Region; }
            set { _Region = value; }
        }
        private string _Basin = "";
        public string Basin
        {
            get { return _Basin; }
            set { _Basin = value; }
        }
        private string _No = "";
        public string No
        {
            get { return _No; }
            set { _No = value; }
        }
        /// <summary>
        /// Latitude and Longitude are decimals starting at 0. Neither has a range check, so
        /// out-of-range coordinates are stored unchanged.
        /// </summary>
        private decimal _Latitude = 0;
        public decimal Latitude
        {
            get { return _Latitude; }
            set { _Latitude = value; }
        }
        private decimal _Longitude = 0;
        public decimal Longitude
        {
            get { return _Longitude; }
            set { _Longitude = value; }
        }
        private string _Level = "";
        public string Level
        {
            get { return _Level; }
            set { _Level = value; }
        }
        private string _Discharge = "";
        public string Discharge
        {
            get { return _Discharge; }
            set { _Discharge = value; }
        }
        private string _Temperature = "";
        public string Temperature
        {
            get { return _Temperature; }
            set { _Temperature = value; }
        }
        private string _Alarm = "";
        public string Alarm
        {
            get { return _Alarm; }
            set { _Alarm = value; }
        }
        /// <summary>
        /// Starts at 0 and is only a stored number: nothing in this class advances it as blocks
        /// arrive.
        /// </summary>
        private int _NextBlockRead = 0;
        public int NextBlockRead
        {
            get { return _NextBlockRead; }
            set { _NextBlockRead = value; }
        }
        private string _LastConnection = "";
        public string LastConnection
        {
            get { return _LastConnection; }
            set { _LastConnection = value; }
        }
        private string _Status = "";
        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        /// <summary>
        /// Defaults to 60. Zero and negative values are not rejected here.
        /// </summary>
        private int _ConnectPeriod = 60;
        public int ConnectPeriod
        {
            get { return _ConnectPeriod; }
            set { _ConnectPeriod = value; }
        }

        //Device Parameters
        private DeviceSetupParams _SetupParams = new DeviceSetupParams();
        public DeviceSetupParams SetupParams
        {
            get { return _SetupParams; }
            set { _SetupParams = value; }
        }

        /// <summary>
        /// A new station starts with an empty OEL block, whatever RendadexDeviceType is later set
        /// to.
        /// </summary>
        private DeviceMemoryBlock _Block = new DeviceMemoryBlock(RendadexDeviceType.OEL, new byte[0], 0, 0, 0);
        /// <summary>
        /// Replacing Block swaps the whole wrapper. Code still holding the old wrapper keeps a
        /// reference to the old data.
        /// </summary>
        public DeviceMemoryBlock Block
        {
            get { return _Block; }
            set { _Block = value; }
        }

        //EMail
        private System.Collections.Generic.List<string> _Emails = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Starts as an empty list. The setter accepts any list, including null, and duplicate
        /// addresses are not filtered.
        /// </summary>
        public System.Collections.Generic.List<string> Emails
        {
            get { return _Emails; }
            set { _Emails = value; }
        }
        /// <summary>
        /// The alarm and periodic notification flags both default to false and are independent of
        /// each other.
        /// </summary>
        private bool _EmailNotifyOnAlarm = false;
        public bool EmailNotifyOnAlarm
        {
            get { return _EmailNotifyOnAlarm; }
            set { _EmailNotifyOnAlarm = value; }
        }
        private bool _EmailNotifyOnNperiod = false;
        public bool EmailNotifyOnNperiod
        {
            get { return _EmailNotifyOnNperiod; }
            set { _EmailNotifyOnNperiod = value; }
        }
        /// <summary>
        /// The counter starts at 1 and nothing here increments or resets it.
        /// </summary>
        private int _EmailNotifyOnNperiodCounter = 1;
        public int EmailNotifyOnNperiodCounter
        {
            get { return _EmailNotifyOnNperiodCounter; }
            set { _EmailNotifyOnNperiodCounter = value; }
        }

        //Automatically generate dsidata format importable files parameters
        private int _TotalSuccesfullDataTransfer = 1;
        /// <summary>
        /// Starts at 1, not 0, and is only stored. Any counting is done by the code that writes it.
        /// </summary>
        public int TotalSuccesfullDataTransfer
        {
            get { return _TotalSuccesfullDataTransfer; }
            set { _TotalSuccesfullDataTransfer = value; }
        }
        private bool _AutoGenerateUserFiles = false;
        public bool AutoGenerateUserFiles
        {
            get { return _AutoGenerateUserFiles; }
            set { _AutoGenerateUserFiles = value; }
        }      
        /// <summary>
        /// The default is a verbatim string, so its backslash is taken literally. The path is not
        /// checked for existence or format.
        /// </summary>
        private string _AutoGenerateUserFiles_MainDirectory = @"C:\DSIDATA";
        public string AutoGenerateUserFiles_MainDirectory
        {
            get { return _AutoGenerateUserFiles_MainDirectory; }
            set { _AutoGenerateUserFiles_MainDirectory = value; }
        }
        /// <summary>
        /// The format defaults to DSIDATA, matching the default directory.
        /// </summary>
        private AutoGenerateUserFilesFormat _AutoGenerateUserFiles_GenerationFormat = AutoGenerateUserFilesFormat.DSIDATA;
        public AutoGenerateUserFilesFormat AutoGenerateUserFiles_GenerationFormat
        {
            get { return _AutoGenerateUserFiles_GenerationFormat; }
            set { _AutoGenerateUserFiles_GenerationFormat = value; }
        }
        /// <summary>
        /// Each file-name add-in is a flag paired with a text. The flag decides inclusion and the
        /// text is stored separately, so disabling the flag keeps the text. Two of the three are
        /// enabled by default, with "A" and "D".
        /// </summary>
        private bool _AutoGenerateUserFiles_StType_AddInIncluded = true;
        public bool AutoGenerateUserFiles_StType_AddInIncluded
        {
            get { return _AutoGenerateUserFiles_StType_AddInIncluded; }
            set { _AutoGenerateUserFiles_StType_AddInIncluded = value; }
        }
        /// <summary>
        /// Default add-in text "A" for the first pair; the setter accepts any string, including
        /// empty.
        /// </summary>
        private string _AutoGenerateUserFiles_FileNameAddInFor_StType = "A";
        public string AutoGenerateUserFiles_FileNameAddInFor_StType
        {
            get { return _AutoGenerateUserFiles_FileNameAddInFor_StType; }
            set { _AutoGenerateUserFiles_FileNameAddInFor_StType = value; }
        }
        private bool _AutoGenerateUserFiles_CorpType_AddInIncluded = true;
        public bool AutoGenerateUserFiles_CorpType_AddInIncluded
        {
            get { return _AutoGenerateUserFiles_CorpType_AddInIncluded; }
            set { _AutoGenerateUserFiles_CorpType_AddInIncluded = value; }
        }
        /// <summary>
        /// Default add-in text "D" for the second pair; it has no effect unless the matching flag
        /// is true.
        /// </summary>
        private string _AutoGenerateUserFiles_FileNameAddInFor_CorpType = "D";
        public string AutoGenerateUserFiles_FileNameAddInFor_CorpType
        {
            get { return _AutoGenerateUserFiles_FileNameAddInFor_CorpType; }
            set { _AutoGenerateUserFiles_FileNameAddInFor_CorpType = value; }
        }
        /// <summary>
        /// This third pair is the only one disabled by default, and its text starts empty.
        /// </summary>
        private bool _AutoGenerateUserFiles_SpecialType_AddInIncluded = false;
        public bool AutoGenerateUserFiles_SpecialType_AddInIncluded
        {
            get { return _AutoGenerateUserFiles_SpecialType_AddInIncluded; }
            set { _AutoGenerateUserFiles_SpecialType_AddInIncluded = value; }
        }
        /// <summary>
        /// Any text is stored; it is used only when the flag above is set.
        /// </summary>
        private string _AutoGenerateUserFiles_FileNameAddInFor_SpecialType = "";
        public string AutoGenerateUserFiles_FileNameAddInFor_SpecialType
        {
            get { return _AutoGenerateUserFiles_FileNameAddInFor_SpecialType; }
            set { _AutoGenerateUserFiles_FileNameAddInFor_SpecialType = value; }
        }


        /// <summary>
        /// Three free-text strings starting as ""; this class gives them no meaning and does no
        /// checks.
        /// </summary>
        private string _ListViewUserString_1 = "";
        public string ListViewUserString_1
        {
            get { return _ListViewUserString_1; }
            set { _ListViewUserString_1 = value; }
        }
        private string _ListViewUserString_2 = "";
        public string ListViewUserString_2
        {
            get { return _ListViewUserString_2; }
            set { _ListViewUserString_2 = value; }
        }
        private string _ListViewUserString_3 = "";
        public string ListViewUserString_3
        {
            get { return _ListViewUserString_3; }
            set { _ListViewUserString_3 = value; }
        }

        /// <summary>
        /// Stored separately from Level, which is also a string. Setting one does not change the
        /// other.
        /// </summary>
        private string _Level_Unit = "";
        public string Level_Unit
        {
            get { return _Level_Unit; }
            set { _Level_Unit = value; }
        }
    }
}
