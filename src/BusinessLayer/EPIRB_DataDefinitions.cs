namespace BusinessLayer
{
    using System;

    /// <summary>
    /// holds the epirb data information
    /// </summary> 
    public class EPIRB_DataDefinitions
    {
        /// <summary>
        /// Unsigned8 Beacon Unit number
        /// </summary>
        public int Beacon_Unit_No { get; set; }

        /// <summary>
        /// DateTime start test time
        /// </summary>
        public DateTime StartTestTime { get; set; }

        /// <summary>
        /// DateTime test time
        /// </summary>
        public DateTime TestTime { get; set; }

        /// <summary>
        /// String epirb data input string
        /// </summary>
        public string stInputString { get; set; }

        /// <summary>
        /// Unsigned8 EPIRB data format type
        /// 1 = Long
        /// 0 = Short
        /// </summary>
        public int iFormat { get; set; }

        /// <summary>
        /// Unsigned8 EPIRB data Protocol type                   
        /// 0 = Default
        /// 1 = Serial_User_Protocol
        /// 2 = Serial_National_Location_Protocol
        /// 3 = User_Location_Protocol
        /// 4 = User_Location_User_Location_Protocol
        /// </summary>
        public int iProtocol { get; set; }


        /// <summary>
        /// Unsigned8 EPIRB data Protocol code
        /// 0 = Default
        /// 1 = Location_Protocol
        /// 2 = User_Location_Protocol
        /// 3 = Standard_Location_Protocol
        /// </summary>
        public int iProtocolCode { get; set; }


        /// <summary>
        /// Unsigned8 EPIRB Data from testbox
        /// </summary>
        public int iDataFromTB { get; set; }

        /// <summary>
        /// Unsigned8 Hexa ID Default
        /// </summary>
        public int iHEXID_DEFAULT { get; set; }

        /// <summary>
        /// String epirb input
        /// </summary>
        public string stEPIRBinput { get; set; }

        /// <summary>
        /// String epirb decoded data                
        /// length
        /// country Code           
        /// Maritime ID       
        /// Maritime RCS
        /// MMSI number
        /// AIRCraft_Info
        /// Rls Provider
        /// NAtional Use
        /// RLS function
        /// </summary>
        public string stDecodedMessage { get; set; }

        /// <summary>
        /// String epirb Country Code
        /// </summary>
        public string stCountryCode { get; set; }

        /// <summary>
        /// String epirb Maritime ID
        /// </summary>
        public string stMaritimeID { get; set; }

        /// <summary>
        /// String epirb Maritime RCS
        /// </summary>
        public string stMaritimeRCS { get; set; }

        /// <summary>
        /// String epirb Maritime MMSI
        /// </summary>
        public string stMaritimeMMSI { get; set; }

        /// <summary>
        /// String epirb Maritime Serial No
        /// </summary>
        public string stMaritmeSerial { get; set; }

        /// <summary>
        /// String epirb Aircraft_Info
        /// </summary>
        public string stAircraftInfo { get; set; }

        /// <summary>
        /// String epirb RLS Function
        /// </summary>
        public string stRLSFunction { get; set; }

        /// <summary>
        /// String epirb Serial National Use
        /// </summary>
        public string stSerialNationalUse { get; set; }

        /// <summary>
        /// String epirb Maritime Inmarsat
        /// </summary>
                public string stMaritmeInmarsat { get; set; }
        
        /// <summary>
        /// String epirb Type of Electronic position device
        /// </summary>
                public int TypeOfElectronicPositionDevice { get; set; }

        /// <summary>
        /// Location data generated from EPIRB
        /// </summary>
        public string stPosition { get; set; }

        /// <summary>
        /// String epirb Protocol
        /// </summary>
         public string stProtocol { get; set; }

        /// <summary>
        /// String epirb AUXType
        /// </summary>
        public string stAUXType { get; set; }

        /// <summary>
        /// String epirb NavigationType
        /// </summary>
        public string stNavigationType { get; set; }

        /// <summary>
        /// String epirb RLS Provider
        /// </summary>
        public string stRLSProvider { get; set; }

        /// <summary>
        /// String epirb Nature of Distress Indication
        /// </summary>
        public string stGetNatureOfDistressIndication { get; set; }

        /// <summary>
        /// Boolean second EPIRB data available
        /// </summary>
        public bool boDataAvailable { get; set; }

        /// <summary>
        /// String epirb SpecificBeacon
        /// </summary>
        public string stSpecificBeacon { get; set; }

        /// <summary>
        /// String epirb 121.5 MHz Frq
        /// </summary>
        public string st121MHzFrq { get; set; }

        /// <summary>
        /// String epirb 121.5 MHz Level
        /// </summary>
        public string st121MHzLevel { get; set; }

        /// <summary>
        /// String epirb 406 MHZ Frequency
        /// </summary>
        public string st406MHzFrq { get; set; }

        /// <summary>
        /// String epirb temporary 406 MHZ Frequency
        /// </summary>
        public string st406MHzFrqTemp { get; set; }

        /// <summary>
        /// String epirb 406 MHZ Level
        /// </summary>
        public string st406MHzLevel { get; set; }

          /// <summary>
        /// String epirb Result Header
        /// </summary>
        public string stHeader { get; set; }

        /// <summary>
        /// String epirb 406 Band
        /// </summary>
        public string st406band { get; set; }

        /// <summary>
        /// String epirb Message Format
        /// </summary>
        public string stMessageFormat { get; set; }    

        /// <summary>
        /// String epirb HEX ID
        /// </summary>
        public string stHEXID { get; set; }

        /// <summary>
        /// String epirb HEXA Message
        /// </summary>
        public string stHEXMESSAGE { get; set; }

        /// <summary>
        /// BCH 1 Pass/Fail Display
        ///Type : int 1 = pass, 0 = fail
        /// </summary>
        public int intBCH_Check { get; set; }

        /// <summary>
        /// BCH 2 Pass/Fail Display
        ///Type : int 1 = pass, 0 = fail
        /// </summary>
        public int intBCH2_Check { get; set; }

        /// <summary>
        /// AIS SART Report
        /// Store the frequency of AIS1 value
        /// </summary>
        public int AIS1_Frequency { get; set; }

        /// <summary>
        /// AIS SART Report
        /// Store the frequency of AIS2 value
        /// </summary>
        public int AIS2_Frequency { get; set; }

        /// <summary>
        /// AIS SART Report
        ///store the Position Latitude this in /+-xx.xxxxx format.
        ///Minutes bits should be divided by 600,000 and multiplied with -1 as per South
        /// </summary>
        public int PositionLatitude { get; set; }

        /// <summary>
        /// AIS SART Report
        /// store the Position Longitude this in /+-xx.xxxxx format.
        /// </summary>
        public int PositionLongitude { get; set; }

        /// <summary>
        /// AIS SART Report
        ///store the MMSI Number
        /// </summary>
        public long AIS_MMSI_Number { get; set; }

        /// <summary>
        /// AIS SART Report
        ///store the Navigational status
        /// </summary>
        public int iNavigationalStatus { get; set; }

        /// <summary>
        /// AIS SART Report
        ///store the Timestamp
        /// </summary>
        public int TimeStamp { get; set; }

        /// <summary>
        /// AIS SART Report
        ///   Positional Accuracy
        /// </summary>
        public int PositionalAccuracy { get; set; }

        /// <summary>
        /// AIS SART Report
        ///store the  Course Over Ground	this Unit is 1/10
        /// </summary>
        public int CourseOverGround { get; set; }

        /// <summary>
        /// AIS SART Report
        ///store the Speed Over Ground
        /// </summary>
        public int SpeedOverGround { get; set; }

        /// <summary>
        /// AIS SART Report
        ///store the Rate Of Turn
        /// </summary>
        public int RateOfTurn { get; set; }

        /// <summary>
        /// AIS SART Report
        ///store the Special Maneuveres Indicator
        /// </summary>
        public int SpecialManoeuvreindicator { get; set; }

        /// <summary>
        /// AIS SART Report
        ///Message 12 Text
        /// </summary>
        public string Message_12_Text { get; set; }

        /// <summary>
        /// AIS SART Report
        ///store the AIS message test time
        /// </summary>
        public DateTime AISMsg_TestTime { get; set; }

        /// <summary>
        /// AIS SART Report
        ///store the AISMsg1_TestTime
        /// </summary>
        public DateTime AISMsg1_TestTime { get; set; }

        /// <summary>
        /// AIS SART Report
        ///count the messages
        /// </summary>
        public int intAIS_SART_MsgCount { get; set; }

        /// <summary>
        /// AIS SART Report
        ///store the 14 message text
        /// </summary>
        public string Message_14_Text { get; set; }

        /// <summary>
        ///method for clear the values
        /// </summary>
        public void Clear_All_Info()
        {

            // boDataAvailable is false until InputEPIRBdata loads a data set.
            boDataAvailable = false;
            stDecodedMessage = "";
            stPosition = "";
            stMaritimeMMSI = "";
            stMaritimeRCS = "";
            stMaritimeID = "";
            stProtocol = "";
            iDataFromTB = 0;
            Beacon_Unit_No = 0;
            stInputString = "";
            st121MHzFrq = "";
            st121MHzLevel = "";
            stInputString = "";
            stSerialNationalUse = "";

            iFormat = 0;
            iProtocol = 0;
            iProtocolCode = 0;
            iDataFromTB = 0;
            iHEXID_DEFAULT = 0;
            stEPIRBinput = "";
            stDecodedMessage = "";
            stCountryCode = "";
            stMaritmeSerial = "";
            stMaritmeInmarsat = "";
            stAircraftInfo = "";
            stRLSFunction = "";
            stPosition = "";
            stAUXType = "";
            stNavigationType = "";
            stRLSProvider = "";
            stGetNatureOfDistressIndication = "";
            stSpecificBeacon = "";
            stHeader = "";
            stMessageFormat = "";
            st406MHzFrq = "";
            st406MHzFrqTemp = "";
            st406MHzLevel = "";
            st406band = "";

            stHEXID = "";
            stHEXMESSAGE = "";

            // 9 matches neither pass (1) nor fail (0), so a check that never
            // ran can be told apart from a result.
            intBCH_Check = 9;
            intBCH2_Check = 9;

            AIS1_Frequency = 0;
            AIS2_Frequency = 0;
            AIS_MMSI_Number = 0;
            PositionLatitude = 0;
            PositionLongitude = 0;
            // The AIS fields from here on start at fixed nonzero values (16, 4096, 1024, 256, 63)
            // rather than 0. A report should compare against these values, not zero, to find
            // fields the message did not set.
            iNavigationalStatus = 16;
            CourseOverGround = 4096;
            SpeedOverGround = 1024;
            RateOfTurn = 256;
            TimeStamp = 63;
            // PositionalAccuracy and the position device type start at 0, unlike the other AIS
            // defaults.
            PositionalAccuracy = 0;
            TypeOfElectronicPositionDevice = 0;
            Message_12_Text = "";
            Message_14_Text = "";
            // The message count starts at zero for each new record.
            intAIS_SART_MsgCount = 0;
        }
    }
}
