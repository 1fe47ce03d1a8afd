using System.Drawing;
using System.Windows.Forms;
using Zalterix.Object;

namespace telraLor
{
    /// <summary>
    /// Shows an alert the server sent: its HTML in a browser control, in the size the alert asks
    /// for (at least 300 x 200).
    /// </summary>
    public class AlertDisplay : Form
    {
        public AlertDisplay(AlertMessage alertMessage)
        {
            var browser = new WebBrowser
            {
                Dock = DockStyle.Fill,
                AllowWebBrowserDrop = false,
                IsWebBrowserContextMenuEnabled = false,
                ScriptErrorsSuppressed = true,
                DocumentText = alertMessage?.Html ?? string.Empty
            };
            var okButton = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(browser);
            Controls.Add(okButton);
            AcceptButton = okButton;
            ClientSize = new Size(System.Math.Max(300, alertMessage?.ClientWidth ?? 0), System.Math.Max(200, alertMessage?.ClientHeight ?? 0) + okButton.Height);
            StartPosition = FormStartPosition.CenterScreen;
            ShowIcon = false;
            TopMost = true;
        }
    }
}
