/*
 * Stores one set of AIS-related test results as independent settable properties (unit numbers,
 * frequencies, levels, forward and reverse readings, position, ship and voyage details, VTS and
 * DSC fields, and several timestamps), with no validation or derived values linking them.
 * Clear_All_Info is its only behaviour. It resets most properties so one instance can be refilled
 * for the next result, and a reused instance keeps stale values from the earlier result in any
 * field the new one does not set.
 */
namespace BusinessLayer
{
	/// <summary>
	/// The constructor sets nothing, so on a new instance every string property is null and course,
	/// speed, turn rate, heading and time stamp are 0. They take their empty or not-available
	/// values only after Clear_All_Info has run.
	/// </summary>
	public class AisDataDefinition
	{
		public int AIS_Unit_No { get; set; }
		public System.DateTime StartTestTime { get; set; }

		public int AIS_VTS_Unit_No { get; set; }

		public int AIS1_Frequency { get; set; }

		public int AIS2_Frequency { get; set; }

		public int CH_70_Frequency { get; set; }

		/// <summary>
		/// Clear_All_Info never touches the reference frequencies here and in CH_70_Frequency_Ref,
		/// the two delta frequencies, or the four min-forward and max-reverse limits. They survive
		/// every reset and keep the value last assigned.
		/// </summary>
		public int AIS1_Frequency_Ref { get; set; }

		public int AIS2_Frequency_Ref { get; set; }

		public int AIS_Delta_Frequency { get; set; }

		public int CH70_Delta_Frequency { get; set; }

		public int CH_70_Frequency_Ref { get; set; }

		public int AIS1_Level { get; set; }
        
		public int AIS2_Level { get; set; }

		public int AIS1_Forward { get; set; }
        
		public int AIS2_Forward { get; set; }

		public int CH70_Forward { get; set; }
        
		public int AIS1_Reverse { get; set; }
        
		public int AIS2_Reverse { get; set; }
        
		public int CH70_Reverse { get; set; }

		public int AIS_Min_Forward { get; set; }

		public int AIS_Max_Reverse { get; set; }

		public int CH70_Min_Forward { get; set; }

		public int CH70_Max_Reverse { get; set; }

		public int PositionLatitude { get; set; }

		public int PositionLongitude { get; set; }

		/// <summary>
		/// AIS_MMSI_Number and ImoNo are long rather than int. Each DSC identity is held twice, as
		/// text (stDSC_MMSI, D_DSC_MMSI) and as ulong (ui64DSCMMSI, D_DSCMMSI). Nothing in this
		/// class keeps a pair consistent, so code that sets one form must set the other itself.
		/// </summary>
		public long AIS_MMSI_Number { get; set; }

		public int AIS_Msg_Type { get; set; }

		public string stDSC_MMSI { get; set; }

        public ulong ui64DSCMMSI { get; set; }

		public int iNavigationalStatus { get; set; }
        
		public int TypeOfElectronicPositionDevice { get; set; }

		public int CourseOverGround { get; set; }

		public int SpeedOverGround { get; set; }
        
		public int RateOfTurn { get; set; }

		public int TrueHeading { get; set; }

		public int TimeStamp { get; set; }

		public int PositionalAccuracy { get; set; }

		public int SpecialManoeuvreindicator { get; set; }
        
		public int AIS_Versions_Indicator { get; set; }

		public int RAIM_flag { get; set; }

		public int CommunicationState { get; set; }

		public int ShipType { get; set; }

		public string stShipType { get; set; }

		public string stShipCargo { get; set; }

		public int ShipDimensionA { get; set; }

		public int ShipDimensionB { get; set; }

		public int ShipDimensionC { get; set; }

		public int ShipDimensionD { get; set; }

		/// <summary>
		/// ShipsLength and ShipsBeam are separate from ShipDimensionA to D. Unlike those and
		/// ShipDraught, Clear_All_Info does not reset them.
		/// </summary>
		public int ShipsLength { get; set; }

		public int ShipsBeam { get; set; }

		public int ShipDraught { get; set; }

		public int AIS_Type_Of_Aton { get; set; }

		public string Message_12_Text { get; set; }

		public string DestinationID { get; set; }

		public string Message_14_Text { get; set; }

		public string Message_14_UID_Text { get; set; }

		public int EstimateTimeOfArrival { get; set; }

		public long ImoNo { get; set; }

		public string Destination { get; set; }
        
		public string CallSign { get; set; }

		public string NameOfAton { get; set; }

		public string ShipName { get; set; }

		public string VendorID {get;set;}
        
		/// <summary>
		/// Clear_All_Info resets none of the DateTime properties, including StartTestTime, so each
		/// keeps its last timestamp. A newly constructed instance holds DateTime.MinValue in all of
		/// them.
		/// </summary>
		public System.DateTime AISMsg_TestTime { get; set; }
		public System.DateTime AISMsg1_TestTime { get; set; }
		public System.DateTime AIS_Msg5_TestTime { get; set; }
		public System.DateTime AIS_Msg21_TestTime { get; set; }
		public System.DateTime AIS_Msg24_TestTime { get; set; }
		public System.DateTime AIS_VTS_TestTime { get; set; }
		public System.DateTime AIS_TestTime_RX_1 { get; set; }

		public System.DateTime AIS_TestTime_RX_2 { get; set; }

		public int AIS_RX1_Unit_No { get; set; }

