using System;
using System.Windows.Forms;
using SyviRen.Stubs;
using Xunit;

namespace SyviRen.Tests
{
    /// <summary>Selecting a unit group shows its report; the VHF and EPIRB 406 merge rules.</summary>
    public class UnitReportTests : IDisposable
    {
        public void Dispose()
        {
            ZensavioMKII.StatusWord = 0;
        }

        /// <summary>Get list with the access key set, then selects stored test iTest.</summary>
        private static FormDriver SelectTest(int iTest)
        {
            ZensavioMKII.StatusWord = 0x4;
            FormDriver driver = new FormDriver();
            driver.Click("buttonGetData_Click");
            driver.Get<ListBox>("listBoxHeaders").SelectedIndex = iTest;
            return driver;
        }

        /// <summary>Selects the first unit group of the type, as a click in the unit list would.</summary>
        private static int SelectUnit(FormDriver driver, string stType)
        {
            int iGroup = driver.Get<ListBox>("listBoxUnitGroupType").Items.IndexOf(stType);
            driver.Get<ListBox>("listBoxUnitGroup").SelectedIndex = iGroup;
            return iGroup;
        }

        [Theory]
        [InlineData(0, "AIS", "MMSI:         219012345", true, false)]
        [InlineData(0, "VHF", "DSC Data: CH70-156.525 MHz RF: 156.525,2 MHz Status: Ok", false, false)]
        [InlineData(0, "MF/HF", "2.1875 MHz DSC Received: OK", false, false)]
        [InlineData(0, "NAVTEX", " 518 kHz Received: OK", false, false)]
        [InlineData(0, "TELEX", " 16695 kHz Received: Failed", false, false)]
        [InlineData(1, "EPIRB-AIS", "Beacon MMSI: 974031234", false, true)]
        [InlineData(1, "EPIRB-406", "HEXID: A028D40A05534D1", false, true)]
        [InlineData(1, "AIS-SART", "Beacon MMSI: 970115678", true, false)]
        [InlineData(1, "RADAR-SART", "RF: 9.415 GHz  Level: 072", false, false)]
        [InlineData(2, "AtoN", "Name: LANGBANKE N", true, false)]
        public void SelectingAUnitShowsItsReport(int iTest, string stType, string stDecoded, bool bAisBox, bool bEpirbBox)
        {
            using (FormDriver driver = SelectTest(iTest))
            {
                int iGroup = SelectUnit(driver, stType);
                Assert.Contains(stDecoded, driver.Get<TextBox>("textBox1").Text);
                Assert.True(driver.Get<TextBox>("textBox1").Visible);
                Assert.False(driver.Get<Label>("labelNo_Data").Visible);
                Assert.Equal(bAisBox, driver.Get<GroupBox>("groupBoxAIS_report").Visible);
                Assert.Equal(bEpirbBox, driver.Get<GroupBox>("groupBoxEPIRB_Report").Visible);
                // Generate_AIS_Report moves the index list on by itself; the other reports leave it
                // on the group for the Generate buttons.
                if (!bAisBox)
                {
                    Assert.Equal(iGroup, driver.Get<ListBox>("listBoxUnitGroup_Index").SelectedIndex);
                }
            }
        }

        [Fact]
        public void FrequencyCheckGroupShowsNoDataForReport()
        {
            using (FormDriver driver = SelectTest(2))
            {
                SelectUnit(driver, "AtoN");
                SelectUnit(driver, "FRQ");
                Assert.True(driver.Get<Label>("labelNo_Data").Visible);
                Assert.Equal("No data for report", driver.Get<Label>("labelNo_Data").Text);
                Assert.False(driver.Get<TextBox>("textBox1").Visible);
            }
        }

        // Test times 2026-11-14 10:30:15 and 11:45:00 in the box's packed BCD layout.
        private const string T1 = "4181551126", T2 = "4628051126";
        private static readonly DateTime Time1 = new DateTime(2026, 11, 14, 10, 30, 15), Time2 = new DateTime(2026, 11, 14, 11, 45, 0);

