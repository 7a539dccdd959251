/*
 * Drives the main form through Get list and test selection, and also calls the interactor
 * directly. Results are checked against the records parsed from ZensavioMKII.txt, which sits
 * beside the ZensavioMKII assembly. Each test sets the static ZensavioMKII.StatusWord or PortName
 * before it builds a FormDriver or interactor. Dispose puts both statics back, because every test
 * in the class shares them. StoredTests gives the expected values for most assertions, and Items
 * flattens a list box into strings so it can be compared as an array.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SyviRen.Stubs;
using Xunit;

namespace SyviRen.Tests
{
    /// <summary>
    /// Get list, selecting a stored test and TransferAllTBData, against the test box stand-in and
    /// its data file. The box's status word (access key) and port are put back after each test.
    /// </summary>
    public class GetListTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test and calls Dispose after it, so this reset keeps
        /// one test's status word or port from reaching the next.
        /// </summary>
        public void Dispose()
        {
            ZensavioMKII.StatusWord = 0;
            ZensavioMKII.PortName = "COM3";
        }

        /// <summary>The records of each stored test in the data file.</summary>
        private static List<List<string>> StoredTests()
        {
            List<List<string>> tests = new List<List<string>>();
            // The data file is found in the directory of the assembly that holds ZensavioMKII, not
            // in the working directory, so it must be copied next to that assembly.
            foreach (string raw in File.ReadAllLines(Path.Combine(Path.GetDirectoryName(typeof(ZensavioMKII).Assembly.Location), "ZensavioMKII.txt")))
            {
                string line = raw.Trim();
                // A "TEST" line opens a new test, and later lines go to the last one opened. Lines
                // before the first TEST, blank lines and lines starting with # are dropped. For
                // example "TEST", "# x", "A", "TEST", "B" gives [["A"], ["B"]].
                if (line == "TEST") tests.Add(new List<string>());
                else if (tests.Count > 0 && line != "" && !line.StartsWith("#")) tests[tests.Count - 1].Add(line);
            }
            return tests;
        }

        /// <summary>
        /// Builds a new form and runs the Get list click handler by name. The caller owns the
        /// driver and disposes it, and any status word or port must be set before this call.
        /// </summary>
        private static FormDriver GetList()
        {
            FormDriver driver = new FormDriver();
            driver.Click("buttonGetData_Click");
            return driver;
        }

        [Fact]
        public void GetListWithoutAccessKeyShowsAccessKeyRequired()
        {
            using (FormDriver driver = GetList())
            {
                // Exactly one dialog is recorded, as caption, message and button text joined by
                // spaces. The header list stays empty.
                Assert.Equal(new[] { "Zensavio PC Report Error: Access key required. OK " }, driver.Dialogs.ToArray());
                Assert.Empty(driver.Get<ListBox>("listBoxHeaders").Items);
            }
        }

        [Fact]
        public void GetListFillsHeadersSerialAndCalibrationDate()
        {
            ZensavioMKII.StatusWord = 0x4;
            List<List<string>> tests = StoredTests();
            using (FormDriver driver = GetList())
            {
                ListBox headers = driver.Get<ListBox>("listBoxHeaders");
                // The form lists one header for each stored test, in file order.
                Assert.Equal(tests.Count, headers.Items.Count);
                BusinessLayer.Header_Decode decode = new BusinessLayer.Header_Decode();
                // The expected text comes from the first record of test 2 run through the same
                // Header_Decode the form uses. The assertion therefore checks which row the header
                // lands in, not the decode format.
                decode.Decode_String(tests[1][0]);
                Assert.Equal(decode.Header_Definition.stHeader, headers.Items[1]);
                // The hidden index list holds each row's test number as a string; row 1 holds "2".
                // The later test that writes "99" here shows that selection takes the test to
                // fetch from this list.
                Assert.Equal("2", driver.Get<ListBox>("listBoxHeadersIndex").Items[1]);
                Assert.Equal("Zensavio MKII Serial no.: 10234", driver.Get<Label>("lblTestBoxSerial").Text);
                Assert.Equal("Calibrate Due: 2027-03-31", driver.Get<Label>("labelCalibrateDue").Text);
                Assert.True(driver.Get<Label>("labelCalibrateDue").Visible);
                Assert.Empty(driver.Dialogs);
            }
        }

        [Fact]
        public void SelectingATestFillsItsUnitGroups()
        {
            ZensavioMKII.StatusWord = 0x4;
            using (FormDriver driver = GetList())
            {
                // Test 2 of the data file: EPIRB-AIS #6 with its 406 MHz records, EPIRB 406 #7,
                // AIS-SART #8, Radar SART #9.
                driver.Get<ListBox>("listBoxHeaders").SelectedIndex = 1;
                Assert.Equal(StoredTests()[1].ToArray(), Items(driver, "listBoxRecords"));
                // Group starts are indexes into listBoxRecords. With starts 0, 4, 8, 10 and 18,
                // the first group (EPIRB-AIS #6) covers records 0 to 3.
                Assert.Equal(new[] { "0", "4", "8", "10", "18" }, Items(driver, "listBoxUnitGroup_Index"));
                Assert.Equal(new[] { "EPIRB-AIS", "EPIRB-406", "EPIRB-406", "AIS-SART", "RADAR-SART" }, Items(driver, "listBoxUnitGroupType"));
                Assert.StartsWith("EPIRB 406 MHz #7 ", Items(driver, "listBoxUnitGroup")[2]);

                // Test 1: the AIS unit's VTS record (unit byte 0x91) stays in the group of AIS #1 (0x11).
                driver.Get<ListBox>("listBoxHeaders").SelectedIndex = 0;
                // There are five starts, not six, so the record with unit byte 0x91 did not open a
                // group of its own.
                Assert.Equal(new[] { "0", "6", "13", "33", "36" }, Items(driver, "listBoxUnitGroup_Index"));
                Assert.Equal(new[] { "AIS", "VHF", "MF/HF", "NAVTEX", "TELEX" }, Items(driver, "listBoxUnitGroupType"));
            }
        }

        [Fact]
        public void TransferAllTBDataReturnsEveryRecord()
        {
            ZensavioMKII.StatusWord = 0x4;
            List<string> records = new List<string>();
            foreach (List<string> test in StoredTests()) records.AddRange(test);
            // The expected result is every stored test's records joined in test order, with
            // nothing added or dropped.
            Assert.Equal(records.ToArray(), new BusinessLayer.TestBoxFormInteractor().TransferAllTBData());
        }

        [Fact]
        public void HeaderLinesAreFirstRecordsWithSerialAndNoTerminator()
        {
            ZensavioMKII.StatusWord = 0x4;
            List<string> expected = new List<string>();
            // Each expected header line is the test's first record, a space and the serial 10234,
            // the same serial that lblTestBoxSerial shows.
            foreach (List<string> test in StoredTests()) expected.Add(test[0] + " 10234");
            Assert.Equal(expected.ToArray(), new BusinessLayer.TestBoxFormInteractor().FindConnectedTestBoxAndGetHeaders());
        }

        [Fact]
        public void DataArrivingAfterThePortClosedIsDropped()
        {
            // The serial event comes after the port was closed: the handler drops the data instead
            // of throwing on the event thread.
            BusinessLayer.TestBoxFormInteractor interactor = new BusinessLayer.TestBoxFormInteractor();
            // The handler is private, so it is reached by reflection. The sender is the
            // interactor's own port, which this test never opens, and the event args are null. The
            // call must return without an exception.
            typeof(BusinessLayer.TestBoxFormInteractor).GetMethod("port_DataReceived_1", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(interactor, new object[] { interactor.TestBoxPort.sp, null });
            // Nothing was appended, so the received text is still empty.
            Assert.Equal("", interactor.DataReceivedFromTestbox);
        }

        [Fact]
        public void NoPortAnsweringGivesEmptyListAndNoMessage()
        {
            // With no port answering on COM9, Get list ends quietly: no headers, the calibration
            // label keeps only its prefix, and no dialog appears.
            ZensavioMKII.PortName = "COM9";
            using (FormDriver driver = GetList())
            {
                Assert.Empty(driver.Get<ListBox>("listBoxHeaders").Items);
                Assert.Equal("Calibrate Due: ", driver.Get<Label>("labelCalibrateDue").Text);
                Assert.Empty(driver.Dialogs);
            }
        }

        [Fact]
        public void StatusWithoutL00SkipsTheKeyCheck()
        {
            // "$L0104" holds no "$L00": the search stops on the open port and the list is read.
            ZensavioMKII.StatusWord = 0x0104;
            using (FormDriver driver = GetList())
            {
                // Getting the full count of headers shows that the whole list was read, not just
                // that the key check was skipped.
                Assert.Equal(StoredTests().Count, driver.Get<ListBox>("listBoxHeaders").Items.Count);
                Assert.Empty(driver.Dialogs);
            }
        }

        [Fact]
        public void MissingTestGivesZeroAndNoGroups()
        {
            ZensavioMKII.StatusWord = 0x4;
            // Asking for a test the file does not hold returns a single "0", not an empty array.
            Assert.Equal(new[] { "0" }, new BusinessLayer.TestBoxFormInteractor().GetRawRecordDataSetFromTestBox("99"));
            using (FormDriver driver = GetList())
            {
                // Overwriting index row 0 with "99" makes selecting header 0 request that missing
                // test. The form then lists no records and no groups, so the lone "0" is not shown
                // as a record.
                driver.Get<ListBox>("listBoxHeadersIndex").Items[0] = "99";
                driver.Get<ListBox>("listBoxHeaders").SelectedIndex = 0;
                Assert.Empty(Items(driver, "listBoxRecords"));
                Assert.Empty(Items(driver, "listBoxUnitGroup"));
            }
        }

        /// <summary>
        /// Converts each item with ToString so string arrays can be compared with Assert.Equal,
        /// whatever object type the list box holds.
        /// </summary>
        private static string[] Items(FormDriver driver, string listBox)
        {
            List<string> items = new List<string>();
            foreach (object item in driver.Get<ListBox>(listBox).Items) items.Add(item.ToString());
            return items.ToArray();
        }
    }
}
