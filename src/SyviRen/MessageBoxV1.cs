using System;
using System.Drawing;
using System.Windows.Forms;

namespace SyviRen
{
    /// <summary>
    /// A notice with an OK button at a given screen position. The constructor shows it modally
    /// and returns when it is closed.
    /// </summary>
    public class MessageBoxV1 : Form
    {
        public MessageBoxV1(int left, int top, string message, string caption)
        {
            Label labelMessage = new Label();
            Button buttonOK = new Button();

            labelMessage.AutoSize = true;
            labelMessage.Location = new Point(20, 20);
            labelMessage.Text = message;
            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            // Wide enough for the whole message, 300 at the least.
            int iWidth = Math.Max(300, labelMessage.PreferredWidth + 40);
            buttonOK.Location = new Point((iWidth - buttonOK.Width) / 2, 60);

            this.Text = caption;
            this.ClientSize = new Size(iWidth, 100);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(left, top);
            this.Controls.Add(labelMessage);
            this.Controls.Add(buttonOK);
            this.AcceptButton = buttonOK;
            this.ShowDialog();
        }
    }
}
