using System;
using System.Windows.Forms;

namespace SyviRen
{
    public partial class Form1 : Form
    {
        private void Generate_Fields_Report(int iTemplate)
        {
        }
    }
}
