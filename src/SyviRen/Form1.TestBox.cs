using System;
using System.Windows.Forms;

namespace SyviRen
{
    public partial class Form1 : Form
    {
        // One test box dialogue and one header decoder for the life of the form.
        private BusinessLayer.TestBoxFormInteractor pTestBoxFormInteractor = new BusinessLayer.TestBoxFormInteractor();
        private BusinessLayer.Header_Decode pHeader_Decode = new BusinessLayer.Header_Decode();

        /// <summary>
        /// Reads the stored tests of the test box into listBoxHeaders, with the number "$Rx" needs
        /// for each in listBoxHeadersIndex, and the box's serial number and calibration due date.
        /// </summary>
        private void buttonGetData_Click(object sender, EventArgs e)
        {
            listBoxHeaders.Items.Clear();
            listBoxHeadersIndex.Items.Clear();
            listBoxRecords.Items.Clear();
            listBoxUnitGroup.Items.Clear();
            listBoxUnitGroup_Index.Items.Clear();
            listBoxUnitGroupType.Items.Clear();
            try
            {
                string[] stHeaders = pTestBoxFormInteractor.FindConnectedTestBoxAndGetHeaders();
                for (int i = 0; i < stHeaders.Length; i++)
                {
                    // Slots stay null when the box sent no header.
                    if (stHeaders[i] == null) continue;
                    pHeader_Decode.Decode_String(stHeaders[i]);
                    listBoxHeaders.Items.Add(pHeader_Decode.Header_Definition.stHeader);
                    // The box numbers its stored tests from 1, in the order it lists them.
                    listBoxHeadersIndex.Items.Add((i + 1).ToString());
                    // Each line ends with a space and the serial number.
                    lblTestBoxSerial.Text = "Zensavio MKII Serial no.: " + stHeaders[i].Substring(stHeaders[i].LastIndexOf(' ') + 1);
                }
                labelCalibrateDue.Text = "Calibrate Due: " + pTestBoxFormInteractor.Get_Calibrateduedate();
                labelCalibrateDue.Visible = true;
            }
            catch (BusinessLayer.UserInputException ex)
            {
                ShowTestBoxError(ex.Message);
            }
        }

        /// <summary>
        /// Reads the records of the selected test into listBoxRecords and starts a unit group at
        /// each record whose group type or unit number differs from the record before it.
        /// </summary>
        private void listBoxHeaders_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxHeaders.SelectedIndex < 0) return;
            listBoxRecords.Items.Clear();
            listBoxUnitGroup.Items.Clear();
            listBoxUnitGroup_Index.Items.Clear();
            listBoxUnitGroupType.Items.Clear();
            try
            {
                string[] stRecords = pTestBoxFormInteractor.GetRawRecordDataSetFromTestBox(listBoxHeadersIndex.Items[listBoxHeaders.SelectedIndex].ToString());
                // A lone "0" (or nothing at all) means the box sent no record for this test.
                if (stRecords[0] == null || stRecords[0] == "0") return;
                listBoxRecords.Items.AddRange(stRecords);
                string stGroupType = null;
                int iUnitNo = -1;
                for (int i = 0; i < stRecords.Length; i++)
                {
                    pHeader_Decode.Decode_String(stRecords[i]);
                    // The unit number is the low five bits; the bits above flag an AIS station's or a
                    // TX check's record of the same unit.
                    if (pHeader_Decode.Header_Definition.stGroup_type != stGroupType || (pHeader_Decode.Header_Definition.Unit_No & 0x1F) != iUnitNo)
                    {
                        stGroupType = pHeader_Decode.Header_Definition.stGroup_type;
                        iUnitNo = pHeader_Decode.Header_Definition.Unit_No & 0x1F;
                        listBoxUnitGroup.Items.Add(pHeader_Decode.Header_Definition.stHeader);
                        listBoxUnitGroup_Index.Items.Add(i.ToString());
                        listBoxUnitGroupType.Items.Add(stGroupType);
                    }
                }
            }
            catch (BusinessLayer.UserInputException ex)
            {
                ShowTestBoxError(ex.Message);
            }
        }

        private void ShowTestBoxError(string stMessage)
        {
            int popupleftoffset, popuptopoffset;
            popupleftoffset = this.Left + 400;
            popuptopoffset = this.Top + 200;
            new MessageBoxV1(popupleftoffset, popuptopoffset, stMessage, "Zensavio PC Report Error");
        }
    }
}
