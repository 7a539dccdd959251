using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using iTextSharp.text.pdf;

namespace SyviRen
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Writes a copy of the AIS (iTemplate 1) or EPIRB (iTemplate 2) template with every field
        /// filled with its own name into that report's destination folder, as
        /// "template name_Fields.pdf", and opens it, so a user sees which field sits where.
        /// Without the template file nothing is done; the caller has said "Template file missing!".
        /// </summary>
        private void Generate_Fields_Report(int iTemplate)
        {
            string sReportFile = textBoxTemplate.Text;
            string sDestinationDir = textBoxDestinationDir.Text;
            if (iTemplate == 2)
            {
                sReportFile = textBoxEPRIB_Template.Text;
                sDestinationDir = textBoxEPIRB_Destination.Text;
            }

            // As in the reports, a destination of 4 characters or less leaves the bare name,
            // relative to the working directory.
            string sOutputFile = Path.GetFileNameWithoutExtension(sReportFile) + "_Fields.pdf";
            if (sDestinationDir.Length > 4)
            {
                sOutputFile = sDestinationDir + @"\" + sOutputFile;
            }

            if (File.Exists(sReportFile))
            {
                try
                {
                    // Check against Locked file
                    FileStream stream = File.Open(sOutputFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                    stream.Close();

                    PdfReader theReader = new PdfReader(sReportFile);
                    FileStream theOutput = new FileStream(sOutputFile, FileMode.Create);
                    PdfStamper theStamper = new PdfStamper(theReader, theOutput);
                    AcroFields theFields = theStamper.AcroFields;

                    foreach (string stName in theFields.Fields.Keys)
                    {
                        theFields.SetField(stName, stName);
                    }

                    theStamper.FormFlattening = false;
                    theStamper.Close();
                    // The stamper leaves its output stream open.
                    theOutput.Close();
                    theReader.Close();

                    Process.Start(sOutputFile);
                }
                catch (IOException)
                {
                    if (sDestinationDir == "")
                    {
                        new MessageBoxV1(this.Left + 400, this.Top + 200, "Destination not specified!", "Zensavio PC Report Error");
                    }
                    else
                    {
                        new MessageBoxV1(this.Left + 400, this.Top + 200, "Output File in use or destination text incorrect.", "Zensavio PC Report Error");
                    }
                }
            }
        }
    }
}
