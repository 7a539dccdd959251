using System;

namespace BusinessLayer
{
    /// <summary>
    /// Holds one radar SART test result. Clear_All_Info resets only the unit number, frequency and
    /// level.
    /// </summary>
    public class RadarSartDefinition
    {
        /// <summary>
        /// Radar Sart Unit Number
        /// </summary>
        public int Radar_Sart_Unit_No { get; set; }
        /// <summary>
        /// Radar Test Completed Time
        /// </summary>
        public DateTime TestTime { get; set; }
        /// <summary>
        /// Radar Test Started Time
        /// </summary>
        public DateTime StartTestTime { get; set; }
        /// <summary>
        /// Radar Sart Test Frequency
        /// </summary>
        public string Radar_Sart_FRQ { get; set; }
        /// <summary>
        /// Radar Sart Test Level
        /// </summary>
        public string Radar_Sart_Level { get; set; }

        /// <summary>
        /// The two times are not reset, so they keep their last values.
        /// </summary>
        public void Clear_All_Info()
        {
            Radar_Sart_Unit_No = 0;
            Radar_Sart_FRQ = "";
            Radar_Sart_Level = "";
        }
    }
}