        // VHF unit 1: RX on CH70 (status byte 1 = OK, 0 = Failed) and deviation 3 kHz on CH16.
        private const string RxOk = "490701" + T1 + "01", RxFailed = "490701" + T2 + "00", Deviation = "4701" + T2 + "1E04";

        // EPIRB unit 2: a short self-test 406 MHz message on 406,028 and on 406,037, and 121.5 MHz.
        private const string Msg406 = "D04DB4123456789A025AF640";
        private const string Epirb406a = "2B02" + T1 + Msg406 + "40602800" + "0800", Epirb406b = "2B02" + T2 + Msg406 + "40603700" + "0800";
        private const string Epirb121 = "3102" + T1 + "00" + "313231353030" + "0000000" + "01F4" + "0";

        /// <summary>Puts the records in as one unit group of the given type and selects it.</summary>
        private static void SelectGroup(FormDriver driver, string stType, params string[] records)
        {
            ListBox group = driver.Get<ListBox>("listBoxUnitGroup");
            group.Items.Clear();
            driver.Get<ListBox>("listBoxUnitGroupType").Items.Clear();
            driver.Get<ListBox>("listBoxUnitGroup_Index").Items.Clear();
            driver.Get<ListBox>("listBoxRecords").Items.Clear();
            driver.Get<ListBox>("listBoxRecords").Items.AddRange(records);
            driver.Get<ListBox>("listBoxUnitGroupType").Items.Add(stType);
            driver.Get<ListBox>("listBoxUnitGroup_Index").Items.Add("0");
            group.Items.Add(stType);
            group.SelectedIndex = 0;
        }

        // MF/HF unit 3 on 2187.5 kHz: an all-ships distress relay (format 116) from 219012345 for 257123456.
        private const string Relay116 = "0103" + T1 + "1900" + "7474" + "70" + "155A0C2232" + "70" + "1947172D3C" + "6B" + "0536000C23" + "090C" + "6D" + "7F43" + "16151785006000020013";

        [Fact]
        public void MfHfDistressRelayShowsTransmitterAndDistressedVessel()
        {
            using (FormDriver driver = new FormDriver())
            {
                SelectGroup(driver, "MF/HF", Relay116);
                string text = driver.Get<TextBox>("textBox1").Text;
                Assert.Contains("TX ID: 2190123450", text);
                Assert.Contains("Distress ID: 2571234560", text);
            }
        }

        // An AIS-SART position report (unit 8, under test) whose MMSI was never set: it is sent as 0.
        private const string SartMmsi0 = "36884E14395126150400000003E0000839A0261FDB780E10FFA800001001619752088000000000";

        [Theory]
        // Generate_AIS_SART_Report.
        [InlineData("AIS-SART")]
        // Generate_EPIRB_AIS_Report, whose MMSI also stays 0 without a message 1, 2, 3, 12 or 14.
        [InlineData("EPIRB-AIS")]
        public void BeaconReportWithMmsiZeroIsShown(string stType)
        {
            using (FormDriver driver = new FormDriver())
            {
                SelectGroup(driver, stType, SartMmsi0);
                Assert.Contains("AIS message received: 1 of 8 packages.", driver.Get<TextBox>("textBox1").Text);
            }
        }

        // EPIRB-AIS unit 6 (MMSI 974031234), from the box's test 2.
        private const string EpirbAis6 = "35864E010951261504E83A260BE00008399E641FDB8ACE10FF9400000101619748090000000000";

