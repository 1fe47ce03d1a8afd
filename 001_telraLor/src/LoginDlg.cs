/*
 * Hosts the login panel in a fixed-size dialog and closes with the result the panel reports. When
 * the panel raises LoginDone, the handler copies its result into DialogResult and closes.
 * OnClosing cancels any close attempt while the panel reports a failed login.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Data.SqlClient;

namespace telraLor
{
   public class LoginDlg : Form
   {
      public LoginDlg()
      {
         InitializeComponent();

         DoubleBuffered = true;

         Text = GUITools.MakeAssemblyNameVersion();

         // Pressing Enter triggers the panel's login button.
         AcceptButton = logInPanel1.LoginButton;

         // Rebrand the Exit as Cancel button:
         logInPanel1.ExitButton.Text = Strings.MasterLocalizationList.Cancel;

         logInPanel1.LoginDone += new EventHandler(LogInPanel1_LoginDone);

         logInPanel1.Select();
         logInPanel1.SelectUserTextBox();
      }

      protected override void OnClosing(CancelEventArgs e)
      {
         if (logInPanel1.LoginFailed)
         {
            // Keep the form open after a failed login.
            e.Cancel = true;
         }
         else
            base.OnClosing(e);
      }

      /// <summary>
      /// Returns early on a failed attempt so the user can retry; e is expected to be a
      /// LoginDoneEventArgs carrying the result.
      /// </summary>
      private void LogInPanel1_LoginDone(object sender, EventArgs e)
      {
         if(logInPanel1.LoginFailed)
            return;

         LoginDoneEventArgs args = e as LoginDoneEventArgs;

         DialogResult = args.LoginResult;

         Close();
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginDlg));
         this.logInPanel1 = new telraLor.LogInPanel();
         this.SuspendLayout();
         // 
         // logInPanel1
         // 
         this.logInPanel1.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.logInPanel1, "logInPanel1");
         this.logInPanel1.Name = "logInPanel1";
         this.logInPanel1.RequiredPressRunJob = null;
         // 
         // LoginDlg
         // 
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
         resources.ApplyResources(this, "$this");
         this.ControlBox = false;
         this.Controls.Add(this.logInPanel1);
         this.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "LoginDlg";
         this.ResumeLayout(false);

      }

      #endregion

      private LogInPanel logInPanel1;

      private IContainer components = null;
    }
}