		public int AIS_RX2_Unit_No { get; set; }

		public int AIS_RX1_Status { get; set; }

		public int AIS_RX2_Status { get; set; }

		public string D_DSC_MMSI { get; set; }

        public ulong D_DSCMMSI { get; set; }

		public int VTSFormat { get; set; }

		public int iVTSCategory { get; set; }

		public int iVTSCommand { get; set; }

		public int VTS_EOS { get; set; }

		public int VTS_ECC { get; set; }

		public string VTS_STATUS { get; set; }

		public string VTS_Data { get; set; }

		public string UTC_Date { get; set; }

		public string UTC_Time { get; set; }

		public int iSimulateShipStatus { get; set; }

		/// <summary>
		/// Clear_All_Info also leaves the two MFHF frequencies unchanged.
		/// </summary>
		public int MFHF_SPACE_FRQ { get; set; }

		public int MFHF_MARK_FRQ { get; set; }

		public int intAIS_SART_MsgCount { get; set; }

		public int intOff_Position_Indicator { get; set; }

		public int intAtoN_Status { get; set; }

		public int VirtualAtonFlag { get; set; }

		public int AssignedModeFlag { get; set; }

		public string stMsg8_ENI { get; set; }

		public int intMsg8_APP_ID { get; set; }

		public int intMsg8_Length { get; set; }
       
		public int intMsg8_Beam { get; set; }

		public int intMsg8_Type { get; set; }

		public int intMsg8_HzCargo { get; set; }

		public int intMsg8_Draught { get; set; }

		public int intMsg8_Load { get; set; }

		public int intMsg8_Quality { get; set; }
		/// <summary>
		/// Clear the AIS Data structure member variables of given instance
		/// </summary>
		public void Clear_All_Info()
		{
			// Each assignment is independent, so their order does not matter. After this call
			// every string property is empty rather than null, so code that reads strings without
			// a null check relies on the instance having been cleared at least once.
			AIS_Msg_Type = 0;
			VTSFormat = 0;
			iVTSCategory = 0;
			iVTSCommand = 0;
			AIS_Unit_No = 0;
			AIS1_Frequency = 0;
			AIS2_Frequency = 0;
			AIS1_Level = 0;
			AIS2_Level = 0;
			CH_70_Frequency = 0;
			AIS1_Forward = 0;
			AIS2_Forward = 0;
			CH70_Forward = 0;
			AIS1_Reverse = 0;
			AIS2_Reverse = 0;
			CH70_Reverse = 0;
			AIS_MMSI_Number = 0;
			stDSC_MMSI = "";
            ui64DSCMMSI = 0U;
			D_DSC_MMSI = "";
			DestinationID = "";
            D_DSCMMSI = 0U;
			VTS_EOS = 0;
			VTS_ECC = 0;
			VTS_Data = "";
			VTS_STATUS = "";
			UTC_Time = "";
			UTC_Date = "";
			VendorID = "";
			PositionLatitude = 0;
			PositionLongitude = 0;
			// Unlike the neighbouring fields, navigational status resets to 16 rather than 0, so
			// testing iNavigationalStatus == 0 does not identify a cleared record.
			iNavigationalStatus = 16;
			CourseOverGround = 4096;//Course over ground not available (4096)
			SpeedOverGround = 1024; //SOG not available (1024)
			RateOfTurn = 256;//ROT not available (256)
			TrueHeading = 512;//Heading not available (512)
			TimeStamp = 63;//TimeStamp not available (63)
			// Positional accuracy, the RAIM flag and the indicator and flag fields below reset to
			// 0. A decode could store the same value, so after a clear these fields cannot be told
			// apart from a decoded zero.
			PositionalAccuracy = 0;
			RAIM_flag = 0;
			CommunicationState = 0;
			SpecialManoeuvreindicator = 0;
			AIS_Versions_Indicator = 0;
			AIS_Type_Of_Aton = 0;
			TypeOfElectronicPositionDevice = 0;
			CallSign = "";
			NameOfAton = "";
			ShipName = "";
			ImoNo = 0;
			ShipType = 0;
			stShipCargo = "";
			stShipType = "";
			ShipDimensionA = 0;
			ShipDimensionB = 0;
			ShipDimensionC = 0;
			ShipDimensionD = 0;
			ShipDraught = 0;
			Destination = "";
			EstimateTimeOfArrival = 0;
			AIS_RX1_Unit_No = 0;
			AIS_RX2_Unit_No = 0;
			AIS_RX1_Status = 0;
			AIS_RX2_Status = 0;
			iSimulateShipStatus = 0;
			AIS_VTS_Unit_No = 0;
			Message_12_Text = "";
			Message_14_Text = "";
			Message_14_UID_Text = "";
			stMsg8_ENI = "";
			intMsg8_APP_ID = 0;
			intMsg8_Length = 0;
			intMsg8_Beam = 0;
			intMsg8_Type = 0;
			intMsg8_HzCargo = 0;
			intMsg8_Draught = 0;
			intMsg8_Load = 0;
			intMsg8_Quality = 0;
			intAIS_SART_MsgCount = 0;
			intOff_Position_Indicator = 0;
			intAtoN_Status = 0;
			VirtualAtonFlag = 0;
			AssignedModeFlag = 0;
		}
        /// <summary>
        /// constructor of AIS Data structure
        /// </summary>
        public AisDataDefinition()
        {

        }
	}
}
