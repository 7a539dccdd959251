/*
 * Runs the form's AIS and EPIRB PDF actions on the templates in the base directory's templates
 * folder, then reads the written files back with iTextSharp's PdfReader to check field values.
 * Each test has its own GUID-named temp folder: the constructor creates it and Dispose deletes it
 * with its contents, so Directory.GetFiles sees only this test's output. Open must come first,
 * because it creates the driver that SetText, Generate and DetachTextBox2 use and that Dispose
 * disposes. Generate expects the click to throw Win32Exception from Process.Start and then finds
 * exactly one file in the folder.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using SyviRen.Stubs;
using Xunit;

namespace SyviRen.Tests
{
    /// <summary>
    /// The AIS and EPIRB report boxes with the shipped templates: Generate, List fields,
    /// ShowFields and ShowFieldCo. Process.Start of a finished PDF throws Win32Exception under
    /// Mono; the PDF is complete by then.
    /// </summary>
    public class PdfReportTests : IDisposable
    {
        static readonly string AisTemplate = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "templates", "AIS_Report.pdf");
        static readonly string EpirbTemplate = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "templates", "EPIRB_Report.pdf");
        /// <summary>
        /// This is set per instance, and xUnit builds one instance per test, so every test gets a
        /// fresh folder. The "N" format gives 32 hex digits with no hyphens.
        /// </summary>
        readonly string dest = Path.Combine(Path.GetTempPath(), "syviren-pdf-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Only Open assigns this. Dispose calls driver.Dispose without a null check, and every
        /// test here calls Open first.
        /// </summary>
        FormDriver driver;

        public PdfReportTests()
        {
            Directory.CreateDirectory(dest);
        }

        public void Dispose()
        {
            ZensavioMKII.StatusWord = 0;
            driver.Dispose();
            // The recursive delete also removes every PDF the test wrote.
            Directory.Delete(dest, true);
        }

        /// <summary>
        /// Opens the window with the shipped templates and the test folder in both report boxes;
        /// with a unit type, also Get list (access key set), stored test iTest and the first (or
        /// last) unit group of that type.
        /// </summary>
        void Open(int iTest = 0, string stType = null, bool bLast = false)
        {
            // Set before the FormDriver is built, so it is already in place when Get list runs.
            ZensavioMKII.StatusWord = 0x4;
            driver = new FormDriver();
            SetText("textBoxTemplate", AisTemplate);
            SetText("textBoxEPRIB_Template", EpirbTemplate);
            // Both report boxes write to the same folder, so the file checks cover AIS and EPIRB
            // output alike.
            SetText("textBoxDestinationDir", dest);
            SetText("textBoxEPIRB_Destination", dest);
            if (stType != null)
            {
                driver.Click("buttonGetData_Click");
                driver.Get<ListBox>("listBoxHeaders").SelectedIndex = iTest;
                ListBox types = driver.Get<ListBox>("listBoxUnitGroupType");
                // Type rows and unit group rows line up one to one, so a type's row index selects
                // its group. For bLast the reversed list is searched and the position mapped back.
                // In test 2 the types are EPIRB-AIS, EPIRB-406, EPIRB-406, AIS-SART, RADAR-SART;
                // the last EPIRB-406 sits at reversed index 2, giving 5 - 1 - 2 = 2.
                driver.Get<ListBox>("listBoxUnitGroup").SelectedIndex = bLast ? types.Items.Count - 1 - types.Items.Cast<object>().Reverse().ToList().IndexOf(stType) : types.Items.IndexOf(stType);
            }
        }

        /// <summary>
        /// List fields and ShowFields add each name to textBox2 as "name\r". Mono's TextBox takes
        /// minutes over the AIS template's 108 names that way once its window exists, so these
        /// tests give the form a TextBox that has none (it takes them in milliseconds).
        /// </summary>
        TextBox DetachTextBox2()
        {
            TextBox box = new TextBox();
            box.Multiline = true;
            // The private field is swapped by reflection. The new box is not added to the form's
            // Controls, so it never gets a window. It is returned so tests can read the names
            // written to it.
            typeof(Form1).GetField("textBox2", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(driver.Form, box);
            return box;
        }

        void SetText(string box, string text)
        {
            driver.Get<TextBox>(box).Text = text;
        }

        /// <summary>Clicks a handler that ends in Process.Start and reads back the one PDF written.</summary>
        AcroFields Generate(string handler, string file)
        {
            // The click must end in Win32Exception, which the PDF is written before. Only this one
            // file may exist; a second run of the same report overwrites it, so the count stays at
            // one.
            Assert.Throws<Win32Exception>(() => driver.Click(handler));
            Assert.Equal(new[] { Path.Combine(dest, file) }, Directory.GetFiles(dest));
            return new PdfReader(Path.Combine(dest, file)).AcroFields;
        }

        [Fact]
        public void GenerateAisFillsTheTemplateFromTheUnitsRecords()
        {
            Open(0, "AIS");
            // The expected file name joins an MMSI and the unit number with an underscore, here
            // 219012345 and 1.
            AcroFields fields = Generate("buttonGenerateAISReport_Click", "219012345_1.pdf");
            Assert.Equal("219012345", fields.GetField("TextBoxMMSINumber"));
            Assert.Equal("9345673", fields.GetField("TextBoxIMONumber"));
            Assert.Equal("NORDLYS TRADER / OXAB2", fields.GetField("TextBoxHeaderVesselNameOrCallSign"));
            // The strings pin the report's exact number format: a period inside the MHz value and
            // a comma before its last digit.
            Assert.Equal("161.975,1 MHz", fields.GetField("TextBoxFrequencyMeasurementAISChannel1"));
            Assert.Equal("162.024,9 MHz", fields.GetField("TextBoxFrequencyMeasurementAISChannel2"));
            Assert.Equal("Fwd.:12.5 Watt Ref.:0.3 Watt", fields.GetField("TextBoxTransmitterOutputAISChannel1"));
            Assert.Equal("GOTHENBURG 11-26 06:30", fields.GetField("TextBoxDestinationAndETA"));
            // The field joins the serial label and the calibration date that Get list shows on the
            // form.
            Assert.Equal("Zensavio MKII Serial no.: 10234. Calibrate Due: 2027-03-31", fields.GetField("ZENSAVIOTESTBOX"));
        }

        [Theory]
        [InlineData(0, "AIS", "219012345_1.pdf", "", "")]
        [InlineData(1, "AIS-SART", "970115678_8.pdf", "970115678", "15 - AIS-SART under test")]
        [InlineData(1, "EPIRB-AIS", "974031234_6.pdf", "974031234", "15 - EPIRB-AIS under test")]
        public void GenerateAisWithMeasurementsOffKeepsThemOnlyForBeacons(int iTest, string stType, string file, string stMmsi, string stStatus)
        {
            // The same Open path is used for three unit types of the stored tests.
            Open(iTest, stType);
            driver.Get<CheckBox>("checkBoxShowMeasurements").Checked = false;
            AcroFields fields = Generate("buttonGenerateAISReport_Click", file);
            // With measurements off, the AIS unit gets an empty MMSI and navigational status,
            // while AIS-SART and EPIRB-AIS keep both. The header MMSI, compared with the file
            // name's first nine characters, is filled in all three cases.
            Assert.Equal(stMmsi, fields.GetField("TextBoxMMSINumber"));
            Assert.Equal(stStatus, fields.GetField("TextBoxNavigationalStatus"));
            Assert.Equal(file.Substring(0, 9), fields.GetField("TextBoxHeaderMMSINumber"));
        }

        [Fact]
        public void GenerateEpirb406FillsTheTemplateFromThe406Records()
        {
            // The second EPIRB 406 unit of test 2 (#7); #6 is the EPIRB-AIS unit's own 406 MHz part.
            Open(1, "EPIRB-406", true);
            // bLast picks the second EPIRB-406 group, unit #7. Its file takes the MMSI 219012345
            // rather than that of unit #6.
            AcroFields fields = Generate("buttonEPRIB_Generate_Click", "219012345_7.pdf");
            Assert.Equal("1B64060720FFBFF", fields.GetField("HEXID"));
            Assert.Equal("1B64060720FFBFF", fields.GetField("HEX code"));
            Assert.Equal("FFFED08DB2030390378195F2D9F7A9E563F3", fields.GetField("HEXMESSAGE"));
            Assert.Equal("219012345", fields.GetField("MMSINumber"));
            Assert.Equal("406,036.8 kHz", fields.GetField("FREQUENCY"));
            Assert.Equal("80", fields.GetField("LEVEL"));
            Assert.Equal("Standard Location Protocol", fields.GetField("MESSAGEPROTOCOL"));
        }

        [Fact]
        public void GenerateEpirbAisFillsTheTemplateFromTheAisAnd406Records()
        {
            Open(1, "EPIRB-AIS");
            // The file is named after the transmitted MMSI 257034560, while TextBoxMMSINumber
            // holds the beacon MMSI 974031234.
            AcroFields fields = Generate("buttonEPRIB_Generate_Click", "257034560_6.pdf");
            Assert.Equal("974031234", fields.GetField("TextBoxMMSINumber"));
            Assert.Equal("974031234 / A028D40A05534D1", fields.GetField("HEX code-2"));
            Assert.Equal("257034560", fields.GetField("TransmittedMMSI"));
            Assert.Equal("121,500 kHz", fields.GetField("Frequency121MHz"));
            Assert.Equal("406,037.2 kHz", fields.GetField("FREQUENCY"));
            Assert.Equal("161.974,8 MHz", fields.GetField("TextBoxFrequencyMeasurementAISChannel1"));
            Assert.Equal("15 - EPIRB-AIS under test", fields.GetField("TextBoxNavigationalStatus"));
            Assert.Equal("2027-03-31", fields.GetField("TBCALIBRATIONDUE"));
        }

        [Theory]
        // The same report generated again (e.g. after the viewer closed): the stamper's output stream is closed.
        [InlineData("buttonGenerateAISReport_Click", 0, "AIS", "219012345_1.pdf", "TextBoxMMSINumber", "219012345")]
        // EPIRB 406 unit #6 again: the group is read from the selected unit, not the one after it.
        [InlineData("buttonEPRIB_Generate_Click", 1, "EPIRB-406", "257034560_6.pdf", "HEXID", "A028D40A05534D1")]
        // ShowFields again (its names go to textBox2, as in the ShowFields test).
        [InlineData("buttonGenerateFields_Click", 0, null, "AIS_Report_Fields.pdf", "TextBoxNameOfShip", "TextBoxNameOfShip")]
        public void GenerateTwiceWritesTheSameReportAgain(string handler, int iTest, string stType, string file, string name, string value)
        {
            // DetachTextBox2 is called for every row, so the ShowFields row writes its names to
            // the detached box.
            Open(iTest, stType);
            DetachTextBox2();
            Generate(handler, file);
            // Both runs must throw only at Process.Start and leave one file. Reading the second
            // file checks that the rewrite holds the expected value.
            Assert.Equal(value, Generate(handler, file).GetField(name));
            Assert.Empty(driver.Dialogs);
        }

        [Fact]
        public void GenerateEpirbForAnotherUnitKeepsTheFirstUnitsFile()
        {
            // EPIRB 406 unit #6 of test 2, then unit #7.
            Open(1, "EPIRB-406");
            Generate("buttonEPRIB_Generate_Click", "257034560_6.pdf");
            // In test 2's type order, index 2 is the second EPIRB-406 group, unit #7.
            driver.Get<ListBox>("listBoxUnitGroup").SelectedIndex = 2;
            // Clicked directly rather than through Generate, because the folder now holds two
            // files.
            Assert.Throws<Win32Exception>(() => driver.Click("buttonEPRIB_Generate_Click"));
            // The first file still holds unit 6's HEXID, so the second run wrote a new file
            // instead of overwriting this one.
            Assert.Equal("A028D40A05534D1", new PdfReader(Path.Combine(dest, "257034560_6.pdf")).AcroFields.GetField("HEXID"));
            Assert.Equal("1B64060720FFBFF", new PdfReader(Path.Combine(dest, "219012345_7.pdf")).AcroFields.GetField("HEXID"));
        }

        [Fact]
        public void GenerateEpirbAisWithout406RecordsFillsTheAisPart()
        {
            // EPIRB-AIS unit 6 as the last unit of the test: no 406 MHz record follows it.
            Open(1, "EPIRB-AIS");
            // Keeping records 0 to 3 and only the first start leaves EPIRB-AIS #6 as the sole
            // group, with no 406 MHz record after it.
            ListBox records = driver.Get<ListBox>("listBoxRecords"), starts = driver.Get<ListBox>("listBoxUnitGroup_Index");
            while (records.Items.Count > 4) records.Items.RemoveAt(4);
            while (starts.Items.Count > 1) starts.Items.RemoveAt(1);
            // With no 406 data the name has an empty part before the underscore and unit 0. The
            // AIS part still fills TextBoxMMSINumber.
            AcroFields fields = Generate("buttonEPRIB_Generate_Click", "_0.pdf");
            Assert.Equal("974031234", fields.GetField("TextBoxMMSINumber"));
            Assert.Equal("", fields.GetField("HEXID"));
        }

        [Theory]
        [InlineData("buttonGenerateAISReport_Click", "textBoxDestinationDir", "", "Destination not specified!")]
        [InlineData("buttonGenerateAISReport_Click", "textBoxTemplate", "missing.pdf", "Template file missing!")]
        [InlineData("buttonEPRIB_Generate_Click", "textBoxEPIRB_Destination", "", "Destination not specified!")]
        [InlineData("buttonEPRIB_Generate_Click", "textBoxEPRIB_Template", "missing.pdf", "Template file missing!")]
        public void GenerateWithoutDestinationOrTemplateSaysWhichAndWritesNothing(string handler, string box, string text, string message)
        {
            // Open is called without a type, so no list is read and no unit is selected; the
            // checks alone decide the outcome.
            Open();
            SetText(box, text);
            driver.Click(handler);
            // Exactly one dialog names the problem, and the folder stays empty.
            Assert.Equal(new[] { "Zensavio PC Report Error: " + message + " OK " }, driver.Dialogs);
            Assert.Empty(Directory.GetFiles(dest));
        }

        [Fact]
        public void GenerateAisWithAnEmptyLimitSaysSo()
        {
            Open(0, "AIS");
            // With limits on, an empty forward limit stops the action with a dialog. The click
            // does not throw, so Process.Start was not reached.
            driver.Get<CheckBox>("checkUseLimits").Checked = true;
            SetText("textBoxAIS_Forward", "");
            driver.Click("buttonGenerateAISReport_Click");
            Assert.Equal(new[] { "Zensavio PC Report Error: Limit values incorrect, see File > Set limits. OK " }, driver.Dialogs);
        }

        [Theory]
        [InlineData("buttonTemplateFields_Click", "TextBoxMMSINumber", 108)]
        [InlineData("buttonEPIRB_Fields_Click", "HEXID", 58)]
        public void ListFieldsListsTheTemplatesNames(string handler, string name, int iCount)
        {
            Open();
            TextBox names = DetachTextBox2();
            driver.Click(handler);
            ListBox output = driver.Get<ListBox>("listBoxOutput");
            // Each template field name is listed once: 108 for AIS, 58 for EPIRB.
            Assert.Equal(iCount, output.Items.Count);
            Assert.Contains(name, output.Items.Cast<object>().Select(o => o.ToString()));
            // Each name is written to the detached box followed by a carriage return, so a name in
            // the middle sits between two of them.
            Assert.Contains("\r" + name + "\r", names.Text);
        }

        [Theory]
        [InlineData("buttonGenerateFields_Click", "AIS_Report_Fields.pdf", "TextBoxNameOfShip")]
        [InlineData("buttonGenerateEPIRBFields_Click", "EPIRB_Report_Fields.pdf", "HEX code")]
        public void ShowFieldsWritesTheTemplateWithEachNameInItsField(string handler, string file, string name)
        {
            Open();
            DetachTextBox2();
            AcroFields fields = Generate(handler, file);
            // ShowFields writes each field's own name as its value, and the file holds as many
            // fields as listBoxOutput lists.
            Assert.Equal(name, fields.GetField(name));
            Assert.All(fields.Fields.Keys, key => Assert.Equal(key, fields.GetField(key)));
            Assert.Equal(driver.Get<ListBox>("listBoxOutput").Items.Count, fields.Fields.Count);
        }

        [Fact]
        public void ShowFieldsWithoutTemplateSaysSoAndWritesNothing()
        {
            Open();
            // The path points into the test's empty folder, so the template cannot exist.
            SetText("textBoxTemplate", Path.Combine(dest, "missing.pdf"));
            driver.Click("buttonGenerateFields_Click");
            Assert.Equal(new[] { "Zensavio PC Report Error: Template file missing! OK " }, driver.Dialogs);
            Assert.Empty(Directory.GetFiles(dest));
        }

        // ShowFieldCo for EPIRB reads records 3..6 of the stored test, whichever unit is selected:
        // in test 2 these hold the 121.5 MHz and the first 406 MHz records.
        [Theory]
        [InlineData(0, "AIS", "buttonShowFieldContains_Click", "TextBoxHeaderMMSINumber 219012345", "TextBoxFrequencyMeasurementAISChannel1 161.975,1 MHz")]
        [InlineData(1, "EPIRB-406", "buttonShowEPIRBFieldContains_Click", "HEX code A028D40A05534D1", "Frequency121MHz 121,500 kHz")]
        public void ShowFieldCoWritesNameAndValueLines(int iTest, string stType, string handler, string stLine1, string stLine2)
        {
            Open(iTest, stType);
            driver.Click(handler);
            // ShowFieldCo writes "name value" lines into textBox1 and writes no PDF.
            string[] lines = driver.Get<TextBox>("textBox1").Lines;
            Assert.Contains(stLine1, lines);
            Assert.Contains(stLine2, lines);
            Assert.Empty(Directory.GetFiles(dest));
        }
    }
}
