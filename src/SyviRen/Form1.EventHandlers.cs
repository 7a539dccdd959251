/*
 * Event handlers for the main report form. They keep settings in a per-user config file, pick the
 * AIS and EPIRB template PDFs and destination folders, list a template's form field names, and
 * hand report generation to the Generate_* methods. They also show or hide debug controls and
 * check a web host for a newer version. Save_Settings and getSettings_Data share one fixed line
 * order, so a change to one must be made in the other. The report buttons read their paths and
 * unit selections from the form's text boxes and list boxes rather than from parameters, so those
 * controls are the state these handlers share.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.IO;
using iTextSharp.text.pdf;
using System.Net.NetworkInformation;
using SyviRen;

namespace SyviRen
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Written as the first line of Zensavio.cfg and compared on load, so changing it makes the
        /// next start ignore every saved setting. The update check compares it against exactly 12
        /// characters, so it must stay 12 characters long, like "610.0022.017".
        /// </summary>
        public const string stProgramVersion = "610.0022.017";

        /// <summary>
        /// Points the shared openFileDialog1 at the AIS folder and a PDF filter before showing it.
        /// The EPIRB template button uses the same dialog with other values, so every setting is
        /// assigned again here rather than relied on. Cancel leaves the current template path
        /// unchanged.
        /// </summary>
        private void buttonReportTemplate_Click(object sender, EventArgs e)
        {
            openFileDialog1.InitialDirectory = "C:\\Zensavio Reports\\AIS";
            openFileDialog1.Filter = "AIS template (*.PDF)|*.PDF|AIS template (*.pdf)|*.pdf|All files (*.*)|*.*";
            openFileDialog1.RestoreDirectory = true;
            // FilterIndex counts from 1, so this selects the first "*.PDF" entry of the filter
            // string above.
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.Title = "Load an AIS template";
            openFileDialog1.RestoreDirectory = true;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {   
                this.textBoxTemplate.Text = openFileDialog1.FileName;
            }   
        }

        /// <summary>
        /// Shares folderBrowserDialog1 with the EPIRB destination button, so the dialog may open at
        /// the folder last picked for either report. Cancel keeps the old path.
        /// </summary>
        private void buttonDestinationDir_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                this.textBoxDestinationDir.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Runs on every close, including closes started from the Exit menu, so the config file is
        /// written whenever the form goes away.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            Save_Settings();
        }

        /// <summary>
        /// Writes 15 lines in a fixed order: the version, four paths, the measurements and debug
        /// flags, three AIS limits, three CH70 limits, the use-limits flag and the autocheck flag.
        /// getSettings_Data reads them back by position, so adding, removing or reordering a line
        /// here must be done there too.
        /// </summary>
        private void Save_Settings()
        {
            string stPath;
            // UserAppDataPath is a per-user folder, so each Windows account keeps its own settings
            // file.
            stPath = Application.UserAppDataPath;
            stPath = stPath + "\\Zensavio.cfg";
            // Overwrite the file if it exists.
            try
            {
                // File.CreateText truncates an existing file, so the whole config is rewritten
                // from the current control values each time.
                using (StreamWriter sw = File.CreateText(stPath))
                {
                    sw.WriteLine(stProgramVersion);
                    sw.WriteLine(textBoxDestinationDir.Text);
                    sw.WriteLine(textBoxTemplate.Text);
                    sw.WriteLine(textBoxEPIRB_Destination.Text);
                    sw.WriteLine(textBoxEPRIB_Template.Text);
                    // Flags are stored as words. The loader only tests whether the line contains
                    // the "On" word, so any other text there reads as off.
                    if (checkBoxShowMeasurements.Checked == true) { sw.WriteLine("MeasurementsOn"); }
                    else { sw.WriteLine("MeasurementsOff"); }
                    if (checkBoxDebugInfo.Checked == true) { sw.WriteLine("DebugOn"); }
                    else { sw.WriteLine("DebugOff"); }
                    sw.WriteLine(textBoxAIS_Delta.Text);
                    sw.WriteLine(textBoxAIS_Forward.Text);
                    sw.WriteLine(textBoxAIS_Reverse.Text);
                    sw.WriteLine(textBoxCH70_Delta.Text);
                    sw.WriteLine(textBoxCH70_Forward.Text);
                    sw.WriteLine(textBoxCH70_Reverse.Text);
                    if (checkUseLimits.Checked == true) { sw.WriteLine("UseLimitsOn"); }
                    else { sw.WriteLine("UseLimitsOff"); }
                    if (CheckForUpdateAtStartupToolStripMenuItem.Checked == true) { sw.WriteLine("AutocheckOn"); }
                    else { sw.WriteLine("AutocheckOff"); }
                }
            }
            catch (IOException)
            {
                // Only an IOException is caught here; the user is told and the form goes on
                // without a saved config.
                MessageBox.Show("Failed saving config.");
            }

        }

        /// <summary>
        /// Loads the settings written by Save_Settings into the controls. Both template boxes are
        /// first seeded with the reports folder if empty. The saved values are applied only when
        /// the first line equals stProgramVersion. After that, destinations that no longer exist
        /// are cleared and missing limits are replaced by defaults.
        /// </summary>
        private void getSettings_Data()
        {
            string stPath,stLine;
            stPath = Application.UserAppDataPath;
            stPath = stPath + "\\Zensavio.cfg";

            if (textBoxTemplate.Text == "")
            {
                textBoxTemplate.Text = "C:\\Zensavio Reports";
            }

            if (textBoxEPRIB_Template.Text == "")
            {
                textBoxEPRIB_Template.Text = "C:\\Zensavio Reports";
            }
            try
            {
                using (StreamReader sr = File.OpenText(stPath))
                {
                    // On a version mismatch the whole block is skipped, but the directory and
                    // limit checks below still run on whatever the controls already hold.
                    if (sr.ReadLine() == stProgramVersion)
                    {
                        // ReadLine returns null at end of file, and a TextBox shows null as an
                        // empty string, so a short file leaves the later boxes empty. Empty limit
                        // boxes then trigger SetDefaultLimits below.
                        textBoxDestinationDir.Text = sr.ReadLine();
                        textBoxTemplate.Text = sr.ReadLine();
                        textBoxEPIRB_Destination.Text = sr.ReadLine();
                        textBoxEPRIB_Template.Text = sr.ReadLine();
                        stLine = sr.ReadLine();
                        // A missing line leaves the measurements checkbox as it was. Any line
                        // without "MeasurementsOn" clears it.
                        if (stLine != null) { if (stLine.Contains("MeasurementsOn")) { checkBoxShowMeasurements.Checked = true; } 
                               else { checkBoxShowMeasurements.Checked = false; } }

                        stLine = sr.ReadLine();
                        // Debug is switched on first, so a file that ends before this line leaves
                        // debug on. Changing Checked raises checkBoxDebugInfo_CheckedChanged,
                        // which shows or hides the debug controls.
                        checkBoxDebugInfo.Checked = true;
                        if (stLine != null)
                        {
                            if (stLine.Contains("DebugOn")) { checkBoxDebugInfo.Checked = true; }
                            else { checkBoxDebugInfo.Checked = false; }
                        }

                        textBoxAIS_Delta.Text = sr.ReadLine();
                        textBoxAIS_Forward.Text = sr.ReadLine();
                        textBoxAIS_Reverse.Text = sr.ReadLine();
                        textBoxCH70_Delta.Text = sr.ReadLine();
                        textBoxCH70_Forward.Text = sr.ReadLine();
                        textBoxCH70_Reverse.Text = sr.ReadLine();
                        stLine = sr.ReadLine();

                        if (stLine != null)
                        {
                            if (stLine.Contains("UseLimitsOn")) { checkUseLimits.Checked = true; }
                            else { checkUseLimits.Checked = false; }
                        }
                        stLine = sr.ReadLine();
                        if (stLine != null)
                        {
                            if (stLine.Contains("AutocheckOn"))  { CheckForUpdateAtStartupToolStripMenuItem.Checked = true; }
                            else { CheckForUpdateAtStartupToolStripMenuItem.Checked = false; }
                        }
                    }
                }

                // Directory.Exists is false for an empty or vanished path. Clearing the box makes
                // the report buttons fail their length check and report "Destination not
                // specified!".
                if (Directory.Exists(textBoxDestinationDir.Text) == false)
                {
                    textBoxDestinationDir.Text = "";
                }
                if (Directory.Exists(textBoxEPIRB_Destination.Text) == false)
                {
                    textBoxEPIRB_Destination.Text = "";
                }

                // If even one of the six limits is empty, all six are reset, including any that
                // still held a value.
                if (textBoxAIS_Delta.Text == "" || textBoxAIS_Forward.Text == "" || textBoxAIS_Reverse.Text == "" || textBoxCH70_Delta.Text == "" || textBoxCH70_Forward.Text == "" || textBoxCH70_Reverse.Text == "")
                {
                    SetDefaultLimits();
                }
            }
            catch (IOException)
            {
                // A missing config file or folder throws an IOException from File.OpenText. In
                // that case only the limits get defaults, and the directory checks above are
                // skipped.
                SetDefaultLimits();
            }

        }

        /// <summary>
        /// Lists the field names of the AIS template into listBoxOutput and textBox2, separated by
        /// "\r". The template path is appended to the window title on each click, so repeated
        /// clicks keep lengthening the title.
        /// </summary>
        private void buttonTemplateFields_Click(object sender, EventArgs e)
        {
            try
            {
                string src = textBoxTemplate.Text;

                this.Text = this.Text + " - " + src;
                listBoxOutput.Items.Clear();
                // The path is taken from textBoxTemplate as it stands, so an empty or wrong path
                // ends in the catch below or in an exception that is not an IOException.
                PdfReader pdfReader = new PdfReader(src);
                StringBuilder buf = new StringBuilder();
                textBox2.Text = "";
                foreach (KeyValuePair<string, iTextSharp.text.pdf.AcroFields.Item> kvp in pdfReader.AcroFields.Fields)
                {
                    listBoxOutput.Items.Add(kvp.Key.ToString());
                    // textBox2 is rebuilt by string concatenation, one field name per pass.
                    textBox2.Text = textBox2.Text + kvp.Key.ToString() + "\r";
                }

                textBox1.Text = buf.ToString();
                textBox1.SelectionStart = 0;
                textBox1.Visible = false;
                listBoxOutput.Visible = true;
                pdfReader.Close();
            }
            catch (IOException)
            {
                // The error popup is placed 400 pixels right of and 200 pixels below the form's
                // top-left corner, as every popup in these handlers is. For a form at (100, 50) it
                // opens at (500, 250).
                int popupleftoffset, popuptopoffset;
                popupleftoffset = this.Left + 400;
                popuptopoffset = this.Top + 200;
                new MessageBoxV1(popupleftoffset, popuptopoffset, "Template file missing!", "Zensavio PC Report Error");
                // Focus moves to the template button so the user can pick a file at once.
                this.buttonReportTemplate.Focus();
            }
        }

        /// <summary>
        /// Needs a destination longer than four characters and an existing template. For example
        /// "C:\\Rep" (6 characters) passes, while "C:\\" (3) or an empty box fails. The
        /// measurements checkbox is forced on for the call when the unit type is AIS-SART or
        /// EPIRB-AIS, then restored to the user's choice.
        /// </summary>
        private void buttonGenerateAISReport_Click(object sender, EventArgs e)
        {

            if (this.textBoxDestinationDir.Text.Length > 4 && File.Exists(textBoxTemplate.Text) == true)
            {                
                bool bMeasurements = false;

                if(checkBoxShowMeasurements.Checked == true) { bMeasurements = true; } 

                // listBoxUnitGroupType must have a selected item, or SelectedItem is null and
                // ToString throws.
                if (listBoxUnitGroupType.SelectedItem.ToString() == "AIS-SART") { checkBoxShowMeasurements.Checked = true; }
                if (listBoxUnitGroupType.SelectedItem.ToString() == "EPIRB-AIS") { checkBoxShowMeasurements.Checked = true; }
                Generate_AIS_Report(2);

                // Restores the value saved in bMeasurements, so the forced setting lasts only for
                // the Generate_AIS_Report call.
                checkBoxShowMeasurements.Checked = bMeasurements;
            }
            else
            {
                // The message depends on the template alone. If the template exists the
                // destination was the problem; otherwise "Template file missing!" is shown even
                // when the destination is also invalid.
                if (File.Exists(textBoxTemplate.Text) == true)
                {
                    int popupleftoffset, popuptopoffset;
                    popupleftoffset = this.Left + 400;
                    popuptopoffset = this.Top + 200;
                    new MessageBoxV1(popupleftoffset, popuptopoffset, "Destination not specified!", "Zensavio PC Report Error");
                }
                else
                {
                    int popupleftoffset, popuptopoffset;
                    popupleftoffset = this.Left + 400;
                    popuptopoffset = this.Top + 200;
                    new MessageBoxV1(popupleftoffset, popuptopoffset, "Template file missing!", "Zensavio PC Report Error");
                }
            }
        }

        /// <summary>
        /// Does the same field listing as buttonTemplateFields_Click without changing the title.
        /// Generate_Fields_Report(1) is called after the try block, so it runs even when the
        /// template could not be read. The EPIRB counterpart passes 2.
        /// </summary>
        private void buttonGenerateFields_Click(object sender, EventArgs e)
        {
            try
            {
                textBox1.Visible = false;
                string src = textBoxTemplate.Text;
                listBoxOutput.Items.Clear();
                PdfReader pdfReader = new PdfReader(src);
                StringBuilder buf = new StringBuilder();
                textBox2.Text = "";
                foreach (KeyValuePair<string, iTextSharp.text.pdf.AcroFields.Item> kvp in pdfReader.AcroFields.Fields)
                {
                    listBoxOutput.Items.Add(kvp.Key.ToString());
                    textBox2.Text = textBox2.Text + kvp.Key.ToString() + "\r";
                }

                textBox1.Text = buf.ToString();
                textBox1.SelectionStart = 0;
                listBoxOutput.Visible = true;
                pdfReader.Close();
            }
            catch (IOException)
            {
                int popupleftoffset, popuptopoffset;
                popupleftoffset = this.Left + 400;
                popuptopoffset = this.Top + 200;
                new MessageBoxV1(popupleftoffset, popuptopoffset, "Template file missing!", "Zensavio PC Report Error");
                this.buttonReportTemplate.Focus();
            }

            Generate_Fields_Report(1);
        }

        /// <summary>
        /// Shows the internal index and record lists and the field buttons, and widens both report
        /// group boxes from 225 to 316 pixels. Unchecking hides them and returns the width to 225.
        /// Loading settings can also run this handler, since it sets Checked.
        /// </summary>
        private void checkBoxDebugInfo_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxDebugInfo.Checked == true)
            {
                listBoxHeadersIndex.Visible = true;
                listBoxRecords.Visible = true;
                listBoxUnitGroupType.Visible = true;
                listBoxUnitGroup_Index.Visible = true;
                buttonGenerateFields.Visible = true;
                buttonTemplateFields.Visible = true;
                buttonShowFieldContains.Visible = true;
                textBox2.Visible = true;
                buttonGenerateEPIRBFields.Visible = true;
                buttonEPIRB_Fields.Visible = true;
                buttonShowEPIRBFieldContains.Visible = true;
                groupBoxAIS_report.Width = 316;
                groupBoxEPIRB_Report.Width = 316;
            }
            else
            {
                listBoxHeadersIndex.Visible = false;
                listBoxRecords.Visible = false;
                listBoxUnitGroupType.Visible = false;
                listBoxUnitGroup_Index.Visible = false;
                buttonGenerateFields.Visible = false;
                buttonShowFieldContains.Visible = false;
                buttonTemplateFields.Visible = false;
                textBox2.Visible = false;
                buttonGenerateEPIRBFields.Visible = false;
                buttonEPIRB_Fields.Visible = false;
                buttonShowEPIRBFieldContains.Visible = false;
                groupBoxAIS_report.Width = 225;
                groupBoxEPIRB_Report.Width = 225;
            }
        }

        /// <summary>
        /// Writes textBox1 to the chosen file with File.WriteAllText, which replaces any existing
        /// file. The chosen name is kept in textBoxReportName.
        /// </summary>
        private void buttonSaveResults_Click(object sender, EventArgs e)
        {
            
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBoxReportName.Text = saveFileDialog1.FileName;
                File.WriteAllText(textBoxReportName.Text, textBox1.Text);
            }
        }

        /// <summary>
        /// Opens the about window at the same 400/200 pixel offset from the form as the other
        /// popups.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int popupleftoffset, popuptopoffset;
            popupleftoffset = this.Left + 400;
            popuptopoffset = this.Top + 200;
            new AboutForm(popupleftoffset,popuptopoffset);
        }

        /// <summary>
        /// Saves and then closes. Close raises Form1_FormClosing, which calls Save_Settings again.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Save_Settings();
            this.Close();
        }

        private void getSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            getSettings_Data();
        }

        /// <summary>
        /// Calls Generate_AIS_Report with 3, where the Generate button passes 2.
        /// </summary>
        private void buttonShowFieldContains_Click(object sender, EventArgs e)
        {
            Generate_AIS_Report(3);
        }

        /// <summary>
        /// Reuses openFileDialog1 with the EPIRB folder and title, resetting every value the AIS
        /// template button also sets.
        /// </summary>
        private void buttonEPIRB_Template_Click(object sender, EventArgs e)
        {
            openFileDialog1.InitialDirectory = "C:\\Zensavio Reports\\EPIRB";
            openFileDialog1.Filter = "EPRIB template (*.PDF)|*.PDF|EPIRB template (*.pdf)|*.pdf|All files (*.*)|*.*";
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.Title = "Load an EPIRB template";
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.textBoxEPRIB_Template.Text = openFileDialog1.FileName;
            }

        }

        /// <summary>
        /// Uses the same folder dialog as the AIS destination button, and stores the result only on
        /// OK.
        /// </summary>
        private void buttonEPIRB_Destination_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                this.textBoxEPIRB_Destination.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Lists the EPIRB template's field names into listBoxOutput and textBox2, and appends that
        /// template's path to the window title.
        /// </summary>
        private void buttonEPIRB_Fields_Click(object sender, EventArgs e)
        {
            try
            {
                string src = textBoxEPRIB_Template.Text;
                textBox1.Visible = false;
                this.Text = this.Text + " - " + src;
                listBoxOutput.Items.Clear();
                PdfReader pdfReader = new PdfReader(src);
                StringBuilder buf = new StringBuilder();
                textBox2.Text = "";
                foreach (KeyValuePair<string, iTextSharp.text.pdf.AcroFields.Item> kvp in pdfReader.AcroFields.Fields)
                {
                    listBoxOutput.Items.Add(kvp.Key.ToString());
                    textBox2.Text = textBox2.Text + kvp.Key.ToString() + "\r";
                }

                textBox1.Text = buf.ToString();
                textBox1.SelectionStart = 0;
                listBoxOutput.Visible = true;
                pdfReader.Close();
            }
            catch (IOException)
            {
                int popupleftoffset, popuptopoffset;
                popupleftoffset = this.Left + 400;
                popuptopoffset = this.Top + 200;
                new MessageBoxV1(popupleftoffset, popuptopoffset, "Template file missing!", "Zensavio PC Report Error");
            }
        }

        /// <summary>
        /// Lists the EPIRB template's fields, then calls Generate_Fields_Report(2) after the try
        /// block, so it runs even when the template could not be read.
        /// </summary>
        private void buttonGenerateEPIRBFields_Click(object sender, EventArgs e)
        {
            try
            {
                textBox1.Visible = false;
                string src = textBoxEPRIB_Template.Text;
                listBoxOutput.Items.Clear();
                PdfReader pdfReader = new PdfReader(src);
                StringBuilder buf = new StringBuilder();
                textBox2.Text = "";
                foreach (KeyValuePair<string, iTextSharp.text.pdf.AcroFields.Item> kvp in pdfReader.AcroFields.Fields)
                {
                    listBoxOutput.Items.Add(kvp.Key.ToString());
                    textBox2.Text = textBox2.Text + kvp.Key.ToString() + "\r";
                }

                textBox1.Text = buf.ToString();
                textBox1.SelectionStart = 0;
                listBoxOutput.Visible = true;
                pdfReader.Close();
            }
            catch (IOException)
            {
                int popupleftoffset, popuptopoffset;
                popupleftoffset = this.Left + 400;
                popuptopoffset = this.Top + 200;
                new MessageBoxV1(popupleftoffset, popuptopoffset, "Template file missing!", "Zensavio PC Report Error");
            }

            Generate_Fields_Report(2);
        }

        /// <summary>
        /// Clears textBox1 and calls Generate_EPIRB_Report with a fixed range of 3 to 7 and mode 3.
        /// This does not depend on any selected unit, unlike the Generate button, which passes the
        /// selected group's range and mode 1.
        /// </summary>
        private void buttonShowEPIRBFieldContains_Click(object sender, EventArgs e)
        {
            textBox1.Clear();
            Generate_EPIRB_Report(3, 7, 3);
        }

        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            checkForUpdates(1);
        }

        /// <summary>
        /// iok 1 means the check was asked for from the menu, and only then are the "up to date"
        /// and connection-failure messages shown. An IOException is reported whatever iok is. The
        /// host is pinged first, and only a successful reply leads to downloading the version file
        /// into the user data folder.
        /// </summary>
        private void checkForUpdates(int iok)
        {
            string stPath;
            string stNewVersion, stLocation;
            string stNote = "ZENSAVIO PC Report update check.";

            stPath = Application.UserAppDataPath;

            try
            {
                string strHostName = "www.product-updates.example";
                bool ok = false;
                Ping pingSender = new Ping();
                try
                {
                    // Waits at most 3000 ms for a reply. Any exception from sending the ping is
                    // swallowed by the empty catch and leaves ok false.
                    PingReply reply = pingSender.Send(strHostName, 3000);
                    if (reply.Status == IPStatus.Success)
                    {
                        ok = true;
                    }
                }
                catch
                {
                }

                if (ok == true)
                {
                    using (System.Net.WebClient wc = new System.Net.WebClient())
                    {
                        // Replaces any earlier copy of the version file. A download failure throws
                        // WebException, which is handled by the outer catch.
                        wc.DownloadFile("https://www.product-updates.example/staticfiles/ZENSAVIO_ver.txt", stPath + "\\ZENSAVIO_ver.txt");
                    }
                    using (StreamReader sr = File.OpenText(stPath + "\\ZENSAVIO_ver.txt"))
                    {
                        // The first five lines are skipped. Line six holds the version and line
                        // seven the page to open.
                        sr.ReadLine();
                        sr.ReadLine();
                        sr.ReadLine();
                        sr.ReadLine();
                        sr.ReadLine();
                        stNewVersion = sr.ReadLine();
                        stLocation = sr.ReadLine();
                    }
                    // A missing line becomes a single space, which fails the length test below and
                    // ends the check without any message.
                    if (stNewVersion == null) { stNewVersion = " "; }
                    // The version line must be longer than 12 characters, and its last 12 are
                    // compared with stProgramVersion. For example "Version 610.0022.018" gives
                    // "610.0022.018", which differs and prompts the user. A line of 12 characters
                    // or fewer produces no message at all.
                    if (stNewVersion.Length > 12)
                    {
                        stNewVersion = stNewVersion.Substring(stNewVersion.Length - 12, 12);
                        if (stNewVersion != stProgramVersion)
                        {
                            // Cancel ends the check here. OK goes on to open the location line.
                            DialogResult result1 = MessageBox.Show("New Zensavio PC Report available.", stNote ,MessageBoxButtons.OKCancel);

                            int popupleftoffset, popuptopoffset;
                            popupleftoffset = this.Left + 400;
                            popuptopoffset = this.Top + 200;

                            if (result1 == DialogResult.OK)
                            {
                                try
                                {
                                    Uri locationUri;
                                    // The seventh line is opened only if, once trimmed, it parses
                                    // as an absolute http or https URI. Anything else shows the
                                    // connection message instead.
                                    if (stLocation != null
                                        && Uri.TryCreate(stLocation.Trim(), UriKind.Absolute, out locationUri)
                                        && (locationUri.Scheme == Uri.UriSchemeHttps || locationUri.Scheme == Uri.UriSchemeHttp))
                                    {
                                        // Passes the URI to Process.Start, so it opens in whatever
                                        // the system has registered for that scheme.
                                        System.Diagnostics.Process.Start(locationUri.AbsoluteUri);
                                    }
                                    else
                                    {
                                        new MessageBoxV1(popupleftoffset, popuptopoffset, "Problem connecting to www.product-updates.example", stNote);
                                    }
                                }
                                catch (IOException)
                                {
                                    popupleftoffset = this.Left + 400;
                                    popuptopoffset = this.Top + 200;
                                    new MessageBoxV1(popupleftoffset, popuptopoffset, "Problem connecting to www.product-updates.example", stNote);
                                }
                            }
                        }
                        else if (iok == 1)
                        {
                            int popupleftoffset, popuptopoffset;
                            popupleftoffset = this.Left + 400;
                            popuptopoffset = this.Top + 200;
                            new MessageBoxV1(popupleftoffset, popuptopoffset, "ZENSAVIO PC Report is up to date.", stNote);
                        }
                    }
                }
                else if (iok == 1)
                {
                    int popupleftoffset, popuptopoffset;
                    popupleftoffset = this.Left + 400;
                    popuptopoffset = this.Top + 200;
                    new MessageBoxV1(popupleftoffset, popuptopoffset, "Problem connecting to www.product-updates.example", stNote);
                }
            }
            catch (System.Net.WebException)
            {
                // The host answered the ping but the file could not be had: not reachable.
                if (iok == 1)
                {
                    int popupleftoffset, popuptopoffset;
                    popupleftoffset = this.Left + 400;
                    popuptopoffset = this.Top + 200;
                    new MessageBoxV1(popupleftoffset, popuptopoffset, "Problem connecting to www.product-updates.example", stNote);
                }
            }
            catch (IOException)
            {
                // Shown even for startup checks, since iok is not tested here.
                int popupleftoffset, popuptopoffset;
                popupleftoffset = this.Left + 400;
                popuptopoffset = this.Top + 200;
                new MessageBoxV1(popupleftoffset, popuptopoffset, "Problem connecting to www.product-updates.example", stNote);

            }
        }

        /// <summary>
        /// Keeps the lists and the output box tied to the window height by fixed margins. A
        /// 600-pixel form gives listBoxHeaders 365, textBox1 418 and listBoxUnitGroup 265.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e)
        {
            listBoxHeaders.Height = this.Height - 235;
            textBox1.Height = this.Height - 182;
            listBoxUnitGroup.Height = this.Height - 335;
        }

        /// <summary>
        /// Hides the same debug controls as unchecking debug does, but leaves checkBoxDebugInfo
        /// checked. It tests the checkbox's Visible state, not its Checked state.
        /// </summary>
        private void labelCalibrateDue_Click(object sender, EventArgs e)
        {
            if (checkBoxDebugInfo.Visible == true)
            {
                listBoxHeadersIndex.Visible = false;
                listBoxRecords.Visible = false;
                listBoxUnitGroupType.Visible = false;
                listBoxUnitGroup_Index.Visible = false;
                buttonGenerateFields.Visible = false;
                buttonShowFieldContains.Visible = false;
                buttonTemplateFields.Visible = false;
                textBox2.Visible = false;
                buttonGenerateEPIRBFields.Visible = false;
                buttonEPIRB_Fields.Visible = false;
                buttonShowEPIRBFieldContains.Visible = false;
                groupBoxAIS_report.Width = 225;
                groupBoxEPIRB_Report.Width = 225;
            }
        }

        private void buttonEPRIB_Generate_Click(object sender, EventArgs e)
        {
            if (this.textBoxEPIRB_Destination.Text.Length > 4 && File.Exists(textBoxEPRIB_Template.Text) == true)
            {
                // One group runs from its start index up to the next group's start, or to the
                // record count for the last group. Example: group starts 0, 7, 15 with 20 records:
                // selecting 7 gives 7..15, selecting 15 gives 15..20. The index list is first set
                // to the selected unit's group; a unit must be selected, or SelectedItem is null here.
                listBoxUnitGroup_Index.SelectedIndex = listBoxUnitGroup.SelectedIndex;
                // The group index list holds start indices as text. int.Parse throws if an item is
                // not an integer.
                int StartIndex = int.Parse(listBoxUnitGroup_Index.SelectedItem.ToString(), System.Globalization.NumberStyles.Integer);
                int StopIndex = 0;
                textBox1.Clear();

                // Moving the selection to the next item is how the next group's start is read. The
                // index list stays on that next item afterwards.
                if (listBoxUnitGroup_Index.SelectedIndex < listBoxUnitGroup_Index.Items.Count - 1)
                {
                    listBoxUnitGroup_Index.SelectedIndex = listBoxUnitGroup_Index.SelectedIndex + 1;
                    StopIndex = int.Parse(listBoxUnitGroup_Index.SelectedItem.ToString(), System.Globalization.NumberStyles.Integer);
                }
                else
                {
                    StopIndex = listBoxRecords.Items.Count;
                }

                // StartIndex must be a valid index in listBoxRecords, or setting SelectedIndex
                // throws.
                listBoxRecords.SelectedIndex = StartIndex;
                // The type list is addressed by the same position as the unit list, so the two
                // lists must stay in step.
                listBoxUnitGroupType.SelectedIndex = listBoxUnitGroup.SelectedIndex;

                // Only EPIRB-406 and EPIRB-AIS units produce a report. Any other type leaves
                // textBox1 cleared and shows nothing.
                if (listBoxUnitGroupType.SelectedItem.ToString() == "EPIRB-406")
                {
                    groupBoxEPIRB_Report.Visible = true;
                    Generate_EPIRB_Report(StartIndex, StopIndex, 1);
                    textBox1.AppendText(Environment.NewLine);
                }
                else if (listBoxUnitGroupType.SelectedItem.ToString() == "EPIRB-AIS")
                {
                    groupBoxEPIRB_Report.Visible = true;
                    // Called with 1 only. The StartIndex and StopIndex computed above are not
                    // passed to it.
                    Generate_EPIRB_AIS_Report(1);
                    textBox1.AppendText(Environment.NewLine);
                }                
            }
            else
            {
                // As with the AIS button, the message depends on the template alone. An existing
                // template means the destination was the problem.
                if (File.Exists(textBoxEPRIB_Template.Text) == true)
                {
                    int popupleftoffset, popuptopoffset;
                    popupleftoffset = this.Left + 400;
                    popuptopoffset = this.Top + 200;
                    new MessageBoxV1(popupleftoffset, popuptopoffset, "Destination not specified!", "Zensavio PC Report Error");
                }
                else
                {
                    int popupleftoffset, popuptopoffset;
                    popupleftoffset = this.Left + 400;
                    popuptopoffset = this.Top + 200;
                    new MessageBoxV1(popupleftoffset, popuptopoffset, "Template file missing!", "Zensavio PC Report Error");
                }
            }            
        }

        private void setLimitsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Limits are reloaded from the config file before the panel opens, so edits that were
            // never saved are dropped. Cancel hides the panel and shows the unit list again.
            getSettings_Data();
            listBoxUnitGroup.Visible = false;
            groupBoxLimits.Visible = true;
        }

        /// <summary>
        /// Hides the limits panel without reverting anything. Edited values stay in the text boxes,
        /// so Save_Settings still writes them on close unless the panel is opened again first,
        /// which reloads them.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.groupBoxLimits.Visible = false;
            this.listBoxUnitGroup.Visible = true;
        }

        private void buttonSavelimits_Click(object sender, EventArgs e)
        {
            // Writes the whole config file, not just the six limits.
            Save_Settings();
        }

        /// <summary>
        /// Gives the AIS and CH70 limits the same three values, stored as text just as
        /// Save_Settings writes them.
        /// </summary>
        private void SetDefaultLimits()
        {
            this.textBoxAIS_Delta.Text = "6000";
            this.textBoxAIS_Forward.Text = "100";
            this.textBoxAIS_Reverse.Text = "10";
            this.textBoxCH70_Delta.Text = "6000";
            this.textBoxCH70_Forward.Text = "100";
            this.textBoxCH70_Reverse.Text = "10";
        }

        /// <summary>
        /// Flips the menu check on each click. The new state reaches disk only through
        /// Save_Settings, as the AutocheckOn or AutocheckOff line.
        /// </summary>
        private void CheckForUpdateAtStartupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CheckForUpdateAtStartupToolStripMenuItem.Checked == true)
            {
                CheckForUpdateAtStartupToolStripMenuItem.Checked = false;
            }
            else
            {
                CheckForUpdateAtStartupToolStripMenuItem.Checked = true;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components, and they are released only on an
            // explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form is always given the chance to release its own resources, whatever
            // happened above.
            base.Dispose(disposing);
        }
    }
}
