/*
 * Drives the main form through FormDriver to check window behaviour: the debug checkbox showing
 * and hiding debug controls and changing group widths, the calibrate-due label hiding them while
 * the checkbox stays checked, the About dialog text, list placement after a resize, and saving
 * report text through a scripted file dialog. Each test builds its own FormDriver and disposes it
 * when its using block ends.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SyviRen.Tests
{
    public class WindowTests
    {
        [Fact]
        public void DebugInfoShowsAndHidesDebugControlsAndCalibrateDueHidesThem()
        {
            using (FormDriver driver = new FormDriver())
            {
                CheckBox debug = driver.Get<CheckBox>("checkBoxDebugInfo");
                debug.Checked = true;
                Assert.True(driver.Get<ListBox>("listBoxHeadersIndex").Visible);
                Assert.True(driver.Get<Button>("buttonShowEPIRBFieldContains").Visible);
                // With debug info on, the AIS group is expected at width 316; turning it off
                // brings the EPIRB group to 225.
                Assert.Equal(316, driver.Get<GroupBox>("groupBoxAIS_report").Width);
                debug.Checked = false;
                Assert.False(driver.Get<ListBox>("listBoxHeadersIndex").Visible);
                Assert.Equal(225, driver.Get<GroupBox>("groupBoxEPIRB_Report").Width);

                debug.Checked = true;
                // Debug is switched back on first, so this checks that the label click alone hides
                // listBoxRecords and narrows the AIS group to 225 while leaving the checkbox
                // checked.
                driver.Click("labelCalibrateDue_Click");
                Assert.False(driver.Get<ListBox>("listBoxRecords").Visible);
                Assert.Equal(225, driver.Get<GroupBox>("groupBoxAIS_report").Width);
                Assert.True(debug.Checked);
            }
        }

        [Fact]
        public void AboutShowsTheVersion()
        {
            using (FormDriver driver = new FormDriver())
            {
                driver.Click("aboutToolStripMenuItem_Click");
                // Dialogs holds the text of each message box shown; the About one must start with
                // "About" and carry the version string.
                Assert.Contains(driver.Dialogs, text => text.StartsWith("About") && text.Contains("610.0022.017"));
            }
        }

        [Fact]
        public void ResizeKeepsTheListsInsideTheWindow()
        {
            using (FormDriver driver = new FormDriver())
            {
                driver.Form.Height = 600;
                // Each bottom edge must fall between a lower bound and the client height, so after
                // shrinking to 600 the list still reaches down but stays inside the window.
                Assert.InRange(driver.Get<ListBox>("listBoxHeaders").Bottom, 400, driver.Form.ClientSize.Height);
                Assert.InRange(driver.Get<TextBox>("textBox1").Bottom, 400, driver.Form.ClientSize.Height);
                Assert.InRange(driver.Get<ListBox>("listBoxUnitGroup").Bottom, 300, driver.Form.ClientSize.Height);
            }
        }
    
        [Fact]
        public void SaveWritesTheReportTextToTheChosenFile()
        {
            // An empty folder: Mono's file dialog makes no thumbnails there, which can hang its Save.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string file = Path.Combine(Directory.CreateDirectory(folder).FullName, "report.txt");
            using (FormDriver driver = new FormDriver())
            {
                driver.Get<TextBox>("textBox1").Text = "VHF #3 report";
                driver.Get<SaveFileDialog>("saveFileDialog1").InitialDirectory = folder;
                // Types the name into the file dialog and presses its Save button.
                driver.OnDialog = dialog =>
                {
                    // The handler is set before the click below opens the dialog; only combo boxes
                    // that accept typed text receive the full path.
                    foreach (Control control in dialog.Controls)
                    {
                        if (control is ComboBox && ((ComboBox)control).DropDownStyle != ComboBoxStyle.DropDownList) { control.Text = file; }
                    }
                    foreach (Control control in dialog.Controls)
                    {
                        if (control.Text == "Save") { ((Button)control).PerformClick(); }
                    }
                };
                driver.Click("buttonSaveResults_Click");
                // After saving, textBoxReportName shows the chosen path.
                Assert.Equal(file, driver.Get<TextBox>("textBoxReportName").Text);
            }
            // The file is read after the driver is disposed, and the temporary folder is removed
            // last.
            Assert.Equal("VHF #3 report", File.ReadAllText(file));
            Directory.Delete(folder, true);
        }
    }
}
