/*
 * Presents the OPN-2001 scanner's settings as an editable property grid. The grid is built from
 * the Description table of ParamInfo entries, each giving a parameter's name, number, editor kind
 * and default. Loading the form arms a one-second timer, and its first tick disarms it and calls
 * loadScannerProps. That method clears the grid and adds one item per supported entry, reading the
 * current value from a byte buffer indexed by ParamNumber and tagging the item with its ParamInfo.
 * On each edit, Properties_PropertyValueChanged reads that tag to keep numeric values inside their
 * range. Apply prints the items through SaveProperties, Set Factory Defaults re-arms the timer for
 * another load, Cancel closes the form, and loadExample fills the grid with unrelated sample
 * properties instead.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using OP2001ScanWedge;

namespace OP2001ScanWedge
{
  /// <summary>
  /// Dialog that owns both the parameter table and the grid. Properties.Item stays empty until the
  /// form has loaded and timerReadData has fired once.
  /// </summary>
  public class PropGridDlgScannerConfig : Form
  {
    [Serializable]
    public enum MyEnum { FirstEntry, SecondEntry, ThirdEntry };

    /// <summary>
    /// Pairs a display text with an integer value. loadExample binds an array of these as a list
    /// source, showing Text and storing Value.
    /// </summary>
    [Serializable()]
    public class MyOwnClass
    {
      string sText;
      int iValue = 0;
      public MyOwnClass(string Text, int Value)
      {
        sText = Text;
        iValue = Value;
      }
      public int Value
      {
        get { return iValue; }
        set { iValue = value; }
      }
      public string Text
      {
        get { return sText; }
        set { sText = value; }
      }
    }
    /// <summary>
    /// Describes one scanner parameter: its display name, its number (also its index into the byte
    /// buffer read by loadScannerProps), the grid editor kind and a default. Which field holds the
    /// default depends on the constructor used. BoolEnabledDisabled entries keep it in
    /// BoolDefaultValue, while list and range entries box it into ListProp.
    /// </summary>
    [Serializable()]    
    public class ParamInfo
    {
      /// <summary>
      /// Grid value for on/off parameters. loadScannerProps maps a stored byte of 0 to Disabled and
      /// any other byte to Enabled.
      /// </summary>
      public enum OPN_BoolEnabledDisabled
      {
        Disabled = 0,
        Enabled = 1,
      }

      /// <summary>
      /// Chooses the branch loadScannerProps takes for an entry. Types with no branch of their own
      /// (notSet, Numeric, BoolYesNo) fall to the final else and are shown as the byte's number in
      /// text.
      /// </summary>
      public enum OPNParamType
      {
        notSet,
        Numeric,
        BoolEnabledDisabled,
        BoolYesNo,
        NumericRange,
        ListUPCAddons,
        ListUPCPreambles,
        ListRejectRedundant,
        ListDeleteOps,
        ListGoodDecode,
        ListGS1Databar,
        ListLaserMode
      }

      /// <summary>
      /// These numbers double as indexes into the addons string array in loadScannerProps, so 2
      /// selects "2=Both". Keep them 0 to 2 and in the same order as that array.
      /// </summary>
      public enum OPN_UPCAddons
      {
        NoAddon = 0, //"0=No Addon",
        AddonOnly = 1, //"1=Addon Only",
        Both = 2 // "2=Both"
      }
      public enum OPN_UPC_Preambles
      {
        None = 0,
        SystemChar = 1,
        SysCharAndCountryCode = 2
      }

      //0=allow same barcode to be stored consecutively.
      //1=means that a code is allowed only if the previous code is not the same.
      //2= means that a code is allowed only if none of the previous codes are the same.
      public enum OPN_RejectRedundant
      {
        AllAllowed = 0, //"0=allow same barcode to be stored consecutively.
        NotTwoConsecutiveInputs = 1, //"1=means that a code is allowed only if the previous code is not the same
        AllUnique = 2 //"2= means that a code is allowed only if none of the previous codes are the same
      }

      // Value Additional Data     
      //       |7|6|5|4|3|2|1|0|
      //       | | | | | | | | +-- 0 - Allow same barcode to be stored consecutively (redundant allowed).
      //       | | | | | | | |     1 - Allow only if last code differs.
      //       | | | | | | | |     2 - Allow only if none of the previous codes were read.
      //       | | | | | | | +---- 1 - Clear data in memory before upload.
      //       | | | | | | +------ On How many memory boundaries to return from top.
      //       | | | | | +-------- On if Data current.  Off if approaching memory full.
      //       | | | | +---------- On if Data current.  Off if approaching memory low.
      //       | | | +------------ On determines Delete key operation when activated. (0=ON, 1=OFF)
      //       | | +-------------- On determines operation of the Clear All. (0=ON, 1=OFF)
      //       | +---------------- On determines operation of the Set Default. (0=ON, 1=OFF)
      //       +------------------ On determines size of the data to be uploaded. 0=16bit, 1=8bits.
      public enum OPN_DeleteOps
      {
        /// <summary>
        /// Member names read as three bits, each set bit meaning ON: bit 0 is Clear All, bit 1 is
        /// Delete and bit 2 is Set Default. For example, 5 is binary 101, so Clear All and Set
        /// Default are ON and Delete is OFF.
        /// </summary>
        Delete_OFF_ClearAll_OFF_SetDefault_OFF = 0,
        Delete_OFF_ClearAll_ON_SetDefault_OFF = 1,
        Delete_ON_ClearAll_OFF_SetDefault_OFF = 2,
        Delete_ON_ClearAll_ON_SetDefault_OFF = 3,
        Delete_OFF_ClearAll_OFF_SetDefault_ON = 4,
        Delete_OFF_ClearAll_ON_SetDefault_ON = 5,
        Delete_ON_ClearAll_OFF_SetDefault_ON = 6,
        Delete_ON_ClearAll_ON_SetDefault_ON = 7
      }

      //00=Off; 01=GS1 DataBar-14 (outside only); 10=GS1 DataBar Limited only; 11=Both(C0=0) or GS1 DataBar-14 outside only (C0=1)
      public enum OPN_GS1Databar
      {
        /// <summary>
        /// Names combine three flags: 1 is Limited, 2 is DataBar and 4 is Expanded. For example, 3
        /// = 1 + 2 enables DataBar and Limited, 6 = 2 + 4 enables DataBar and Expanded, and 7
        /// enables all three.
        /// </summary>
        Disable = 0, 
        EnableGS1DatabarLimited = 1, 
        EnableGS1Databar = 2,
        EnableGS1DatabarAndLimited = 3, 
        EnableGS1DatabarExpanded = 4, 
        EnableGS1DatabarLimitedAndExp = 5, 
        EnableGS1DatabarAndExpanded = 6,
        EnableGS1DatabarAllSymbologies = 7,
      }

      /// <summary>
      /// The member value times 250 gives the time, so 4 means 1000 ms. There is no member for 0,
      /// so a stored 0 has no name to show.
      /// </summary>
      public enum OPN_GoodDecodeTiming {
         Time_250ms = 1,
         Time_500ms = 2,
         Time_750ms = 3,
         Time_1000ms = 4
      }

      public enum OPN_LaserModes {
        LaserModeNormal = 0,
        LaserModeAimingHelp = 1,
        LaserModeSmallLaser = 2,
      }

      /// <summary>
      /// Default boxed as an object: an enum member for list types, or an int for NumericRange.
      /// loadScannerProps unboxes it with a cast to that enum or to int, and any other cast throws
      /// InvalidCastException.
      /// </summary>
      object listProp;
      /// <summary>
      /// Set only by the on/off constructor. Entries built by any other constructor keep Disabled,
      /// the enum's zero value.
      /// </summary>
      OPN_BoolEnabledDisabled _BoolDefaultValue;
      string _Parameter;
      string _Descriptor;
      OPNParamType _ParamEnumType;
      int _ParamNumber;
      /// <summary>
      /// Starts at -1 in every constructor. loadScannerProps takes current values from its byte
      /// buffer, not from here.
      /// </summary>
      int _ParamValue;
      /// <summary>
      /// Inclusive lower bound for NumericRange entries, checked in Properties_PropertyValueChanged
      /// together with _HiRange. Both stay 0 for entries built by other constructors.
      /// </summary>
      int _LowRange = 0;
      int _HiRange = 0;
      /// <summary>
      /// When true, loadScannerProps gives the entry no grid item at all. Only the four-argument
      /// constructor sets it.
      /// </summary>
      bool _BoolUnsuported = false;


      /// <summary>
      /// Minimal entry: the type stays notSet and no default is stored.
      /// </summary>
      public ParamInfo(string Par, int Num)
      {
        this._Parameter = Par;
        this._ParamNumber = Num;
        this._ParamValue = -1;
        this._Descriptor = "";
        this._ParamEnumType = OPNParamType.notSet;        
      }

      public ParamInfo(string Par, int Num, string descriptor)
      {
        this._Parameter = Par;
        this._ParamNumber = Num;
        this._ParamValue = -1;
        this._Descriptor = descriptor;
        this._ParamEnumType = OPNParamType.notSet;        
      }

      /// <summary>
      /// The table uses this form with true for parameters the grid must leave out.
      /// </summary>
      public ParamInfo(string Par, int Num, string descriptor, bool Unsuported)
      {
        this._Parameter = Par;
        this._ParamNumber = Num;
        this._ParamValue = -1;
        this._Descriptor = descriptor;
        this._ParamEnumType = OPNParamType.notSet;
        this._BoolUnsuported = Unsuported;
      }

      /// <summary>
      /// On/off entry whose default goes to BoolDefaultValue; ListProp stays null.
      /// </summary>
      public ParamInfo(string Par, int Num, string descriptor, OPNParamType tipus, OPN_BoolEnabledDisabled defaultValue)
      {
        this._Parameter = Par;
        this._ParamNumber = Num;
        this._ParamValue = -1;
        this._Descriptor = descriptor;
        this._ParamEnumType = tipus;
        this._BoolDefaultValue = defaultValue;        
      }
      /// <summary>
      /// List entry. indexValue is the default enum member, kept boxed in ListProp so
      /// loadScannerProps can cast it back to the same enum.
      /// </summary>
      public ParamInfo(string Par, int Num, string descriptor, OPNParamType tipus, object indexValue)
      {
        this._Parameter = Par;
        this._ParamNumber = Num;
        this._ParamValue = -1;
        this._Descriptor = descriptor;
        this._ParamEnumType = tipus;
        listProp = indexValue;
      }
      /// <summary>
      /// Range entry: LowRange and HiRange are the inclusive bounds enforced on edit, and
      /// DefaultValue is boxed as an int into ListProp. For example, Scanner On-Time gets 10 to 100
      /// with default 30.
      /// </summary>
      public ParamInfo(string Par, int Num, string descriptor, OPNParamType tipus, int LowRange, int HiRange, int DefaultValue)
      {
        this._Parameter = Par;
        this._ParamNumber = Num;
        this._ParamValue = -1;
        this._Descriptor = descriptor;
        this._ParamEnumType = tipus;
        this._LowRange = LowRange;
        this._HiRange = HiRange;
        listProp = DefaultValue;
      }

      public int LowRange {
        get { return _LowRange; }
        set { _LowRange = value; }
      }
      public int HiRange
      {
        get { return _HiRange; }
        set { _HiRange = value; }
      }
      /// <summary>
      /// Shared slot whose content type depends on ParamEnumType; readers must cast to the type the
      /// matching constructor stored.
      /// </summary>
      public object ListProp
      {
        get { return listProp; }
        set { listProp = value; }
      }
      public bool BoolUnsuported
      {
        get { return _BoolUnsuported; }
        set { _BoolUnsuported = value; }
      }
      public OPN_BoolEnabledDisabled BoolDefaultValue
      {
        get { return _BoolDefaultValue; }
        set { _BoolDefaultValue = value; }
      }
      public string Parameter
      {
        get { return _Parameter; }
        set { _Parameter = value; }
      }
      public string Descriptor
      {
        get { return _Descriptor; }
        set { _Descriptor = value; }
      }
      public OPNParamType ParamEnumType
      {
        get { return _ParamEnumType; }
        set { _ParamEnumType = value; }
      }
      public int ParamNumber
      {
        get { return _ParamNumber; }
        set { _ParamNumber = value; }
      }
      public int ParamValue
      {
        get { return _ParamValue; }
        set { _ParamValue = value; }
      }
    }

    /// <summary>
    /// Parameter table in display order. The grid lists supported entries in this order because
    /// PropertySort is NoSort. Each ParamNumber indexes the 100-byte buffer in loadScannerProps, so
    /// it must stay below 100, but the numbers need not be consecutive.
    /// </summary>
    ParamInfo[] Description = new ParamInfo[]
      {
          new ParamInfo("Code 39", 31, "", ParamInfo.OPNParamType.BoolEnabledDisabled, ParamInfo.OPN_BoolEnabledDisabled.Enabled),
          new ParamInfo("UPC", 9, "UPC & EAN", ParamInfo.OPNParamType.BoolEnabledDisabled, ParamInfo.OPN_BoolEnabledDisabled.Enabled),
          new ParamInfo("Code128", 8, "", ParamInfo.OPNParamType.BoolEnabledDisabled, ParamInfo.OPN_BoolEnabledDisabled.Enabled),
          new ParamInfo("Code 39 Full ASCII", 54, "", ParamInfo.OPNParamType.BoolEnabledDisabled, ParamInfo.OPN_BoolEnabledDisabled.Disabled),

          new ParamInfo("UPC Addon", 53, "", ParamInfo.OPNParamType.ListUPCAddons, ParamInfo.OPN_UPCAddons.Both),

          new ParamInfo("Convert  UPCE to UPCA", 41, "", ParamInfo.OPNParamType.BoolEnabledDisabled, ParamInfo.OPN_BoolEnabledDisabled.Disabled),
          new ParamInfo("Convert EAN8 to EAN13", 42,  "Add zero's but do not change the code type", ParamInfo.OPNParamType.BoolEnabledDisabled, ParamInfo.OPN_BoolEnabledDisabled.Disabled),
          new ParamInfo("Convert EAN8 to EAN13 Type", 55, "Add zero's and change code type to EAN13", ParamInfo.OPNParamType.BoolEnabledDisabled, ParamInfo.OPN_BoolEnabledDisabled.Disabled),
          new ParamInfo("UPC-A Transmit Check Digit", 43, "", ParamInfo.OPNParamType.BoolEnabledDisabled, ParamInfo.OPN_BoolEnabledDisabled.Enabled),
          new ParamInfo("UPC-E Transmit Check Digit", 44, "", ParamInfo.OPNParamType.BoolEnabledDisabled, ParamInfo.OPN_BoolEnabledDisabled.Enabled),
          new ParamInfo("Code 39 Check Digit", 46, "", ParamInfo.OPNParamType.BoolEnabledDisabled, ParamInfo.OPN_BoolEnabledDisabled.Disabled),
          new ParamInfo("Transmit Code 39 Check Digit", 45, "", ParamInfo.OPNParamType.BoolEnabledDisabled, ParamInfo.OPN_BoolEnabledDisabled.Disabled),
          
          new ParamInfo("UPCE Preamble", 37, "0=None    1=System char    2=System + country code", ParamInfo.OPNParamType.ListUPCPreambles, ParamInfo.OPN_UPC_Preambles.SystemChar),
          new ParamInfo("UPCA Preamble", 36, "0=None    1=System char    2=System + country code", ParamInfo.OPNParamType.ListUPCPreambles, ParamInfo.OPN_UPC_Preambles.SystemChar),
          
          new ParamInfo("EAN 128", 52, "", ParamInfo.OPNParamType.BoolEnabledDisabled, ParamInfo.OPN_BoolEnabledDisabled.Enabled),
          new ParamInfo("Coupon Code", 56, "Unsuported", ParamInfo.OPNParamType.BoolEnabledDisabled, ParamInfo.OPN_BoolEnabledDisabled.Enabled),
          new ParamInfo("Interleaved 2of5", 58, "", ParamInfo.OPNParamType.BoolEnabledDisabled, ParamInfo.OPN_BoolEnabledDisabled.Enabled),
          new ParamInfo("Interleaved 2of5  Check Digit", 65, "", ParamInfo.OPNParamType.BoolEnabledDisabled, ParamInfo.OPN_BoolEnabledDisabled.Disabled),
          new ParamInfo("Transmit Interleaved 2of5 Check Digit", 64,  "", ParamInfo.OPNParamType.BoolEnabledDisabled, ParamInfo.OPN_BoolEnabledDisabled.Disabled),
          
          new ParamInfo("Interleaved Length 1", 59, "", ParamInfo.OPNParamType.NumericRange, 0, 30, 14),
          new ParamInfo("Interleaved Length 2", 60, "", ParamInfo.OPNParamType.NumericRange, 0, 30, 0),
          
          new ParamInfo("Convert ITF14 to EAN 13", 63,  "", ParamInfo.OPNParamType.BoolEnabledDisabled, ParamInfo.OPN_BoolEnabledDisabled.Disabled),
          
          new ParamInfo("Industrial 2of5 ", 57, "", ParamInfo.OPNParamType.BoolEnabledDisabled, ParamInfo.OPN_BoolEnabledDisabled.Disabled),
          new ParamInfo("Industrial 2of5 Length 1", 61, "", ParamInfo.OPNParamType.NumericRange, 0, 30, 12),
          new ParamInfo("Industrial 2of5 Length 2", 62, "", ParamInfo.OPNParamType.NumericRange, 0, 30, 0),

          new ParamInfo("UPC/EAN Security level", 47, "Unsuported parameter", true),
          new ParamInfo("UPC/EAN Supplemental Redundancy", 48, "# of times to decode UPC/EAN barcode without addon.", ParamInfo.OPNParamType.NumericRange, 2, 20, 2),

          
          new ParamInfo("Scanner On-Time", 17, "1 sec. – 10 sec. in 100 msec increments.", ParamInfo.OPNParamType.NumericRange, 10, 100, 30),
          new ParamInfo("Comm Awake Time", 32, "Unsuported parameter", true),
          new ParamInfo("Baud Rate ", 13, "Unsuported parameter", true),
          new ParamInfo("Baud Switch Delay", 29, "Unsuported parameter", true),
          new ParamInfo("Reset Baud Rates", 28, "Unsuported parameter", true),

          new ParamInfo("Reject Redundant Barcode", 4, "0=allow same barcode to be stored consecutively.    1=means that a code is allowed only if the previous code is not the same.   2= means that a code is allowed only if none of the previous codes are the same.", ParamInfo.OPNParamType.ListRejectRedundant, ParamInfo.OPN_RejectRedundant.AllAllowed),
          new ParamInfo("Host Connect Beep ", 10,  "", ParamInfo.OPNParamType.BoolEnabledDisabled, ParamInfo.OPN_BoolEnabledDisabled.Enabled),
          new ParamInfo("Host Complete Beep", 11, "", ParamInfo.OPNParamType.BoolEnabledDisabled, ParamInfo.OPN_BoolEnabledDisabled.Enabled),
          new ParamInfo("Low-Battery Indication", 7, "Unsuported parameter", true),
          new ParamInfo("Auto Clear", 15, "Clear barcodes after upload. (default - disabled - handled by OPN2001 Software Wedge)", ParamInfo.OPNParamType.BoolEnabledDisabled, ParamInfo.OPN_BoolEnabledDisabled.Disabled),
          new ParamInfo("Delete Enable", 33, "Determines operation of the Delete key, the Clear All and Set All Default functions.", ParamInfo.OPNParamType.ListDeleteOps, ParamInfo.OPN_DeleteOps.Delete_ON_ClearAll_ON_SetDefault_ON),
          new ParamInfo("Data Protection", 49, "Unsuported parameter", true),
          new ParamInfo("Memory Full Indication", 50, "Unsuported parameter", true),
          new ParamInfo("Memory Low Indication", 51, "Unsuported parameter", true),

          new ParamInfo("Max Barcode Length", 34, "", ParamInfo.OPNParamType.NumericRange, 1, 99, 30),
          //           250, 500, 750, 1000 ms
          new ParamInfo("Good Decode LED On Time", 30, "Range 250 ms. to 1 sec. in 250msec. Increments", ParamInfo.OPNParamType.ListGoodDecode, ParamInfo.OPN_GoodDecodeTiming.Time_1000ms),
          new ParamInfo("Store RTC timestamp", 35, "Store Real Time Clock data", ParamInfo.OPNParamType.BoolEnabledDisabled, ParamInfo.OPN_BoolEnabledDisabled.Enabled),
          new ParamInfo("ASCII mode", 79, "Unsuported parameter", true),
          new ParamInfo("Beeper Toggle", 85, "Allows user to toggle beeper On/Off with the scan key", ParamInfo.OPNParamType.BoolEnabledDisabled, ParamInfo.OPN_BoolEnabledDisabled.Enabled),
          new ParamInfo("Beeper ON/OFF", 87, "Enables or disables the beeper.", ParamInfo.OPNParamType.BoolEnabledDisabled, ParamInfo.OPN_BoolEnabledDisabled.Enabled),
          
          new ParamInfo("Buzzer Volume", 2, "Range -> 0: Off, 1: Loudest .. 5: Softest", ParamInfo.OPNParamType.NumericRange, 0, 5, 1),

          new ParamInfo("Buzzer Auto On", 86, "Unsuported parameter", true),

          new ParamInfo("GS1-DataBar", 20, "CC-Council.org, has renamed the Reduced Space Symbology (RSS) barcode to the GS1 Databar.", ParamInfo.OPNParamType.ListGS1Databar, ParamInfo.OPN_GS1Databar.Disable),
          new ParamInfo("Aiming ON-Time", 19, "", ParamInfo.OPNParamType.NumericRange, 10, 100, 30),

          new ParamInfo("Laser Mode", 5, "", ParamInfo.OPNParamType.ListLaserMode, ParamInfo.OPN_LaserModes.LaserModeNormal)
      };


    /// <summary>
    /// Extended property grid whose Item collection loadScannerProps and loadExample each rebuild
    /// from scratch. Every scanner item's Tag points back to its ParamInfo.
    /// </summary>
    private PropertyGridPlusNS.PropertyGridEx Properties;
    /// <summary>
    /// Designer container. It owns timerReadData, so disposing it also disposes the timer.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Label lblTitleConfiguration;
    /// <summary>
    /// One-shot delay. It is armed on load and by the Defaults button, and disables itself on its
    /// first tick, so each arming causes exactly one reload after its 1000 ms interval.
    /// </summary>
    private System.Windows.Forms.Timer timerReadData;
    private System.Windows.Forms.ProgressBar progressBar1;
    private System.Windows.Forms.Button CtrlConfigure;
    private System.Windows.Forms.Button CtrlDefaults;
    private System.Windows.Forms.Button CtrlCancel;
    private System.Windows.Forms.Button CtrlLoadCfgFromFile;
    private System.Windows.Forms.Button CtrlSaveCfgToFile;

    public PropGridDlgScannerConfig()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Releases the designer components, timer included, before the base form's own cleanup.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// The grid is not filled inside the Load event. The fill waits for timerReadData's first tick,
    /// one interval later.
    /// </summary>
    private void PropGridDlgPlus_Load(object sender, EventArgs e) {
      timerReadData.Enabled = true;
    
    }
        
    /// <summary>
    /// Rebuilds the grid from Description. For each supported entry it picks an editor by
    /// ParamEnumType, takes the current value from the byte buffer at ParamNumber, sets
    /// DefaultValue from the table and tags the item with its ParamInfo. The Clear call lets this
    /// run again without duplicating items.
    /// </summary>
    public void loadScannerProps()
    {
      this.Properties.ShowCustomProperties = true;
      // This clear all the entries currently in the properties          
      this.Properties.Item.Clear();
      
      // Read at ParamNumber for every supported entry, so its length of 100 caps parameter numbers
      // at 99.
      byte[] paramValue = new byte[100]; 
      progressBar1.Visible = true;
      
      // With Value 2 and Step 3, the bar reaches 100 after 33 steps (2 + 3 × 33 = 101, held at
      // Maximum). A table longer than that shows a full bar before the loop ends.
      try
      {
        progressBar1.Minimum = 0;
        progressBar1.Value = 2;
        progressBar1.Step = 3;
        progressBar1.Maximum = 100;
      }
      catch (Exception)
      {
        progressBar1.Step = 3;
      }

      foreach (ParamInfo currentProp in Description)
      {
        try
        {
          // Steps once per table entry, including unsupported entries that add no item.
          progressBar1.PerformStep();
          
        }
        finally
        {
        }

        // Unsupported entries get no item and no Tag, so they can never be edited, range-checked
        // or printed by SaveProperties.
        if (currentProp.BoolUnsuported == false) {
          //radni elementi

          if (currentProp.ParamEnumType == ParamInfo.OPNParamType.BoolEnabledDisabled)
          {


            {
              // Comparing the byte's text with "0" is the same as testing the byte for zero. A 0
              // gives Disabled, and any other byte, such as 2, gives Enabled.
              if (string.Format("{0}", paramValue[currentProp.ParamNumber]).Equals("0"))
              {
                Properties.Item.Add(string.Format("{0}", currentProp.Parameter), ParamInfo.OPN_BoolEnabledDisabled.Disabled, false, "OPN-2001 Scanner Properties", currentProp.Descriptor, true);
              }
              else
              {
                Properties.Item.Add(string.Format("{0}", currentProp.Parameter), ParamInfo.OPN_BoolEnabledDisabled.Enabled, false, "OPN-2001 Scanner Properties", currentProp.Descriptor, true);
              }
              // The default comes from BoolDefaultValue here rather than ListProp, because the
              // on/off constructor stores it there.
              Properties.Item[Properties.Item.Count - 1].DefaultValue = currentProp.BoolDefaultValue;
            }
          }
            else //non bool elementi
            {

              if (currentProp.ParamEnumType == ParamInfo.OPNParamType.ListUPCAddons)
              {
                // Each string's index equals its OPN_UPCAddons value, so the stored byte selects
                // its text directly, and a byte above 2 would throw IndexOutOfRangeException. The
                // same array also serves as the item's choice list.
                string[] addons = { "0=No Addon", "1=Addon Only", "2=Both" };
                Properties.Item.Add(string.Format("{0}", currentProp.Parameter), addons[paramValue[currentProp.ParamNumber]], false, "OPN-2001 Scanner Properties", currentProp.Descriptor, true);
                Properties.Item[Properties.Item.Count - 1].Choices = new PropertyGridPlusNS.CustomChoices(addons, true);
                // ListProp holds a boxed OPN_UPCAddons, which unboxes as int, so a default of Both
                // gives index 2 and the text "2=Both".
                Properties.Item[Properties.Item.Count - 1].DefaultValue = addons[(int)currentProp.ListProp];
              }

              else if (currentProp.ParamEnumType == ParamInfo.OPNParamType.ListUPCPreambles)
              {
                // The byte is cast straight to the enum. A byte with no matching member does not
                // throw, and the grid shows its number instead of a name.
                Properties.Item.Add(string.Format("{0}", currentProp.Parameter), (ParamInfo.OPN_UPC_Preambles)paramValue[currentProp.ParamNumber], false, "OPN-2001 Scanner Properties", currentProp.Descriptor, true);
                // The cast must name the same enum the table boxed into ListProp, or the unboxing
                // throws.
                Properties.Item[Properties.Item.Count - 1].DefaultValue = (ParamInfo.OPN_UPC_Preambles)currentProp.ListProp;
              }

              else if (currentProp.ParamEnumType == ParamInfo.OPNParamType.ListRejectRedundant)
              {
                Properties.Item.Add(string.Format("{0}", currentProp.Parameter), (ParamInfo.OPN_RejectRedundant)paramValue[currentProp.ParamNumber], false, "OPN-2001 Scanner Properties", currentProp.Descriptor, true);
                Properties.Item[Properties.Item.Count - 1].DefaultValue = (ParamInfo.OPN_RejectRedundant)currentProp.ListProp;
              }
              else if (currentProp.ParamEnumType == ParamInfo.OPNParamType.ListDeleteOps)
              {               
                  Properties.Item.Add(string.Format("{0}", currentProp.Parameter), (ParamInfo.OPN_DeleteOps)paramValue[currentProp.ParamNumber], false, "OPN-2001 Scanner Properties", currentProp.Descriptor, true);
                  Properties.Item[Properties.Item.Count - 1].DefaultValue = (ParamInfo.OPN_DeleteOps)currentProp.ListProp;
              }
              else if (currentProp.ParamEnumType == ParamInfo.OPNParamType.ListGoodDecode)
              {
                // A stored 0 has no OPN_GoodDecodeTiming member, so it appears as a bare 0.
                Properties.Item.Add(string.Format("{0}", currentProp.Parameter), (ParamInfo.OPN_GoodDecodeTiming)paramValue[currentProp.ParamNumber], false, "OPN-2001 Scanner Properties", currentProp.Descriptor, true);
                Properties.Item[Properties.Item.Count - 1].DefaultValue = (ParamInfo.OPN_GoodDecodeTiming)currentProp.ListProp;
              }
              else if (currentProp.ParamEnumType == ParamInfo.OPNParamType.ListGS1Databar)
              {
                // Bytes 0 to 7 all map to named members, since the enum covers every three-flag
                // combination.
                Properties.Item.Add(string.Format("{0}", currentProp.Parameter), (ParamInfo.OPN_GS1Databar)paramValue[currentProp.ParamNumber], false, "OPN-2001 Scanner Properties", currentProp.Descriptor, true);
                Properties.Item[Properties.Item.Count - 1].DefaultValue = (ParamInfo.OPN_GS1Databar)currentProp.ListProp;
              }
              else if (currentProp.ParamEnumType == ParamInfo.OPNParamType.ListLaserMode)
              {
                Properties.Item.Add(string.Format("{0}", currentProp.Parameter), (ParamInfo.OPN_LaserModes)paramValue[currentProp.ParamNumber], false, "OPN-2001 Scanner Properties", currentProp.Descriptor, true);
                Properties.Item[Properties.Item.Count - 1].DefaultValue = (ParamInfo.OPN_LaserModes)currentProp.ListProp;
              }
              //------------------------------
              else if (currentProp.ParamEnumType == ParamInfo.OPNParamType.NumericRange) {
                // The byte is widened to int so the stored value matches the (int) cast in
                // Properties_PropertyValueChanged. The range is added to the description text, for
                // example "Accepted Range: 2 to 20" for Supplemental Redundancy.
                Properties.Item.Add(string.Format("{0}", currentProp.Parameter), (int)paramValue[currentProp.ParamNumber], false, "OPN-2001 Scanner Properties", currentProp.Descriptor + string.Format("\r\nAccepted Range: {0} to {1}", currentProp.LowRange, currentProp.HiRange), true);
                Properties.Item[Properties.Item.Count - 1].DefaultValue = (int)currentProp.ListProp;
              }
              

              else {
                 // Fallback for types without a branch: the byte is stored as a string, so neither
                 // the range check nor a choice list applies.
                 Properties.Item.Add(string.Format("{0}", currentProp.Parameter), string.Format("{0}", paramValue[currentProp.ParamNumber]), false, "OPN-2001 Scanner Properties", currentProp.Descriptor, true);
              }
            }

          // Every branch above has just added an item, so the last item is the one for this entry.
          // Its Tag lets the change handler find the entry's type and range.
          Properties.Item[Properties.Item.Count - 1].Tag = currentProp;
        }
      }

      progressBar1.Value = 100;

      // Redraws the grid with the items added above.
      Properties.Refresh();
      
      progressBar1.Visible = false;
    }


    /// <summary>
    /// Fills the grid with sample properties of several kinds, including a typed double, a masked
    /// string and a list bound to an object array, in place of the scanner items.
    /// </summary>
    public void loadExample()
    { 
      this.Properties.ShowCustomProperties = true;

      // This clear all the entries currently in the properties    
      this.Properties.Item.Clear();
       
      // you can add a simple property in this way   
      //
      // Category : Simple properties
      Properties.Item.Add("My Integer", 100, false, "Simple properties", "This is an integer", true);
      Properties.Item.Add("My Double", 10.4, false, "Simple properties", "This is a double", true);
      Properties.Item[Properties.Item.Count - 1].DefaultValue = null;
      Properties.Item[Properties.Item.Count - 1].DefaultType = typeof(Double);
      Properties.Item.Add("My String", "My Value", false, "Simple properties", "This is a string", true);
      Properties.Item.Add("My Password", "password", false, "Simple properties", "This is a masked string.\r\n(This feature is available only under .NET v2.0)", true);
      // Marks the item just added, My Password, as masked.
      Properties.Item[Properties.Item.Count - 1].IsPassword = true;
      Properties.Item.Add("My Nesto", "Sto se moze rastaviti", false, "Simple properties", "This is a masked string.\r\n(This feature is available only under .NET v2.0)", true);
      Properties.Item[Properties.Item.Count - 1].IsBrowsable = true;

      // Array of custom objects
      MyOwnClass[] oData = new MyOwnClass[4];
      oData[0] = new MyOwnClass("English", 0);
      oData[1] = new MyOwnClass("Italian", 1);
      oData[2] = new MyOwnClass("Spanish", 2);
      oData[3] = new MyOwnClass("Dutch", 3);

      // Category : Databinding
      Properties.Item.Add("Array of objects", oData[2].Text, false, "Databinding", "This is a UITypeEditor that implement a listbox", true);
      // ValueMember and DisplayMember name MyOwnClass properties, so the list shows Text and
      // stores Value. The starting value is oData[2].Text, "Spanish".
      Properties.Item[Properties.Item.Count - 1].ValueMember = "Value";
      Properties.Item[Properties.Item.Count - 1].DisplayMember = "Text";
      Properties.Item[Properties.Item.Count - 1].Datasource = oData;    // DataSet or array

      Properties.Refresh();
    }

    /// <summary>
    /// The timer is switched off before loading, so it cannot tick again during or after the load.
    /// </summary>
    private void timerReadData_Tick(object sender, EventArgs e)
    {
      timerReadData.Enabled = false;
      loadScannerProps();
    }

    /// <summary>
    /// Closes the dialog without calling SaveProperties.
    /// </summary>
    private void CtrlCancel_Click(object sender, EventArgs e) {
      Close();
    }

    /// <summary>
    /// Only a Yes answer arms the timer, which reloads the grid from the buffer and table one
    /// second later. No and Cancel leave the grid as it is.
    /// </summary>
    private void CtrlDefaults_Click(object sender, EventArgs e) {
      DialogResult dr = MessageBox.Show("Set Factory Defaults?", "OPN2001SW", MessageBoxButtons.YesNoCancel);
      if (dr == System.Windows.Forms.DialogResult.Yes) {
        timerReadData.Enabled = true; 
      }
    }

    /// <summary>
    /// Runs after each grid edit. For scanner items it uses the ParamInfo in Tag to hold
    /// NumericRange values within LowRange to HiRange, restoring the previous value otherwise. For
    /// example, entering 7 for Buzzer Volume, whose range is 0 to 5, puts the old value back.
    /// </summary>
    private void Properties_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
    {
      string msg;
      // Branches on the runtime class name of the edited item's descriptor. Items added through
      // Properties.Item use CustomPropertyDescriptor, so only that case reaches the range check.
      switch (e.ChangedItem.PropertyDescriptor.GetType().Name)
      {
        case "CustomPropertyDescriptor":
          PropertyGridPlusNS.CustomProperty.CustomPropertyDescriptor cpd = e.ChangedItem.PropertyDescriptor as PropertyGridPlusNS.CustomProperty.CustomPropertyDescriptor;
          // A missing descriptor or a null CustomProperty ends the handler with nothing changed.
          if (cpd == null) return; PropertyGridPlusNS.CustomProperty cp = (PropertyGridPlusNS.CustomProperty)cpd.CustomProperty; if (cp == null) return;

          if (cp.Value != null)
          {
            msg = " Value: " + cp.Value.ToString();
            ParamInfo info = cp.Tag as ParamInfo;
            // Items without a ParamInfo tag, such as loadExample's, skip the check entirely.
            if (info != null && info.ParamEnumType == ParamInfo.OPNParamType.NumericRange)
            {
              // The (int) unboxing relies on NumericRange items holding an int, as
              // loadScannerProps adds them. Both bounds are inclusive, so 0 and 5 are accepted for
              // Buzzer Volume.
              if ((int)cp.Value < info.LowRange || (int)cp.Value > info.HiRange)
              {
                cp.Value = e.OldValue; // Set to old value (must stay in the accepted range)
              }
            }
            if (e.OldValue != null) msg += "; Previous: " + e.OldValue.ToString();
            if (cp.SelectedItem != null) msg += "; SelectedItem: " + cp.SelectedItem.ToString();
            if (cp.SelectedValue != null) msg += "; SelectedValue: " + cp.SelectedValue.ToString();
          }
          break;
        // Multi-selection and nested edits only build a text description, and no range check
        // applies to them.
        case "MergePropertyDescriptor":
          msg = " {MultiProperty [" + e.ChangedItem.Label + "]} " + e.ChangedItem.Value.ToString();
          if (e.OldValue == null) msg += "; Nothing"; else msg += "; " + e.OldValue.ToString();
          break;
        case "ReflectPropertyDescriptor":
          msg = " {NestedProperty [" + e.ChangedItem.Label + "]} " + e.ChangedItem.Value.ToString();
          if (e.OldValue == null) msg += "; Nothing"; else msg += "; " + e.OldValue.ToString();
          break;
      }
    }

    /// <summary>
    /// Walks every grid item and writes lines to the console. An item named "My Enum" has its value
    /// cast to int and printed with its type. Items with a choice list are printed with their
    /// value's index in that list, so UPC Addon set to "2=Both" prints index 2, which matches its
    /// OPN_UPCAddons code.
    /// </summary>
    void SaveProperties()
    {
      int iCount = Properties.Item.Count;
      Console.WriteLine("SaveProperties()");

      for (int i = 0; i < iCount; i++)
      {
        PropertyGridPlusNS.CustomProperty cp = Properties.Item[i];
        if (cp.Name.Equals("My Enum")) // What you want to know
        {
          // The cast needs the value to be a boxed int or an int-based enum, or it throws
          // InvalidCastException.
          int iValue = (int)cp.Value; // value is of type MyEnum
          Console.WriteLine(string.Format("Ime={0} - value={1}, type={2}={3}", cp.Name, cp.Value, cp.Type, iValue));
        }
        if (cp.Choices != null) {
          Console.WriteLine(string.Format("Ime={0} - value={1}, index={2}", cp.Name, cp.Value, cp.Choices.IndexOf(cp.Value)));
        }
      }
    }

    /// <summary>
    /// The Apply button runs SaveProperties, whose output goes to the console.
    /// </summary>
    private void CtrlConfigure_Click(object sender, EventArgs e) {
      SaveProperties();
    }
    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.Properties = new PropertyGridPlusNS.PropertyGridEx();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.lblTitleConfiguration = new System.Windows.Forms.Label();
      this.timerReadData = new System.Windows.Forms.Timer(this.components);
      this.progressBar1 = new System.Windows.Forms.ProgressBar();
      this.CtrlConfigure = new System.Windows.Forms.Button();
      this.CtrlDefaults = new System.Windows.Forms.Button();
      this.CtrlCancel = new System.Windows.Forms.Button();
      this.CtrlSaveCfgToFile = new System.Windows.Forms.Button();
      this.CtrlLoadCfgFromFile = new System.Windows.Forms.Button();
      this.groupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.SuspendLayout();
      // 
      // Properties
      // 
      this.Properties.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right));
      this.Properties.CommandsLinkColor = System.Drawing.Color.SteelBlue;
      this.Properties.DocCommentDescription.AutoEllipsis = true;
      this.Properties.DocCommentDescription.Cursor = System.Windows.Forms.Cursors.Default;
      this.Properties.DocCommentDescription.Font = new System.Drawing.Font("Tahoma", 9.75F);
      this.Properties.DocCommentDescription.Location = new System.Drawing.Point(3, 21);
      this.Properties.DocCommentDescription.Margin = new System.Windows.Forms.Padding(3, 14, 3, 14);
      this.Properties.DocCommentDescription.Name = "";
      this.Properties.DocCommentDescription.Size = new System.Drawing.Size(499, 34);
      this.Properties.DocCommentDescription.TabIndex = 1;
      this.Properties.DocCommentImage = null;
      this.Properties.DocCommentTitle.Cursor = System.Windows.Forms.Cursors.Default;
      this.Properties.DocCommentTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
      this.Properties.DocCommentTitle.Location = new System.Drawing.Point(3, 3);
      this.Properties.DocCommentTitle.Name = "";
      this.Properties.DocCommentTitle.Size = new System.Drawing.Size(499, 18);
      this.Properties.DocCommentTitle.TabIndex = 0;
      this.Properties.DocCommentTitle.UseMnemonic = false;
      this.Properties.DrawFlatToolbar = true;
      this.Properties.Font = new System.Drawing.Font("Tahoma", 9.75F);
      this.Properties.LargeButtons = true;
      this.Properties.Location = new System.Drawing.Point(12, 92);
      this.Properties.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.Properties.Name = "Properties";
      this.Properties.PropertySort = System.Windows.Forms.PropertySort.NoSort;
      this.Properties.Size = new System.Drawing.Size(505, 455);
      this.Properties.TabIndex = 0;
      this.Properties.TabStop = false;
      this.Properties.ToolbarVisible = false;
      this.Properties.ToolStrip.AccessibleName = "ToolBar";
      this.Properties.ToolStrip.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
      this.Properties.ToolStrip.AllowMerge = false;
      this.Properties.ToolStrip.AutoSize = false;
      this.Properties.ToolStrip.CanOverflow = false;
      this.Properties.ToolStrip.Dock = System.Windows.Forms.DockStyle.None;
      this.Properties.ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.Properties.ToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
      this.Properties.ToolStrip.Location = new System.Drawing.Point(0, 1);
      this.Properties.ToolStrip.Name = "";
      this.Properties.ToolStrip.Padding = new System.Windows.Forms.Padding(2, 0, 1, 0);
      this.Properties.ToolStrip.Size = new System.Drawing.Size(552, 31);
      this.Properties.ToolStrip.TabIndex = 1;
      this.Properties.ToolStrip.TabStop = true;
      this.Properties.ToolStrip.Text = "PropertyGridToolBar";
      this.Properties.ToolStrip.Visible = false;
      this.Properties.PropertyValueChanged += new PropertyValueChangedEventHandler(Properties_PropertyValueChanged);
      // 
      // groupBox1
      // 
      this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox1.BackColor = System.Drawing.Color.White;
      this.groupBox1.Controls.Add(this.CtrlLoadCfgFromFile);
      this.groupBox1.Controls.Add(this.CtrlSaveCfgToFile);
      this.groupBox1.Controls.Add(this.pictureBox1);
      this.groupBox1.Controls.Add(this.lblTitleConfiguration);
      this.groupBox1.Location = new System.Drawing.Point(-5, -11);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(542, 79);
      this.groupBox1.TabIndex = 20;
      this.groupBox1.TabStop = false;
      // 
      // pictureBox1
      // 
      this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.pictureBox1.Image = global::OP2001ScanWedge.Properties.Resources.ConfigImage;
      this.pictureBox1.Location = new System.Drawing.Point(452, 13);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(70, 60);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.pictureBox1.TabIndex = 1;
      this.pictureBox1.TabStop = false;
      // 
      // lblTitleConfiguration
      // 
      this.lblTitleConfiguration.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lblTitleConfiguration.Location = new System.Drawing.Point(17, 29);
      this.lblTitleConfiguration.Name = "lblTitleConfiguration";
      this.lblTitleConfiguration.Size = new System.Drawing.Size(221, 29);
      this.lblTitleConfiguration.TabIndex = 0;
      this.lblTitleConfiguration.Text = "OPN-2001 Configuration";
      // 
      // timerReadData
      // 
      this.timerReadData.Interval = 1000;
      this.timerReadData.Tick += new System.EventHandler(this.timerReadData_Tick);
      // 
      // progressBar1
      // 
      this.progressBar1.Location = new System.Drawing.Point(12, 68);
      this.progressBar1.Name = "progressBar1";
      this.progressBar1.Size = new System.Drawing.Size(505, 24);
      this.progressBar1.TabIndex = 21;
      // 
      // CtrlConfigure
      // 
      this.CtrlConfigure.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.CtrlConfigure.Location = new System.Drawing.Point(188, 554);
      this.CtrlConfigure.Name = "CtrlConfigure";
      this.CtrlConfigure.Size = new System.Drawing.Size(145, 26);
      this.CtrlConfigure.TabIndex = 22;
      this.CtrlConfigure.Text = "Apply Configuration";
      this.CtrlConfigure.UseVisualStyleBackColor = true;
      this.CtrlConfigure.Click += new System.EventHandler(this.CtrlConfigure_Click);
      // 
      // CtrlDefaults
      // 
      this.CtrlDefaults.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.CtrlDefaults.Location = new System.Drawing.Point(12, 554);
      this.CtrlDefaults.Name = "CtrlDefaults";
      this.CtrlDefaults.Size = new System.Drawing.Size(145, 26);
      this.CtrlDefaults.TabIndex = 23;
      this.CtrlDefaults.Text = "Set Factory Defaults";
      this.CtrlDefaults.UseVisualStyleBackColor = true;
      this.CtrlDefaults.Click += new System.EventHandler(this.CtrlDefaults_Click);
      // 
      // CtrlCancel
      // 
      this.CtrlCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.CtrlCancel.Location = new System.Drawing.Point(372, 554);
      this.CtrlCancel.Name = "CtrlCancel";
      this.CtrlCancel.Size = new System.Drawing.Size(145, 26);
      this.CtrlCancel.TabIndex = 24;
      this.CtrlCancel.Text = "Cancel";
      this.CtrlCancel.UseVisualStyleBackColor = true;
      this.CtrlCancel.Click += new System.EventHandler(this.CtrlCancel_Click);
      // 
      // CtrlSaveCfgToFile
      // 
      this.CtrlSaveCfgToFile.Location = new System.Drawing.Point(244, 23);
      this.CtrlSaveCfgToFile.Name = "CtrlSaveCfgToFile";
      this.CtrlSaveCfgToFile.Size = new System.Drawing.Size(94, 41);
      this.CtrlSaveCfgToFile.TabIndex = 2;
      this.CtrlSaveCfgToFile.Text = "Save to file...";
      this.CtrlSaveCfgToFile.UseVisualStyleBackColor = true;
      // 
      // CtrlLoadCfgFromFile
      // 
      this.CtrlLoadCfgFromFile.Location = new System.Drawing.Point(344, 23);
      this.CtrlLoadCfgFromFile.Name = "CtrlLoadCfgFromFile";
      this.CtrlLoadCfgFromFile.Size = new System.Drawing.Size(94, 41);
      this.CtrlLoadCfgFromFile.TabIndex = 3;
      this.CtrlLoadCfgFromFile.Text = "Load from file...";
      this.CtrlLoadCfgFromFile.UseVisualStyleBackColor = true;
      // 
      // PropGridDlgScannerConfig
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(529, 592);
      this.Controls.Add(this.CtrlCancel);
      this.Controls.Add(this.CtrlDefaults);
      this.Controls.Add(this.CtrlConfigure);
      this.Controls.Add(this.progressBar1);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.Properties);
      this.Name = "PropGridDlgScannerConfig";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.Text = "Configuration Tool";
      this.Load += new System.EventHandler(this.PropGridDlgPlus_Load);
      this.groupBox1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