        /// <summary>
        /// The AIS-SART report's own EPIRB-AIS part reads the record that starts the next group, if
        /// any, and shows it only when it is of the same unit. The unit list takes an EPIRB-AIS unit
        /// to Generate_EPIRB_AIS_Report, so it is called here.
        /// </summary>
        [Theory]
        // The unit is the last group.
        [InlineData(null, false)]
        // The next group is EPIRB 406 unit 7.
        [InlineData("2B074E08695126D08DB2030390378195F2D9F7A9E563F3040603691296", false)]
        // The next group is the unit's own 121.5 MHz record.
        [InlineData("31064E0389512600313231353031323030001F4000", true)]
        public void SartReportTakesOnlyTheUnitsOwnNextEpirbRecord(string stNext, bool bShown)
        {
            using (FormDriver driver = new FormDriver())
            {
                SelectGroup(driver, "EPIRB-AIS", EpirbAis6);
                if (stNext != null)
                {
                    driver.Get<ListBox>("listBoxRecords").Items.Add(stNext);
                    driver.Get<ListBox>("listBoxUnitGroup_Index").Items.Add("1");
                }
                driver.Call("Generate_AIS_SART_Report");
                string text = driver.Get<TextBox>("textBox1").Text;
                Assert.Contains("Beacon MMSI: 974031234", text);
                Assert.Equal(bShown, text.Contains("EPIRB 406 - EPRIB 121.5 MHz"));
                Assert.DoesNotContain("EPIRB 406 - Frequency", text);
            }
        }

        [Fact]
        public void EpirbAisReportTakesOnlyTheUnitsOwn121Records()
        {
            using (FormDriver driver = new FormDriver())
            {
                // The next group holds unit 6's own 121.5 MHz record, then one of EPIRB unit 7.
                SelectGroup(driver, "EPIRB-AIS", EpirbAis6);
                driver.Get<ListBox>("listBoxRecords").Items.AddRange(new[] { "31064E0389512600313231353031323030001F4000", "31074E0869512600313231343938323030001F4000" });
                driver.Get<ListBox>("listBoxUnitGroup_Index").Items.Add("1");
                driver.Call("Generate_EPIRB_AIS_Report", 2);
                string text = driver.Get<TextBox>("textBox1").Text;
                Assert.Contains("RF: 121,501 kHz", text);
                Assert.DoesNotContain("121,498", text);
            }
        }

        [Fact]
        public void VhfReportKeepsFirstStartTimeAndLastFilledSlots()
        {
            using (FormDriver driver = new FormDriver())
            {
                SelectGroup(driver, "VHF", RxOk, Deviation, RxFailed);
                string text = driver.Get<TextBox>("textBox1").Text;
                Assert.Contains("VHF #1 Date/Time: " + Time1, text);
                Assert.Contains("CH70-156.525 MHz Received: Failed", text);
                Assert.DoesNotContain("Received: OK", text);
                Assert.Contains("CH16-156.800 MHz Deviation: 3 kHz", text);
            }
        }

        [Fact]
        public void EpirbReportFillsFromLast406RecordAndKeeps121()
        {
            using (FormDriver driver = new FormDriver())
            {
                SelectGroup(driver, "EPIRB-406", Epirb121, Epirb406a, Epirb406b);
                TextBox text = driver.Get<TextBox>("textBox1");
                Assert.Contains("EPRIB 121.5 MHz  RF: 121,500 kHz  Level: 500", text.Text);
                Assert.Contains("Frequency: 406,028.00 MHz", text.Text);
                Assert.Contains("Frequency: 406,037.00 MHz", text.Text);

                driver.Call("Generate_EPIRB_Report", 0, 3, 3);
                Assert.Contains("FREQUENCY 406,037.00 kHz", text.Text);
                Assert.DoesNotContain("406,028", text.Text);
                Assert.Contains("Frequency121MHz 121,500 kHz", text.Text);
                Assert.Contains("TIMESTAMP " + Time2.ToLongTimeString(), text.Text);

                // A new group starts from a cleared definition: no 121.5 MHz value is carried over.
                driver.Call("Generate_EPIRB_Report", 1, 2, 3);
                Assert.DoesNotContain("Frequency121MHz", text.Text);
                Assert.Contains("HEXID 9B682468ACF1340", text.Text);
            }
        }
    }
}
