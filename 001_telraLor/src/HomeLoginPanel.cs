/*
 * Wraps a LogInPanel, forwarding its LoginDone and DatabaseChanged events. After an OK login it
 * restarts alert polling for the database just logged into. ReloadResources rebuilds the inner
 * panel from resources while keeping this control's position and size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using Zalterix.Object;
using telraLor.Properties;

namespace telraLor
{
    public partial class HomeLoginPanel : UserControl
    {
        public Button LoginButton { get => logInPanel1.LoginButton; }

        public event EventHandler LoginDone;

		public event EventHandler DatabaseChanged;

		public HomeLoginPanel()
        {
			init();
        }

		private void init()
		{
			InitializeComponent();

			logInPanel1.LoginDone += LogInPanel1OnLoginDone;
			logInPanel1.DatabaseChanged += LogInPanel1OnDatabaseChanged;
			SelectUserTextBox();
		}

		private void LogInPanel1OnDatabaseChanged(object sender, EventArgs e)
		{
			DatabaseChanged?.Invoke(this, e);
		}

		private void LogInPanel1OnLoginDone(object sender, EventArgs e)
		{
			// Polling is stopped on each LoginDone and restarted on each sign-in (OK; Exit raises
			// Cancel), so it uses the ChromaQA of the database just logged into.
			AlertPoll.Stop();
			// The event argument is read as LoginDoneEventArgs; alerts are shown through the
			// global database, with the parent form passed along.
			if ((e as LoginDoneEventArgs).LoginResult == DialogResult.OK)
				AlertPoll.Start(ChromaDatabase.GlobalChromaDatabase.GetChromaQA(), ParentForm, message => ChromaDatabase.GlobalChromaDatabase.ShowAlertMessage(message));
			LoginDone?.Invoke(this, e);
		}

		public void SelectUserTextBox()
        {
			logInPanel1.Select();
			logInPanel1.SelectUserTextBox();
		}

		public void LoadDatabaseID()
		{
			logInPanel1.LoadDatabaseID();
		}

        public void ReloadResources()
        {
            // Saved because InitializeComponent reapplies layout from resources.
            Point preLoc = Location;
            Size preSize = Size;

            // The handlers are removed from the old LogInPanel before init creates a new one and
            // subscribes to it.
            logInPanel1.LoginDone -= LogInPanel1OnLoginDone;
			logInPanel1.DatabaseChanged -= LogInPanel1OnDatabaseChanged;

			Controls.Clear();
			init();

            Location = preLoc;
            Size = preSize;
        }
	}
}
