/*
 * Checks how the form saves settings to Zensavio.cfg under Application.UserAppDataPath and loads
 * them back, one value per line. Each test deletes or writes that file before creating a
 * FormDriver, because the form reads it while opening and every test and run shares the same path.
 * The expected arrays pin the line order: version, AIS destination and template, EPIRB destination
 * and template, measurement and debug flags, six limits (AIS delta, forward, reverse, then the
 * same three for VHF), and finally the use-limits and update-check flags.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SyviRen.Tests
{
    public class SettingsTests
    {
        private static string ConfigPath
        {
            get { return Path.Combine(Application.UserAppDataPath, "Zensavio.cfg"); }
        }

        [Fact]
        public void ExitSavesInLineOrderAndStartLoadsItBack()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "syviren-dest")).FullName;
            // Starting with no config makes the form open with its defaults.
            File.Delete(ConfigPath);
            // Opened before the settings exist, then told to get them, so no start-up update check runs.
            FormDriver reader = new FormDriver();
            using (FormDriver driver = new FormDriver())
            {
                driver.Get<TextBox>("textBoxDestinationDir").Text = folder;
                driver.Get<TextBox>("textBoxTemplate").Text = "ais.pdf";
                driver.Get<TextBox>("textBoxEPIRB_Destination").Text = folder;
                driver.Get<TextBox>("textBoxEPRIB_Template").Text = "epirb.pdf";
                driver.Get<CheckBox>("checkBoxShowMeasurements").Checked = false;
                driver.Get<CheckBox>("checkBoxDebugInfo").Checked = true;
                driver.Get<TextBox>("textBoxCH70_Reverse").Text = "12";
                // The toggle from the default comes out as AutocheckOff in the saved file, so the
                // default is on.
                driver.Click("CheckForUpdateAtStartupToolStripMenuItem_Click");
                driver.Click("exitToolStripMenuItem_Click");
                // Exit hides the window and writes the config file.
                Assert.False(driver.Form.Visible);
            }
            // The 6000, 100 and 10 values are defaults left untouched, and 12 is the edited VHF
            // reverse limit.
            Assert.Equal(new[] { "610.0022.017", folder, "ais.pdf", folder, "epirb.pdf", "MeasurementsOff", "DebugOn",
                "6000", "100", "10", "6000", "100", "12", "UseLimitsOff", "AutocheckOff" }, File.ReadAllLines(ConfigPath));

            using (FormDriver driver = reader)
            {
                driver.Click("getSettingsToolStripMenuItem_Click");
                Assert.Equal(folder, driver.Get<TextBox>("textBoxEPIRB_Destination").Text);
                Assert.Equal("epirb.pdf", driver.Get<TextBox>("textBoxEPRIB_Template").Text);
                Assert.False(driver.Get<CheckBox>("checkBoxShowMeasurements").Checked);
                // The records list is visible because DebugOn was loaded.
                Assert.True(driver.Get<ListBox>("listBoxRecords").Visible);
                Assert.Equal("12", driver.Get<TextBox>("textBoxCH70_Reverse").Text);
                Assert.False(driver.Get<ToolStripMenuItem>("CheckForUpdateAtStartupToolStripMenuItem").Checked);
                // Closing the window saves too: the toggle goes back on.
                driver.Click("CheckForUpdateAtStartupToolStripMenuItem_Click");
                driver.Form.Close();
            }
            // Index 14 is the last line, the update-check flag.
            Assert.Equal("AutocheckOn", File.ReadAllLines(ConfigPath)[14]);
        }

        [Fact]
        public void SetLimitsCancelDropsEditsAndSaveKeepsThem()
        {
            File.Delete(ConfigPath);
            using (FormDriver driver = new FormDriver())
            {
                TextBox delta = driver.Get<TextBox>("textBoxAIS_Delta");
                // Set limits shows the limits group and hides the unit list; Cancel turns both
                // back.
                driver.Click("setLimitsToolStripMenuItem_Click");
                Assert.True(driver.Get<GroupBox>("groupBoxLimits").Visible);
                Assert.False(driver.Get<ListBox>("listBoxUnitGroup").Visible);
                delta.Text = "5000";
                driver.Click("buttonCancel_Click");
                Assert.False(driver.Get<GroupBox>("groupBoxLimits").Visible);
                Assert.True(driver.Get<ListBox>("listBoxUnitGroup").Visible);
                driver.Click("setLimitsToolStripMenuItem_Click");
                // The box shows the default 6000 again, so Cancel dropped the edit rather than
                // saving it.
                Assert.Equal("6000", delta.Text);
                delta.Text = "5000";
                driver.Click("buttonSavelimits_Click");
                // Clearing the box and then loading settings reads 5000 back from the file, which
                // shows that save wrote it.
                delta.Text = "";
                driver.Click("getSettingsToolStripMenuItem_Click");
                Assert.Equal("5000", delta.Text);
            }
        }

        [Fact]
        public void SetLimitsBoxesSitUnderTheirHeadings()
        {
            File.Delete(ConfigPath);
            using (FormDriver driver = new FormDriver())
            {
                driver.Click("setLimitsToolStripMenuItem_Click");
                Control limits = driver.Get<GroupBox>("groupBoxLimits");
                // Single throws unless exactly one label has this text, so a duplicated heading
                // fails the test.
                Func<string, Control> label = text => limits.Controls.OfType<Label>().Single(l => l.Text == text);
                // The box in the row's line, within the heading's width.
                Func<string, string, Control> box = (heading, row) => limits.Controls.OfType<TextBox>().Single(b =>
                    Math.Abs(b.Top - label(row).Top) < 10 && b.Left >= label(heading).Left && b.Left < label(heading).Right);
                // A box counts as under a heading when its Top is within 10 pixels of the row
                // label's Top and its Left lies inside the heading label's span.
                box("Min. forward", "AIS").Text = "110";
                box("Max. reverse", "AIS").Text = "11";
                box("Min. forward", "VHF").Text = "120";
                box("Max. reverse", "VHF").Text = "12";
                driver.Click("buttonSavelimits_Click");
            }
            Assert.Equal(new[] { "110", "11", "6000", "120", "12" }, File.ReadAllLines(ConfigPath).Skip(8).Take(5));
        }

        [Theory]
        // A config of another version is skipped whole.
        [InlineData("600.0000.000", "7000", "6000", "100")]
        // One empty limit resets all six to the defaults.
        [InlineData("610.0022.017", "", "6000", "100")]
        public void GetSettingsRules(string version, string aisDelta, string expectedDelta, string expectedForward)
        {
            // The file has 13 lines, with no use-limits or update flag, and both destination lines
            // are empty.
            File.WriteAllLines(ConfigPath, new[] { version, "", "t.pdf", "", "e.pdf", "MeasurementsOn", "DebugOff",
                aisDelta, "55", "10", "6000", "100", "10" });
            using (FormDriver driver = new FormDriver())
            {
                Assert.Equal(expectedDelta, driver.Get<TextBox>("textBoxAIS_Delta").Text);
                Assert.Equal(expectedForward, driver.Get<TextBox>("textBoxAIS_Forward").Text);
                // A version line that differs makes the whole file be ignored, so the EPIRB
                // template keeps its default. With the matching version, e.pdf loads even though
                // the limits reset.
                Assert.Equal(version == "610.0022.017" ? "e.pdf" : "C:\\Zensavio Reports", driver.Get<TextBox>("textBoxEPRIB_Template").Text);
            }
        }

        [Fact]
        public void FileEndingBeforeDebugLineLeavesDebugOn()
        {
            // The file stops right after the measurement flag.
            File.WriteAllLines(ConfigPath, new[] { "610.0022.017", "", "t.pdf", "", "e.pdf", "MeasurementsOff" });
            using (FormDriver driver = new FormDriver())
            {
                // The debug flag keeps its default of on, so the type list is visible, and the
                // limits keep their defaults.
                Assert.True(driver.Get<CheckBox>("checkBoxDebugInfo").Checked);
                Assert.True(driver.Get<ListBox>("listBoxUnitGroupType").Visible);
                Assert.Equal("6000", driver.Get<TextBox>("textBoxCH70_Delta").Text);
            }
        }
    }
}
