using System;
using System.Windows.Forms;

namespace SyviRen
{
    public partial class Form1 : Form
    {
        private void listBoxAIS_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}
