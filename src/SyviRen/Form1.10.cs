using System;
using System.Windows.Forms;

namespace SyviRen
{
    public partial class Form1 : Form
    {
        private void buttonGetData_Click(object sender, EventArgs e)
        {
        }

        private void listBoxHeaders_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}
