using System;
using System.Drawing;
using System.Windows.Forms;

namespace SyviRen
{
    /// <summary>
    /// The About box at a given screen position: the program's name and version. The constructor
    /// shows it modally and returns when it is closed.
    /// </summary>
    public class AboutForm : Form
    {
        public AboutForm(int left, int top)
        {
            Label labelAbout = new Label();
            Button buttonOK = new Button();

            labelAbout.AutoSize = true;
            labelAbout.Location = new Point(20, 20);
            labelAbout.Text = "Zensavio PC report" + Environment.NewLine + "Version " + Form1.stProgramVersion;
            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(110, 70);

            this.Text = "About Zensavio PC report";
            this.ClientSize = new Size(300, 110);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(left, top);
            this.Controls.Add(labelAbout);
            this.Controls.Add(buttonOK);
            this.AcceptButton = buttonOK;
            this.ShowDialog();
        }
    }
}
