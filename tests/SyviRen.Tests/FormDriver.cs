using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SyviRen.Tests
{
    /// <summary>
    /// Drives Form1 as the program joins it: reaches its private controls and handlers by name,
    /// and closes the modal windows it opens from a timer, keeping their texts.
    /// </summary>
    public class FormDriver : IDisposable
    {
        public Form1 Form = new Form1();
        public List<string> Dialogs = new List<string>();
        /// <summary>Runs on each modal window before it is closed (e.g. to fill a file dialog).</summary>
        public Action<Form> OnDialog;
        private Timer closer = new Timer();

        public FormDriver()
        {
            closer.Interval = 100;
            closer.Tick += CloseDialogs;
            closer.Start();
            Form.Show();
        }

        public T Get<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
        }

        public object Call(string name, params object[] args)
        {
            try
            {
                return typeof(Form1).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Form, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>Calls an event handler the Designer wires, as a click would.</summary>
        public void Click(string handler)
        {
            Call(handler, Form, EventArgs.Empty);
        }

        private void CloseDialogs(object sender, EventArgs e)
        {
            foreach (Form open in new List<Form>(OpenForms()))
            {
                if (open == Form || !open.Modal) continue;
                // Mono's MessageBox draws its text instead of holding it in a control.
                FieldInfo message = open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                Dialogs.Add(open.Text + ": " + (message != null ? message.GetValue(open) + " " : "") + Texts(open));
                if (OnDialog != null) OnDialog(open);
                if (open.Visible) open.Close();
            }
        }

        private static IEnumerable<Form> OpenForms()
        {
            foreach (Form open in Application.OpenForms) yield return open;
        }

        public static string Texts(Control control)
        {
            string text = "";
            foreach (Control child in control.Controls)
            {
                text = text + child.Text + " " + Texts(child);
            }
            return text;
        }

        public void Dispose()
        {
            closer.Stop();
            Form.Dispose();
        }
    }
}
