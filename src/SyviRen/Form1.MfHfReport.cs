/*
 * Builds a text report for a run of MF/HF test records. Each record in the range is decoded, and
 * the fields that its group carries are merged into one accumulating data definition; the merged
 * result is then written into textBox1. The shared decoder's MFHFdatadefinition is read after
 * every Decode_MFHF_String call, so each record's values must be copied out before the next
 * decode. Group 1 records fill the DSC call slots, group 2 the receive checks and group 3 the
 * transmitter power readings, all indexed 0 to 9. The DSC text lookups come from pVHF_Decode.
 */
using System;
using System.Windows.Forms;

namespace SyviRen
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// iStart is inclusive and iSlut is exclusive, both as listBoxRecords indexes. With iStart
        /// 2 and iSlut 5, records 2, 3 and 4 are merged. If iStart &gt;= iSlut, no record is
        /// decoded, but the header is still appended from the new, empty definition. textBox1 is
        /// not cleared here, so the report is added after any text it already holds.
        /// </summary>
        private void Generate_MF_HF_Report(int iStart, int iSlut)
        {
            BusinessLayer.MFHFDataDefinition MFHFdatadefinition1, MFHFdatadefinition2;

            // The loop reads this object after each decode, so it holds the record that was
            // decoded last.
            MFHFdatadefinition1 = pMFHF_Decode.MFHFdatadefinition;
            // A new accumulator is used for each report, so slots from an earlier report never
            // leak into this one.
            MFHFdatadefinition2 = new BusinessLayer.MFHFDataDefinition();

            MFHFdatadefinition2.Clear_All_Info();

            listBoxOutput.Items.Clear();
            // The output list and the result controls stay hidden while records are decoded. The
            // loop shows the result controls again.
            listBoxOutput.Visible = false;

            textBox1.Visible = false;
            groupBoxSaveResult.Visible = false;

            for (int i = iStart; i < iSlut; i++)
            {
                // Selecting the row is how the record string is fetched through SelectedItem. An
                // index at or past the list's count makes ListBox throw
                // ArgumentOutOfRangeException.
                listBoxRecords.SelectedIndex = i;
                pMFHF_Decode.Decode_MFHF_String(listBoxRecords.SelectedItem.ToString());
                // The unit number and TestTime are overwritten on every pass, so the last record
                // in the range decides both.
                MFHFdatadefinition2.MFHF_Unit_No = MFHFdatadefinition1.MFHF_Unit_No;
                MFHFdatadefinition2.TestTime = MFHFdatadefinition1.TestTime;
                // An unset DateTime has year 1. This sets StartTestTime from the first record and
                // then leaves it fixed, unless that time itself has year 1. For records at 10:00
                // and 10:05, the start is 10:00 and TestTime ends as 10:05.
                if (MFHFdatadefinition2.StartTestTime.Year.ToString() == "1")
                {
                    MFHFdatadefinition2.StartTestTime = MFHFdatadefinition1.TestTime;
                }

                // The header is copied but not printed by this report.
                MFHFdatadefinition2.stHeader = MFHFdatadefinition1.stHeader;
                // iGroup decides which slot arrays this record may fill. Any value other than 1, 2
                // or 3 copies nothing but the unit, time and header.
                if (MFHFdatadefinition1.iGroup == 1)
                {
                    for (int i1 = 0; i1 < 10; i1++)
                    {
                        // Only non-empty slots are copied. A later record that leaves slot 2 empty
                        // keeps the earlier slot 2, while one that fills slot 2 replaces every
                        // field of it. If record A fills slot 0 and record B fills slot 3, both
                        // are reported.
                        if (MFHFdatadefinition1.stUnit_Frq[i1] != "")
                        {
                            MFHFdatadefinition2.stUnit_Frq[i1] = MFHFdatadefinition1.stUnit_Frq[i1];
                            MFHFdatadefinition2.MFHF_MARK_FRQ[i1] = MFHFdatadefinition1.MFHF_MARK_FRQ[i1];
                            MFHFdatadefinition2.MFHF_SPACE_FRQ[i1] = MFHFdatadefinition1.MFHF_SPACE_FRQ[i1];
                            MFHFdatadefinition2.iDSCForward[i1] = MFHFdatadefinition1.iDSCForward[i1];
                            MFHFdatadefinition2.iDSCReverse[i1] = MFHFdatadefinition1.iDSCReverse[i1];
                            MFHFdatadefinition2.iDSCVSWR[i1] = MFHFdatadefinition1.iDSCVSWR[i1];
                            MFHFdatadefinition2.iDSC_Format[i1] = MFHFdatadefinition1.iDSC_Format[i1];
                            MFHFdatadefinition2.iDSC_Category[i1] = MFHFdatadefinition1.iDSC_Category[i1];
                            MFHFdatadefinition2.iDSC_1_Telecommand[i1] = MFHFdatadefinition1.iDSC_1_Telecommand[i1];
                            MFHFdatadefinition2.iDSC_2_Telecommand[i1] = MFHFdatadefinition1.iDSC_2_Telecommand[i1];
                            MFHFdatadefinition2.iDSC_ECC[i1] = MFHFdatadefinition1.iDSC_ECC[i1];
                            MFHFdatadefinition2.iDSC_EOS[i1] = MFHFdatadefinition1.iDSC_EOS[i1];
                            MFHFdatadefinition2.stDSC_Data[i1] = MFHFdatadefinition1.stDSC_Data[i1];
                            MFHFdatadefinition2.stDSC_Type[i1] = MFHFdatadefinition1.stDSC_Type[i1];
                            MFHFdatadefinition2.stDSC_STATUS[i1] = MFHFdatadefinition1.stDSC_STATUS[i1];
                            MFHFdatadefinition2.D_DSCMMSI[i1] = MFHFdatadefinition1.D_DSCMMSI[i1];
                            MFHFdatadefinition2.ui64SelfId_MMSI[i1] = MFHFdatadefinition1.ui64SelfId_MMSI[i1];
                            MFHFdatadefinition2.iDSC_NatureOfDistress[i1] = MFHFdatadefinition1.iDSC_NatureOfDistress[i1];
                            MFHFdatadefinition2.stDistressCoordinates[i1] = MFHFdatadefinition1.stDistressCoordinates[i1];
                            MFHFdatadefinition2.stTimeUTC[i1] = MFHFdatadefinition1.stTimeUTC[i1];
                            MFHFdatadefinition2.iDSC_Sub_Communication[i1] = MFHFdatadefinition1.iDSC_Sub_Communication[i1];
                            MFHFdatadefinition2.iDSC_Length[i1] = MFHFdatadefinition1.iDSC_Length[i1];
                        }
                    }
                }

                if (MFHFdatadefinition1.iGroup == 2)
                {
                    for (int i1 = 0; i1 < 10; i1++)
                    {
                        // This uses the same merge rule as the DSC slots: an empty receive status
                        // keeps the earlier one.
                        if (MFHFdatadefinition1.stReceiveStatus[i1] != "")
                        {
                            MFHFdatadefinition2.stReceiveStatus[i1] = MFHFdatadefinition1.stReceiveStatus[i1];
                            MFHFdatadefinition2.stReceive_Frq[i1] = MFHFdatadefinition1.stReceive_Frq[i1];
                        }
                    }
                }

                if (MFHFdatadefinition1.iGroup == 3)
                {
                    for (int i1 = 0; i1 < 10; i1++)
                    {
                        // An empty power range marks an unused slot, so earlier readings at that
                        // index survive.
                        if (MFHFdatadefinition1.stPowerRange[i1] != "")
                        {
                            MFHFdatadefinition2.stPowerRange[i1] = MFHFdatadefinition1.stPowerRange[i1];
                            MFHFdatadefinition2.iForward[i1] = MFHFdatadefinition1.iForward[i1];
                            MFHFdatadefinition2.iReverse[i1] = MFHFdatadefinition1.iReverse[i1];
                            MFHFdatadefinition2.iVSWR[i1] = MFHFdatadefinition1.iVSWR[i1];
                        }
                    }
                }
                // These are shown only once at least one record has been processed. An empty range
                // leaves them hidden even though the header text is written.
                textBox1.Visible = true;
                groupBoxSaveResult.Visible = true;
            }

            // The report is built by concatenating onto Text and then adding line breaks with
            // AppendText. Every line therefore lands after any existing content.
            textBox1.Text = textBox1.Text + "MFHF #" + MFHFdatadefinition2.MFHF_Unit_No + " Date/Time: " + MFHFdatadefinition2.StartTestTime;
            textBox1.AppendText(Environment.NewLine);
            textBox1.AppendText(Environment.NewLine);
            // Power range list
            for (int i1 = 0; i1 < 10; i1++)
            {
                // One pass over the 10 indexes prints power, receive and DSC data for each index
                // in turn. Output is interleaved by index, so slot 0's power, receive and DSC
                // lines come before anything from slot 1.
                if (MFHFdatadefinition2.stPowerRange[i1] != "")
                {
                    textBox1.Text = textBox1.Text + " " + MFHFdatadefinition2.stPowerRange[i1] + " Fwd.: " + MFHFdatadefinition2.iForward[i1] +
                        " Watt PEP Rev.: " + MFHFdatadefinition2.iReverse[i1] + " Watt PEP VSWR: " + (MFHFdatadefinition2.iVSWR[i1] / 10);
                    textBox1.AppendText(Environment.NewLine);
                    textBox1.AppendText(Environment.NewLine);
                }

                if (MFHFdatadefinition2.stReceive_Frq[i1] != "")
                {
                    textBox1.Text = textBox1.Text + MFHFdatadefinition2.stReceive_Frq[i1] + " DSC Received: " + MFHFdatadefinition2.stReceiveStatus[i1];
                    textBox1.AppendText(Environment.NewLine);
                    textBox1.AppendText(Environment.NewLine);
                }
                
                // A non-empty stUnit_Frq marks a filled DSC slot. The format-specific lines come
                // first, then the shared EOS/ECC/status line, the mark and space tones, and the
                // power line when one was recorded.
                if (MFHFdatadefinition2.stUnit_Frq[i1] != "")
                {
                    textBox1.Text = textBox1.Text + "DSC Data: " + MFHFdatadefinition2.stUnit_Frq[i1];
                    textBox1.AppendText(Environment.NewLine);
                    // DSC Distress fomat
                    if (MFHFdatadefinition2.iDSC_Format[i1] == 112)
                    {
                        // The iDSC_Format value chooses the layout. 112 and 116 each get their own
                        // branch, and any other value takes the individual/group call layout
                        // below.
                        textBox1.Text = textBox1.Text + "Format: " + MFHFdatadefinition2.iDSC_Format[i1] + "   " + pVHF_Decode.Get_Format_Text(MFHFdatadefinition2.iDSC_Format[i1]);
                        textBox1.AppendText(Environment.NewLine);
                        textBox1.Text = textBox1.Text + "Self ID: " + MFHFdatadefinition2.ui64SelfId_MMSI[i1];
                        textBox1.AppendText(Environment.NewLine);
                        textBox1.Text = textBox1.Text + "Nature of distress: " + MFHFdatadefinition2.iDSC_NatureOfDistress[i1] + "   " + pVHF_Decode.Get_NatureOfDistress_Text(MFHFdatadefinition2.iDSC_NatureOfDistress[i1]);
                        textBox1.AppendText(Environment.NewLine);
                        textBox1.Text = textBox1.Text + "Coordinates: " + MFHFdatadefinition2.stDistressCoordinates[i1] + " UTC: " + MFHFdatadefinition2.stTimeUTC[i1] + " Sub.commu.: " + MFHFdatadefinition2.iDSC_Sub_Communication[i1];
                        textBox1.AppendText(Environment.NewLine);
                    }

                    // DSC All Ships fomat
                    else if (MFHFdatadefinition2.iDSC_Format[i1] == 116)
                    {
                        textBox1.Text = textBox1.Text + "Format: " + MFHFdatadefinition2.iDSC_Format[i1]+"   " + pVHF_Decode.Get_Format_Text(MFHFdatadefinition2.iDSC_Format[i1]);
                        textBox1.AppendText(Environment.NewLine);
                        // A distress relay: the decoder keeps the relaying station's own ID in
                        // D_DSCMMSI and the distressed vessel's ID in ui64SelfId_MMSI.
                        textBox1.Text = textBox1.Text + "TX ID: " + MFHFdatadefinition2.D_DSCMMSI[i1];
                        textBox1.AppendText(Environment.NewLine);
                        textBox1.Text = textBox1.Text + "Nature of distress: " + MFHFdatadefinition2.iDSC_NatureOfDistress[i1] + "  " + pVHF_Decode.Get_NatureOfDistress_Text(MFHFdatadefinition2.iDSC_NatureOfDistress[i1]);
                        textBox1.AppendText(Environment.NewLine);
                        textBox1.Text = textBox1.Text + "Telecommand: " + MFHFdatadefinition2.iDSC_1_Telecommand[i1] + "  " + pVHF_Decode.Get_FirstTelecommand_Text(MFHFdatadefinition2.iDSC_1_Telecommand[i1]);
                        textBox1.AppendText(Environment.NewLine);
                        textBox1.Text = textBox1.Text + "Distress ID: " + MFHFdatadefinition2.ui64SelfId_MMSI[i1];
                        textBox1.AppendText(Environment.NewLine);
                        textBox1.Text = textBox1.Text + "Coordinates: " + MFHFdatadefinition2.stDistressCoordinates[i1] + " UTC: " + MFHFdatadefinition2.stTimeUTC[i1] + " Sub.commu.: " + MFHFdatadefinition2.iDSC_Sub_Communication[i1];
                        textBox1.AppendText(Environment.NewLine);
                    }

                    // DSC Individual and Group Call fomats
                    else
                    {
                        textBox1.Text = textBox1.Text + "Format: " + MFHFdatadefinition2.iDSC_Format[i1]+"  " + pVHF_Decode.Get_Format_Text(MFHFdatadefinition2.iDSC_Format[i1]);
                        textBox1.AppendText(Environment.NewLine);
                        // In this layout ui64SelfId_MMSI is printed as the receiving station and
                        // D_DSCMMSI as the sender.
                        textBox1.Text = textBox1.Text + "RX MMSI: " + MFHFdatadefinition2.ui64SelfId_MMSI[i1];
                        textBox1.AppendText(Environment.NewLine);
                        textBox1.Text = textBox1.Text + "Category: " + MFHFdatadefinition2.iDSC_Category[i1] + "  " + pVHF_Decode.Get_Category_Text(MFHFdatadefinition2.iDSC_Category[i1]);
                        textBox1.AppendText(Environment.NewLine);
                        textBox1.Text = textBox1.Text + "TX MMSI: " + MFHFdatadefinition2.D_DSCMMSI[i1];
                        textBox1.AppendText(Environment.NewLine);
                        // A non-empty stDSC_Type replaces both telecommand lines and the info line
                        // with that text.
                        if (MFHFdatadefinition2.stDSC_Type[i1] != "")
                        {
                            textBox1.Text = textBox1.Text + MFHFdatadefinition2.stDSC_Type[i1];
                        }
                        else
                        {
                            textBox1.Text = textBox1.Text + "1.telecommand: " + MFHFdatadefinition2.iDSC_1_Telecommand[i1] + "  " + pVHF_Decode.Get_FirstTelecommand_Text(MFHFdatadefinition2.iDSC_1_Telecommand[i1]);
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.Text = textBox1.Text + "2.telecommand: " + MFHFdatadefinition2.iDSC_2_Telecommand[i1] + "  " + pVHF_Decode.Get_SecondTelecommand_Text(MFHFdatadefinition2.iDSC_2_Telecommand[i1]); 
                            textBox1.AppendText(Environment.NewLine);
                            textBox1.Text = textBox1.Text + "Info: " + MFHFdatadefinition2.stDSC_Data[i1];
                        }
                        // This line break closes whichever of the two branches ran.
                        textBox1.AppendText(Environment.NewLine);
                    }
                    // Every DSC slot gets this line, whatever its format.
                    textBox1.Text = textBox1.Text + "EOS: " + MFHFdatadefinition2.iDSC_EOS[i1] + "  " + pVHF_Decode.Get_EOScommand_Text(MFHFdatadefinition2.iDSC_EOS[i1]) + "  ECC: " + MFHFdatadefinition2.iDSC_ECC[i1] + " Status: " + MFHFdatadefinition2.stDSC_STATUS[i1];
                    textBox1.AppendText(Environment.NewLine);
                    textBox1.Text = textBox1.Text + "Mark: " + MFHFdatadefinition2.MFHF_MARK_FRQ[i1] + " Hz  Space: " + MFHFdatadefinition2.MFHF_SPACE_FRQ[i1] + " Hz";
                    textBox1.AppendText(Environment.NewLine);
                    // The power line is left out when the forward reading is zero or less.
                    if (MFHFdatadefinition2.iDSCForward[i1] > 0)
                    {
                        textBox1.Text = textBox1.Text + "Fwd.: " + MFHFdatadefinition2.iDSCForward[i1] + " Watt PEP Rev.: " + MFHFdatadefinition2.iDSCReverse[i1] + " Watt PEP  VSWR: " + MFHFdatadefinition2.iDSCVSWR[i1];
                        textBox1.AppendText(Environment.NewLine);
                    }
                    // The blank line separates one DSC slot from the next.
                    textBox1.AppendText(Environment.NewLine);
                }
            }
        }
    }
}
