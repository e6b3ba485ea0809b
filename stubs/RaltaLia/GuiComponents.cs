// Stand-in for the maker's GUI components (RaltaLia.Windows.GuiComponents): a message box kept
// above every window, and a message window with a link to a document.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace RaltaLia.Windows.GuiComponents
{
    public static class TopMostMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            using (Form owner = new Form())
            {
                owner.TopMost = true;
                owner.ShowInTaskbar = false;
                owner.Size = new Size(1, 1);
                owner.StartPosition = FormStartPosition.Manual;
                owner.Location = new Point(-100, -100);
                owner.Show();
                return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
            }
        }
    }

    /// <summary>
    /// A message followed by a link that opens linkTarget; blankLines separate the two.
    /// </summary>
    public class LVLinkMessageForm : Form
    {
        public LVLinkMessageForm(string caption, string message, string linkText, string linkTarget, int blankLines)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(420, 170);

            Label label = new Label();
            label.Text = message + new string('\n', blankLines);
            label.SetBounds(12, 12, 396, 90);
            Controls.Add(label);

            LinkLabel link = new LinkLabel();
            link.Text = linkText;
            link.SetBounds(12, 105, 396, 20);
            link.LinkClicked += delegate { Process.Start(linkTarget); };
            Controls.Add(link);

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(333, 135, 75, 23);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
