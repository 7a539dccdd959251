using System;
using System.Windows.Forms;

namespace SyviRen
{
    public partial class Form1 : Form
    {
        private void Generate_EPIRB_Report(int iStart, int iStop, int iReportType)
        {
        }
    }
}
