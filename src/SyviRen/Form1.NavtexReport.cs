/*
 * Builds a NAVTEX report by decoding each record from iStart up to iSlut, exclusive, with
 * pNAVTEX_Decode, and merging into a new definition. The merge takes the unit number, the latest
 * test time, the first test time as the start, and three frequency slots. A non-empty frequency
 * replaces that slot and its status, while an empty one keeps the earlier value. The header and
 * one line per filled slot are then appended to textBox1.
 */
using System;
using System.Windows.Forms;

namespace SyviRen
{
    public partial class Form1 : Form
    {
        private void Generate_NAVTEX_Report(int iStart, int iSlut)
        {
            BusinessLayer.NAVTEXDataDefinition NAVTEXdatadefinition1, NAVTEXdatadefinition2;

            NAVTEXdatadefinition1 = pNAVTEX_Decode.NAVTEXdatadefinition;
            NAVTEXdatadefinition2 = new BusinessLayer.NAVTEXDataDefinition();

            NAVTEXdatadefinition2.Clear_All_Info();

            listBoxOutput.Items.Clear();
            listBoxOutput.Visible = false;

            textBox1.Visible = false;
            groupBoxSaveResult.Visible = false;

            for (int i = iStart; i < iSlut; i++)
            {
                listBoxRecords.SelectedIndex = i;
                pNAVTEX_Decode.Decode_NAVTEX_String(listBoxRecords.SelectedItem.ToString());
                NAVTEXdatadefinition2.NAVTEX_Unit_No = NAVTEXdatadefinition1.NAVTEX_Unit_No;
                NAVTEXdatadefinition2.TestTime = NAVTEXdatadefinition1.TestTime;
                // An unset DateTime has year 1, so only the first record sets the start time,
                // unless its own year is 1.
                if (NAVTEXdatadefinition2.StartTestTime.Year.ToString() == "1")
                {
                    NAVTEXdatadefinition2.StartTestTime = NAVTEXdatadefinition1.TestTime;
                }
                for (int i1 = 0; i1 < 3; i1++)
                {
                    if (NAVTEXdatadefinition1.NAVTEX_FRQ[i1] != "")
                    {
                        NAVTEXdatadefinition2.NAVTEX_FRQ[i1] = NAVTEXdatadefinition1.NAVTEX_FRQ[i1];
                        NAVTEXdatadefinition2.NAVTEX_FRQ_Status[i1] = NAVTEXdatadefinition1.NAVTEX_FRQ_Status[i1];
                    }
                }
            }

            textBox1.Text = textBox1.Text + "NAVTEX #" + NAVTEXdatadefinition2.NAVTEX_Unit_No + " Date/Time: " + NAVTEXdatadefinition2.StartTestTime;
            textBox1.AppendText(Environment.NewLine);
            textBox1.AppendText(Environment.NewLine);
            // The result controls are shown only when at least one slot is filled. If no slot is
            // filled, the header is appended but textBox1 stays hidden.
            for (int i1 = 0; i1 < 3; i1++)
            {
                if (NAVTEXdatadefinition2.NAVTEX_FRQ[i1] != "")
                {
                    textBox1.Text = textBox1.Text + " " + NAVTEXdatadefinition2.NAVTEX_FRQ[i1] + " Received: " + NAVTEXdatadefinition2.NAVTEX_FRQ_Status[i1];
                    textBox1.AppendText(Environment.NewLine);
                    textBox1.Visible = true;
                    groupBoxSaveResult.Visible = true;
                }
            }
        }
    }
}
