/*
 * Builds a text report of a VHF test run from a range of records in listBoxRecords. Each record is
 * decoded in turn by pVHF_Decode, and the filled slots of the result are copied into a fresh
 * definition object, so the summary keeps the latest value of each of the 15 slots across the
 * range. Once the loop ends, the merged object is written slot by slot into textBox1: power,
 * receive status, deviation and then the DSC call lines, which depend on the call's format. The
 * output controls are hidden first, and textBox1 and groupBoxSaveResult are shown again only after
 * at least one record has been decoded.
 */
using System;
using System.Windows.Forms;

namespace SyviRen
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Merges records iStart..iSlut-1 (end exclusive) into one VHF summary. Each decode fills
        /// only the slots of its own record: DSC and ATIS calls keyed by stUnit_Frq, receive
        /// status by stReceiveStatus, deviation by stDeviationFrq and power by iPowerFrqDone. A
        /// filled slot in a later record overwrites that slot; an empty one keeps it.
        /// </summary>
        private void Generate_VHF_Report(int iStart, int iSlut)
        {
            // The first object is where each decode's result is read from. The second object
            // accumulates the merged summary that the report prints.
            BusinessLayer.VHFDataDefinition VHFdatadefinition1, VHFdatadefinition2;

            VHFdatadefinition1 = pVHF_Decode.VHFdatadefinition;
            VHFdatadefinition2 = new BusinessLayer.VHFDataDefinition();
            // This instance is used only to turn a DSC frequency value into text for the report.
            BusinessLayer.AISDecodeFunctions AISDecodeFunctions1 = new BusinessLayer.AISDecodeFunctions();
            // The summary starts from a cleared state, so the emptiness tests decide which slots
            // are merged and printed.
            VHFdatadefinition2.Clear_All_Info();

            // textBox1 is not cleared here, so the report is appended after any text it already
            // holds. If iStart is not below iSlut, no record is decoded, the controls stay hidden
            // and only the header line is written.
            listBoxOutput.Items.Clear();
            listBoxOutput.Visible = false;
            textBox1.Visible = false;
            groupBoxSaveResult.Visible = false;

            for (int i = iStart; i < iSlut; i++)
            {
                // The record is taken through the list's selection, so iStart to iSlut-1 must be
                // valid list indices, or setting SelectedIndex throws. The list is left with the
                // last record selected.
                listBoxRecords.SelectedIndex = i;
                pVHF_Decode.Decode_VHF_String(listBoxRecords.SelectedItem.ToString());
                // The unit number and test time are overwritten on every pass, so the last
                // record's values win.
                VHFdatadefinition2.VHF_Unit_No = VHFdatadefinition1.VHF_Unit_No;
                VHFdatadefinition2.TestTime = VHFdatadefinition1.TestTime;
                // A year of 1 is DateTime's default and marks a start time not yet set. The first
                // decoded record's TestTime therefore becomes the start, and later records keep
                // it.
                if (VHFdatadefinition2.StartTestTime.Year.ToString() == "1")
                {
                    VHFdatadefinition2.StartTestTime = VHFdatadefinition1.TestTime;
                }

                // The slot index is shared by all the arrays below, so each array needs at least
                // 15 entries.
                for (int i1 = 0; i1 < 15; i1++)
                {
                    // An empty stUnit_Frq means this record has no DSC call in the slot, and the
                    // whole DSC block is copied or skipped together. For example, if record A
                    // fills slot 7 and record B fills only deviation slot 2, the summary keeps A's
                    // slot 7 call and B's slot 2 deviation.
                    if (VHFdatadefinition1.stUnit_Frq[i1] != "")
                    {
                        VHFdatadefinition2.stUnit_Frq[i1] = VHFdatadefinition1.stUnit_Frq[i1];
                        VHFdatadefinition2.iDSC_Format[i1] = VHFdatadefinition1.iDSC_Format[i1];
                        VHFdatadefinition2.iDSC_Category[i1] = VHFdatadefinition1.iDSC_Category[i1];
                        VHFdatadefinition2.iDSC_1_Telecommand[i1] = VHFdatadefinition1.iDSC_1_Telecommand[i1];
                        VHFdatadefinition2.iDSC_2_Telecommand[i1] = VHFdatadefinition1.iDSC_2_Telecommand[i1];
                        VHFdatadefinition2.iDSC_NatureOfDistress[i1] = VHFdatadefinition1.iDSC_NatureOfDistress[i1];
                        VHFdatadefinition2.iDSC_Sub_Communication[i1] = VHFdatadefinition1.iDSC_Sub_Communication[i1];
                        VHFdatadefinition2.stDistressCoordinates[i1] = VHFdatadefinition1.stDistressCoordinates[i1];
                        VHFdatadefinition2.stTimeUTC[i1] = VHFdatadefinition1.stTimeUTC[i1];
                        VHFdatadefinition2.iDSC_EOS[i1] = VHFdatadefinition1.iDSC_EOS[i1];
                        VHFdatadefinition2.iDSC_ECC[i1] = VHFdatadefinition1.iDSC_ECC[i1];
                        VHFdatadefinition2.stDSC_Data[i1] = VHFdatadefinition1.stDSC_Data[i1];
                        VHFdatadefinition2.stDSC_Type[i1] = VHFdatadefinition1.stDSC_Type[i1];
                        VHFdatadefinition2.stDSC_STATUS[i1] = VHFdatadefinition1.stDSC_STATUS[i1];
                        VHFdatadefinition2.D_DSCMMSI[i1] = VHFdatadefinition1.D_DSCMMSI[i1];
                        VHFdatadefinition2.ui64SelfId_MMSI[i1] = VHFdatadefinition1.ui64SelfId_MMSI[i1];
                        VHFdatadefinition2.ATIS_DSCMMSI[i1] = VHFdatadefinition1.ATIS_DSCMMSI[i1];
                        VHFdatadefinition2.iDSC_Frequency[i1] = VHFdatadefinition1.iDSC_Frequency[i1];
                        VHFdatadefinition2.iDSCForward[i1] = VHFdatadefinition1.iDSCForward[i1];
                        VHFdatadefinition2.iDSCReverse[i1] = VHFdatadefinition1.iDSCReverse[i1];
                        VHFdatadefinition2.iDSCVSWR[i1] = VHFdatadefinition1.iDSCVSWR[i1];
                    }

                    if (VHFdatadefinition1.stReceiveStatus[i1] != "")
                    {
                        VHFdatadefinition2.stReceiveStatus[i1] = VHFdatadefinition1.stReceiveStatus[i1];
                        VHFdatadefinition2.stReceive_Frq[i1] = VHFdatadefinition1.stReceive_Frq[i1];
                    }

                    if (VHFdatadefinition1.stDeviationFrq[i1] != "")
                    {
                        VHFdatadefinition2.stDeviationFrq[i1] = VHFdatadefinition1.stDeviationFrq[i1];
                        VHFdatadefinition2.iDeviation[i1] = VHFdatadefinition1.iDeviation[i1];
                    }

                    // Power slots are tested by a nonzero iPowerFrqDone rather than by a string,
                    // so a record that leaves it at 0 does not replace earlier power readings.
                    if (VHFdatadefinition1.iPowerFrqDone[i1] != 0)
                    {
                        VHFdatadefinition2.iPowerFrqDone[i1] = VHFdatadefinition1.iPowerFrqDone[i1];
                        VHFdatadefinition2.stPower_Frq[i1] = VHFdatadefinition1.stPower_Frq[i1];
                        VHFdatadefinition2.stLevel[i1] = VHFdatadefinition1.stLevel[i1];
                        VHFdatadefinition2.iPowerForward[i1] = VHFdatadefinition1.iPowerForward[i1];
                        VHFdatadefinition2.iPowerReverse[i1] = VHFdatadefinition1.iPowerReverse[i1];
                        VHFdatadefinition2.iPowerVSWR[i1] = VHFdatadefinition1.iPowerVSWR[i1];
                    }
                }
                textBox1.Visible = true;
                groupBoxSaveResult.Visible = true;
            }

            // The header shows StartTestTime, which comes from the first record in the range, not
            // the TestTime of the last.
            textBox1.AppendText("VHF #" + VHFdatadefinition2.VHF_Unit_No + " Date/Time: " + VHFdatadefinition2.StartTestTime + Environment.NewLine + Environment.NewLine);
            for (int i1 = 0; i1 < 15; i1++)
            {
                // Power is stored in tenths and VSWR in hundredths: 100 is 10 Watt, 150 is 1.5.
                if (VHFdatadefinition2.iPowerFrqDone[i1] != 0)
                {
                    textBox1.AppendText("Power " + VHFdatadefinition2.stPower_Frq[i1] + " Fwd.: " + (VHFdatadefinition2.iPowerForward[i1] / 10.0) +
                        " Watt Rev.: " + (VHFdatadefinition2.iPowerReverse[i1] / 10.0) + " Watt VSWR: " + (VHFdatadefinition2.iPowerVSWR[i1] / 100.0) + Environment.NewLine + Environment.NewLine);
                }

                if (VHFdatadefinition2.stReceiveStatus[i1] != "")
                {
                    textBox1.AppendText(VHFdatadefinition2.stReceive_Frq[i1] + " Received: " + VHFdatadefinition2.stReceiveStatus[i1] + Environment.NewLine + Environment.NewLine);
                }

                if (VHFdatadefinition2.stDeviationFrq[i1] != "")
                {
                    // Deviation is stored in tenths of a kHz: 35 prints as 3.5 kHz.
                    textBox1.AppendText(VHFdatadefinition2.stDeviationFrq[i1] + " Deviation: " + (VHFdatadefinition2.iDeviation[i1] / 10.0) + " kHz" + Environment.NewLine + Environment.NewLine);
                }

                if (VHFdatadefinition2.stUnit_Frq[i1] != "")
                {
                    // The format decides which fields follow. Format 121 prints only the ATIS ID.
                    // Formats 112 and 116 print the distress fields, and 116 also prints category
                    // and first telecommand. Any other format prints address, self ID, category,
                    // both telecommands and info.
                    int iFormat = VHFdatadefinition2.iDSC_Format[i1];
                    textBox1.AppendText("DSC Data: " + VHFdatadefinition2.stUnit_Frq[i1] + " RF: " + AISDecodeFunctions1.Freq_To_Text(VHFdatadefinition2.iDSC_Frequency[i1]) + " Status: " + VHFdatadefinition2.stDSC_STATUS[i1] + Environment.NewLine);
                    textBox1.AppendText("Format: " + iFormat + "  " + pVHF_Decode.Get_Format_Text(iFormat) + Environment.NewLine);
                    if (iFormat == 121)
                    {
                        textBox1.AppendText("ATIS ID: " + VHFdatadefinition2.ATIS_DSCMMSI[i1] + Environment.NewLine);
                    }
                    else if ((iFormat == 112) || (iFormat == 116))
                    {
                        if (iFormat == 116)
                        {
                            textBox1.AppendText("Category: " + VHFdatadefinition2.iDSC_Category[i1] + "  " + pVHF_Decode.Get_Category_Text(VHFdatadefinition2.iDSC_Category[i1]) + Environment.NewLine);
                            textBox1.AppendText("Telecommand: " + VHFdatadefinition2.iDSC_1_Telecommand[i1] + "  " + pVHF_Decode.Get_FirstTelecommand_Text(VHFdatadefinition2.iDSC_1_Telecommand[i1]) + Environment.NewLine);
                        }
                        textBox1.AppendText("Distress ID: " + VHFdatadefinition2.ui64SelfId_MMSI[i1] + Environment.NewLine);
                        textBox1.AppendText("Nature of distress: " + VHFdatadefinition2.iDSC_NatureOfDistress[i1] + "  " + pVHF_Decode.Get_NatureOfDistress_Text(VHFdatadefinition2.iDSC_NatureOfDistress[i1]) + Environment.NewLine);
                        textBox1.AppendText("Coordinates: " + VHFdatadefinition2.stDistressCoordinates[i1] + " UTC: " + VHFdatadefinition2.stTimeUTC[i1] + " Sub.commu.: " + VHFdatadefinition2.iDSC_Sub_Communication[i1] + Environment.NewLine);
                    }
                    else
                    {
                        textBox1.AppendText("Address: " + VHFdatadefinition2.D_DSCMMSI[i1] + "  Self ID: " + VHFdatadefinition2.ui64SelfId_MMSI[i1] + Environment.NewLine);
                        textBox1.AppendText("Category: " + VHFdatadefinition2.iDSC_Category[i1] + "  " + pVHF_Decode.Get_Category_Text(VHFdatadefinition2.iDSC_Category[i1]) + Environment.NewLine);
                        textBox1.AppendText("1.telecommand: " + VHFdatadefinition2.iDSC_1_Telecommand[i1] + "  " + pVHF_Decode.Get_FirstTelecommand_Text(VHFdatadefinition2.iDSC_1_Telecommand[i1]) + Environment.NewLine);
                        textBox1.AppendText("2.telecommand: " + VHFdatadefinition2.iDSC_2_Telecommand[i1] + "  " + pVHF_Decode.Get_SecondTelecommand_Text(VHFdatadefinition2.iDSC_2_Telecommand[i1]) + Environment.NewLine);
                        textBox1.AppendText("Info: " + VHFdatadefinition2.stDSC_Data[i1] + " " + VHFdatadefinition2.stDSC_Type[i1] + Environment.NewLine);
                    }
                    // The EOS and ECC line is printed for every format.
                    textBox1.AppendText("EOS: " + VHFdatadefinition2.iDSC_EOS[i1] + "  " + pVHF_Decode.Get_EOScommand_Text(VHFdatadefinition2.iDSC_EOS[i1]) + "  ECC: " + VHFdatadefinition2.iDSC_ECC[i1] + Environment.NewLine);
                    // The DSC power line is printed only when forward power is above 0, so a call
                    // with no power reading shows no Fwd, Rev or VSWR values.
                    if (VHFdatadefinition2.iDSCForward[i1] > 0)
                    {
                        textBox1.AppendText("Fwd.: " + (VHFdatadefinition2.iDSCForward[i1] / 10.0) + " Watt Rev.: " + (VHFdatadefinition2.iDSCReverse[i1] / 10.0) + " Watt VSWR: " + (VHFdatadefinition2.iDSCVSWR[i1] / 100.0) + Environment.NewLine);
                    }
                    // The blank line separates this slot's DSC block from the next slot's output.
                    textBox1.AppendText(Environment.NewLine);
                }
            }
        }
    }
}
