using System;
using System.Globalization;
using System.Windows.Forms;

namespace SyviRen
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Shows the report of the unit group selected in listBoxUnitGroup. The type and index
        /// lists run parallel to it; the group's records run from its start up to the next
        /// group's start, or to the last record for the final group.
        /// </summary>
        private void listBoxUnitGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxUnitGroup.SelectedIndex > -1)
            {
                listBoxUnitGroupType.SelectedIndex = listBoxUnitGroup.SelectedIndex;
                listBoxUnitGroup_Index.SelectedIndex = listBoxUnitGroup.SelectedIndex;
                int iStart = int.Parse(listBoxUnitGroup_Index.SelectedItem.ToString(), NumberStyles.Integer);
                int iStop = listBoxRecords.Items.Count;
                // The next group's start is read from the items, so the index list stays on this
                // group for the Generate buttons.
                if (listBoxUnitGroup_Index.SelectedIndex < listBoxUnitGroup_Index.Items.Count - 1)
                {
                    iStop = int.Parse(listBoxUnitGroup_Index.Items[listBoxUnitGroup_Index.SelectedIndex + 1].ToString(), NumberStyles.Integer);
                }

                string stType = listBoxUnitGroupType.SelectedItem.ToString();
                textBox1.Clear();
                labelNo_Data.Visible = false;
                // The AIS Generate button serves AIS, AtoN, AIS-SART and EPIRB-AIS; the EPIRB one
                // serves EPIRB-406 and EPIRB-AIS. The reports below may still change this.
                groupBoxAIS_report.Visible = (stType == "AIS") || (stType == "AtoN") || (stType == "AIS-SART") || (stType == "EPIRB-AIS");
                groupBoxEPIRB_Report.Visible = (stType == "EPIRB-406") || (stType == "EPIRB-AIS");
                // The EPIRB report name is cleared, so EPIRB Generate gives this unit its own
                // default name, as the unit's report does for the AIS name.
                textBoxEPRIB_Report.Clear();

                if ((stType == "AIS") || (stType == "AtoN"))
                {
                    Generate_AIS_Report(1);
                }
                else if (stType == "AIS-SART")
                {
                    Generate_AIS_SART_Report();
                }
                else if (stType == "EPIRB-AIS")
                {
                    Generate_EPIRB_AIS_Report(2);
                }
                else if (stType == "EPIRB-406")
                {
                    Generate_EPIRB_Report(iStart, iStop, 2);
                }
                else if (stType == "VHF")
                {
                    Generate_VHF_Report(iStart, iStop);
                }
                else if (stType == "MF/HF")
                {
                    Generate_MF_HF_Report(iStart, iStop);
                }
                else if (stType == "NAVTEX")
                {
                    Generate_NAVTEX_Report(iStart, iStop);
                }
                else if (stType == "TELEX")
                {
                    Generate_TELEX_Report(iStart, iStop);
                    textBox1.Visible = true;
                    groupBoxSaveResult.Visible = true;
                }
                else if (stType == "RADAR-SART")
                {
                    Generate_Beacon_RADAR_Report(iStart, iStop);
                }
                else
                {
                    listBoxOutput.Visible = false;
                    textBox1.Visible = false;
                    groupBoxSaveResult.Visible = false;
                    labelNo_Data.Visible = true;
                }
            }
        }
    }
}
