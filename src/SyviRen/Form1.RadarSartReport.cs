/*
 * Builds a Radar SART report by decoding each record from iStart up to iSlut, exclusive, with
 * pRadar_Sart_Decode. The unit number, test time, frequency and level are copied on every pass, so
 * the last record decides them. The first record's test time is kept as the start. The header and
 * a single RF/level line are then appended to textBox1.
 */
using System;
using System.Windows.Forms;

namespace SyviRen
{
    public partial class Form1 : Form
    {
        private void Generate_Beacon_RADAR_Report(int iStart, int iSlut)
        {
            BusinessLayer.RadarSartDefinition RadarSartdatadefinition1, RadarSartdatadefinition2;

            RadarSartdatadefinition1 = pRadar_Sart_Decode.RadarSartdatadefinition;
            RadarSartdatadefinition2 = new BusinessLayer.RadarSartDefinition();

            RadarSartdatadefinition2.Clear_All_Info();

            listBoxOutput.Items.Clear();
            listBoxOutput.Visible = false;

            textBox1.Visible = false;
            groupBoxSaveResult.Visible = false;
            for (int i = iStart; i < iSlut; i++)
            {
                listBoxRecords.SelectedIndex = i;
                pRadar_Sart_Decode.Decode_Radar_Sart_String(listBoxRecords.SelectedItem.ToString());
                RadarSartdatadefinition2.Radar_Sart_Unit_No = RadarSartdatadefinition1.Radar_Sart_Unit_No;
                RadarSartdatadefinition2.TestTime = RadarSartdatadefinition1.TestTime;
                // Year 1 means the start time is still unset, so only the first record's test time
                // is taken.
                if (RadarSartdatadefinition2.StartTestTime.Year.ToString() == "1")
                {
                    RadarSartdatadefinition2.StartTestTime = RadarSartdatadefinition1.TestTime;
                }
                // There is no empty check here, unlike the slot-based reports: a later record
                // always replaces the frequency and level.
                RadarSartdatadefinition2.Radar_Sart_FRQ = RadarSartdatadefinition1.Radar_Sart_FRQ;
                RadarSartdatadefinition2.Radar_Sart_Level = RadarSartdatadefinition1.Radar_Sart_Level;
            }

            textBox1.Text = textBox1.Text + "Radar SART #" + RadarSartdatadefinition2.Radar_Sart_Unit_No + " Date/Time: " + RadarSartdatadefinition2.StartTestTime;
            textBox1.AppendText(Environment.NewLine);
            textBox1.AppendText(Environment.NewLine);
            textBox1.Text = textBox1.Text + "RF: " + RadarSartdatadefinition2.Radar_Sart_FRQ + " GHz  Level: "+ RadarSartdatadefinition2.Radar_Sart_Level;
            textBox1.AppendText(Environment.NewLine);

            // These are shown unconditionally, even when the range held no records.
            textBox1.Visible = true;
            groupBoxSaveResult.Visible = true;
        }
    }
}
