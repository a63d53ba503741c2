using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace FENNORIO.Common
{
    public enum A2LParameterType
    {
        /// <summary>
        /// Used when the parameter kind could not be determined.
        /// </summary>
        Unknown = -1,
        // A categorical parameter with user-defined Names.
        Enumerated = 0,

        // An parameter in the form of a X-axis or Y-axis list.
        Array = 1,

        // A 2D array of parameter data and size.
        Chart2D = 2,

        // A 3D array of parameter data and size.
        Chart3D = 3,

        // A boolean parameter; the result is 1 or 0 after the conversion function has been applied.
        Flag = 4,

        // A parameter with only one value.
        Scalar = 5,

        // A 3D array of table data, edited as a table only.
        CUBOID = 6,

        // Flags in a row or in a column, edited as check boxes.
        CheckDataArray = 7,
        VerticalCheckDataArray = 8
    };

    /// <summary>
    /// Defines the feature set and available ECM
    /// </summary>
    [Flags]
    public enum ApplicationFeatures : byte
    {
        /// <summary>
        /// Flags combine by bitwise OR; bits 0x08, 0x02 and 0x01 are unused.
        /// </summary>
        None = 0x00,
        Calibration = 0x80,
        Slew = 0x40,
        ChartingLogging = 0x20,
        ExpressDownload = 0x10,
        /// <summary>
        /// Designer is 0x04, skipping the 0x08 bit.
        /// </summary>
        Designer = 0x04,
    }

    public enum ApplicationModes
    {
        Normal = 1,
        Design = 2,
    }

    public enum ApplicationTabs
    {
        Dashboard = 0,
        Calibration = 1,
        Logging = 2,
        Charting = 3,
        FaultCodes = 4,
        Settings = 5,
        StripChart = 6,
        Testing = 7,
        TestConfigurator = 8
    }

    /// <summary>
    /// The values are the codes held in a byte, not the bit rates themselves.
    /// </summary>
    public enum BaudRate:byte
    {
        Baud250K  = 0x00,
        Baud500K  = 0x01
    }

    public enum ByteOrder
    {
        MSB = 1,
        LSB = 2
    }

    public enum CANMessageType
    {
        Standard = 1,
        Extended = 2
    }

    public enum CalCompareStatus
    {
        NotSpecified = 0,
        Same = 1,
        Different = 2,
        Missing = 3
    }

    public enum CalControlType
    {
        Slew = 0,
        Calibration = 1
    }

    /// <summary>
    /// Defines the calibration load and write mode.
    /// </summary>
    public enum CalTransferMode
    {
        /// <summary>
        /// Page transfers a calibration page, Bulk the whole calibration, and Modifications only
        /// the changed values.
        /// </summary>
        Page = 1,
        Bulk = 2,
        Modifications = 3
    }

    public enum CalibrationPage
    {
        /// <summary>
        /// Working and Reference are the two pages a calibration can be switched between.
        /// </summary>
        Working = 0,
        Reference = 1,
    }

    public enum CommunicationExceptionTypes
    {
        /// <summary>
        /// Zero is the default of an unset field, so it also marks that no error was recorded.
        /// </summary>
        Unknown = 0, // Used for initializating and resetting.

        NoResponse = 1, // Timeout during message packet upload.

        UnexpectedResponseType = 2, // Ecxceptions thrown by the gateway.

        SendError = 3, // Exceptions thrown by the gateway when sending messages.

        /// <summary>
        /// Raised when the module refuses access because it is locked.
        /// </summary>
        ECMLocked = 4
    }

    public enum CommunicationProtocol
    {
        /// <summary>
        /// KW is listed alongside CCP and XCP as a third protocol choice.
        /// </summary>
        CCP  = 0,
        XCP = 1,
        KW = 2,
        CAN = 3,
    }

    public enum CursorLocations
    {
        /// <summary>
        /// Numbered clockwise from the top-left corner, with Inside last.
        /// </summary>
        TopLeftEdge = 1,
        TopEdge = 2,
        TopRightEdge = 3,
        RightEdge = 4,
        BottomRightEdge = 5,
        BottomEdge = 6,
        BottomLeftEdge = 7,
        LeftEdge = 8,
        Inside = 9
    }

    public enum DesignerObjects
    {
        Gauge = 0,
        DesignerLabel = 1
    }

    public enum DesignerTypes
    {
        Dashboard = 0,
        MiniDashboard = 1
    }

    /// <summary>
    /// Values displayed by the console can be decoded.
    /// </summary>
    public enum DisplayValueAsEnum
    {
        Decimal = 0,
        Character = 1, //Visible characters, otherwise convert to hex
        Hex = 2,
        DTC = 3 // "SAE Diagnostic Trouble Code"
    }

    public enum DundasGaugeTypes
    {
        Unknown = 0,

        // Angular/Rotary
        Circular = 1, //Rotary270

        // Linear
        Linear = 2, //LinearHorizontal, LinearVertical

        // Digital
        Numeric = 3,

        // Indicator ( LED) lamps used to display ON, OFF, or ERROR state.
        State = 4
    }

    /// <summary>
    /// Defines the security access for the calibration.
    /// </summary>
    public enum ECMEncryptMode : byte
    {
        /// <summary>
        /// The critical calibration constants are encrypted bty the ECM and cannot be read.
        /// Use the gateway DLL to check for MEFI compatibility.
        /// </summary>
        MEFI = 0,

        /// <summary>
        /// The critical calibration constants are not encrypted and can be read.
        /// Note that Vector32 hardware exposes this mode and does not provide the DLL with 
        /// any hints to indicate the level of access.
        /// </summary>
        OPEN = 1
    }

    /// <summary>
    /// Defines the electronimc control modules and their protocol and memory mapping.
    /// </summary>
    public enum ECMHWType : byte
    {
        //ECMs are not defined by flash memory but rather their communications and password protocols
        //Monterrey 32K
        MEFI4 = 0,
        // Sapporo 128K
        MEFI5 = 1,
        // Sapporo 128K with OBDII/Destination Code
        MEFI5D = 2,
        // Apollo 256K 
        MEFI6 = 3,
        //Potomac 512
        MEFI7 = 4,
        //Mitsubishi Turbo 88
        MT88 = 5,
        // Monterrey Motorsports 32K
        MT05 = 6,
        // Newer types: fault codes in the Failing/Active modes from ECMV3 on; Ducati and later
        // accept only '0'..'z' in the VIN.
        MO6E = 7,
        MO10 = 8,
        ECMV3 = 9,
        Ducati = 10,
    }

    /// <summary>
    /// Held in a byte, matching the encrypt and hardware modes.
    /// </summary>
    public enum ECMSecurityMode : byte
    {
        EndUser = 0,
        OEM = 1,
        Unlocked = 2,
    }

    /// <summary>
    /// No values are given, so the members number 0 to 5 in order; reordering them changes stored
    /// numbers.
    /// </summary>
    public enum FileLocations
    {
        Workspace,
        Calibration,
        ChartSettings,
        ECMSettings,
        Logging,
        Firmware
    }

    public enum GaugeTypes
    {
        Unknown = 0,

        // Angular
        Angular270 = 1,  // Monterrey Airflow Gauge for Single or Dual TBs

        // Angular
        Angular90Left = 2, // Monterrey Transmission Temperature Gauge

        // Angular
        Angular90Right = 3, 	// Monterrey AFR-Target Gauge

        // Linear
        HorizontalBar = 4, // Monterrey PE Target Gauge

        // Linear
        VerticalBar = 5, // 	Monterrey Spark Retard

        // Digital
        Numeric = 6, // Digital

        // Linear
        HorizontalThermometer = 7, // TPS Percentage

        // Linear
        VerticalThermometer = 8, // Engine Coolant Temerature

        // Digital
        Digital = 9, // Gear Position
    }

    /// <summary>
    /// Each array holds the bytes of one data-acquisition packet.
    /// </summary>
    public delegate void DAQDataEventHandler(IEnumerable<byte[]> daqBytes);
    public delegate void DebugInfoEventHandler(string message);
}
