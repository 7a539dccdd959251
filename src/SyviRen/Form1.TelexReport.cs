/*
 * Builds a TELEX report by decoding each record from iStart up to iSlut, exclusive, with
 * pTELEX_Decode, and merging into a new definition. The merge takes the unit number, the latest
 * test time, the first test time as the start, and six frequency slots. A non-empty frequency
 * replaces that slot and its status, while an empty one keeps the earlier value. The header and
 * one line per filled slot are then appended to textBox1.
 */
using System;
using System.Windows.Forms;

namespace SyviRen
{
    public partial class Form1 : Form
    {
        private void Generate_TELEX_Report(int iStart, int iSlut)
        {
            BusinessLayer.TELEXDataDefinition TELEXdatadefinition1, TELEXdatadefinition2;

            TELEXdatadefinition1 = pTELEX_Decode.TELEXdatadefinition;
            TELEXdatadefinition2 = new BusinessLayer.TELEXDataDefinition();

            TELEXdatadefinition2.Clear_All_Info();

            listBoxOutput.Items.Clear();
            listBoxOutput.Visible = false;

            textBox1.Visible = false;
            groupBoxSaveResult.Visible = false;

            for (int i = iStart; i < iSlut; i++)
            {
                listBoxRecords.SelectedIndex = i;
                pTELEX_Decode.Decode_TELEX_String(listBoxRecords.SelectedItem.ToString());
                TELEXdatadefinition2.TELEX_Unit_No = TELEXdatadefinition1.TELEX_Unit_No;
                TELEXdatadefinition2.TestTime = TELEXdatadefinition1.TestTime;
                // Year 1 marks an unset start time, so the first record's test time becomes the
                // start.
                if (TELEXdatadefinition2.StartTestTime.Year.ToString() == "1")
                {
                    TELEXdatadefinition2.StartTestTime = TELEXdatadefinition1.TestTime;
                }
                for (int i1 = 0; i1 < 6; i1++)
                {
                    if (TELEXdatadefinition1.TELEX_FRQ[i1] != "")
                    {
                        TELEXdatadefinition2.TELEX_FRQ[i1] = TELEXdatadefinition1.TELEX_FRQ[i1];
                        TELEXdatadefinition2.TELEX_FRQ_Status[i1] = TELEXdatadefinition1.TELEX_FRQ_Status[i1];
                    }
                }
            }

            textBox1.Text = textBox1.Text + "TELEX #" + TELEXdatadefinition2.TELEX_Unit_No + " Date/Time: " + TELEXdatadefinition2.StartTestTime;
            textBox1.AppendText(Environment.NewLine);
            textBox1.AppendText(Environment.NewLine);
            // Slots are printed in index order 0 to 5. Each filled slot gives one line, with the
            // frequency followed by kHz and its received status.
            for (int i1 = 0; i1 < 6; i1++)
            {
                if (TELEXdatadefinition2.TELEX_FRQ[i1] != "")
                {
                    textBox1.Text = textBox1.Text + " " + TELEXdatadefinition2.TELEX_FRQ[i1] + " kHz Received: " + TELEXdatadefinition2.TELEX_FRQ_Status[i1];
                    textBox1.AppendText(Environment.NewLine);
                }
            }
        }
    }
}
