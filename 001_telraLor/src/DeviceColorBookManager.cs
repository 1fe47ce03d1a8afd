using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Zalterix.ColorLibrary;
using Zalterix.Devices;
using Zalterix.Object;
using Zalterix.PantoneLIVE;
using telraLor.Properties;
using telraLor.Strings;

namespace telraLor
{
    /// <summary>
    /// Colour book manager of the Pantone-only product, which works without a database: it lists
    /// the PantoneLIVE palettes shipped in the program's MasterResources folder, those of the
    /// signed-in PantoneLIVE account, and (in device mode) the books of the connected SpectroDens,
    /// to which OK sends the selected palettes.
    /// </summary>
    public class DeviceColorBookManager : Form
    {
        private const string MASTER_RESOURCES_FOLDER = "MasterResources";

        private readonly bool m_deviceMode;
        private readonly ListView booksListView;
        private readonly Label statusLabel;
        private readonly Button okButton;
        private readonly Button cancelButton;
        private readonly PL_CxF3 m_cxf3 = new PL_CxF3();

        public DeviceColorBookManager(bool deviceMode)
        {
            m_deviceMode = deviceMode;
            booksListView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
            booksListView.Columns.Add(MasterLocalizationList.PLColorBooks, 320);
            booksListView.Columns.Add("", 160);
            statusLabel = new Label { Dock = DockStyle.Bottom, Height = 22, ForeColor = Color.Gray };
            // OK closes the dialog from its Click handler once it has done its work (Mono closes a
            // dialog whose button has a DialogResult even when the handler sets None).
            okButton = new Button { Text = "OK", Width = 80 };
            okButton.Click += okButton_Click;
            cancelButton = new Button { Text = MasterLocalizationList.Cancel, Width = 80, DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            Controls.Add(booksListView);
            Controls.Add(statusLabel);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Text = MasterLocalizationList.PantoneLiveStandards;
            ClientSize = new Size(520, 420);
            StartPosition = FormStartPosition.CenterScreen;
            ShowIcon = false;
        }

        /// <summary>
        /// Reads the PantoneLIVE palette files in the MasterResources folder beside the program.
        /// False (with a message) when a file there cannot be read; a missing folder imports
        /// nothing and is not an error.
        /// </summary>
        public bool ImportPantoneLiveColors()
        {
            string folder = Path.Combine(Application.StartupPath, MASTER_RESOURCES_FOLDER);
            if (!Directory.Exists(folder))
                return true;
            foreach (string file in Directory.GetFiles(folder, "*.xml"))
            {
                PL_CxF3 cxf3 = new PL_CxF3();
                string xml;
                try { xml = File.ReadAllText(file); }
                catch (Exception ex)
                {
                    MessageBox.Show(MasterLocalizationList.ErrorUnableToReadPLData + "\n" + ex.Message);
                    return false;
                }
                if (!cxf3.LoadXmlString(Path.GetFileNameWithoutExtension(file), xml))
                {
                    MessageBox.Show(MasterLocalizationList.ErrorUnableToReadPLData + "\n" + file);
                    return false;
                }
                addPalettes(cxf3.PaletteList, MASTER_RESOURCES_FOLDER);
            }
            return true;
        }

        /// <summary>
        /// Adds the palettes of the signed-in PantoneLIVE account; nothing without a sign-in.
        /// </summary>
        public void LoadPantoneLive()
        {
            if (!Pantone_Live.PantoneLiveUserLoggedIn)
            {
                statusLabel.Text = MasterLocalizationList.PleaseEnterPantoneLIVECode;
                return;
            }
            addPalettes(m_cxf3.GetAvailablePalettes(Pantone_Live.CurrentPantoneHandle, m_cxf3), "PantoneLIVE");
        }

        /// <summary>
        /// In device mode, opens the device service as Program.searchDevices does, lists the books
        /// stored in the connected SpectroDens and tells whether one is connected to take the books.
        /// </summary>
        public void LoadBooksFromSpectroDens()
        {
            if (!m_deviceMode) return;
            TDService service = TDService.GlobalTDService;
            if (!service.isInitialized() && !service.Initialize(Application.ProductName, Settings.UserSettings.SpectroDensIP))
            {
                statusLabel.Text = string.Format(MessageBoxStrings.TDServiceNotRunning, AppInfo.Product);
                return;
            }
            // null when no SpectroDens is connected; an instrument with no books answers one empty name
            string[] books = service.GetColorBookNamesArray();
            foreach (string book in books ?? new string[0])
                if (book.Length > 0)
                    booksListView.Items.Add(new ListViewItem(new[] { book, TDService.SpectroDensName }));
            statusLabel.Text = books != null
                ? MasterLocalizationList.Connected + ": " + service.SerialNumber
                : MasterLocalizationList.NotConnected;
        }

        /// <summary>
        /// In device mode, sends the selected palettes to the SpectroDens, with the sign-in of its
        /// PantoneLIVE account; the dialog stays open, with a message, when no book is selected,
        /// no SpectroDens is connected or the device refuses a palette.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (!m_deviceMode)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            string error = null;
            if (booksListView.SelectedItems.Count == 0)
                error = MasterLocalizationList.PleaseSelectAColorBook;
            else if (!TDService.GlobalTDService.IsSpectroDensConnected)
                error = MessageBoxStrings.InstrumentNotConnected;
            else if (!PantoneLIVELogin.CheckPantoneLIVELoginForSpectroDens())
                error = ""; // the sign-in has shown why
            else
            {
                foreach (ListViewItem item in booksListView.SelectedItems)
                    if (error == null && item.Tag is PL_CxF3.Palette palette)
                        error = sendToSpectroDens(palette);
            }
            if (error == null)
                DialogResult = DialogResult.OK;
            else if (error != "")
                MessageBox.Show(this, error);
        }

        /// <summary>
        /// The palette's colours from PantoneLIVE, stored in the SpectroDens as a Pantone library
        /// with the palette's expiry ("yyyy_MM_dd;library"); null when the device took it.
        /// </summary>
        private static string sendToSpectroDens(PL_CxF3.Palette palette)
        {
            ColorBook book = PantoneLiveTreePanel.LoadPantoneLiveColorBookForThisPalette(Pantone_Live.CurrentPantoneHandleSpectroDens, palette.name, palette.paletteOID);
            if (book == null) return MasterLocalizationList.ErrorAccessingPLDataMsg;
            var library = new Zalterix.ZalterixDevices.ColorLibrary(palette.name);
            foreach (ColorObject color in book.Colors)
                library.Measurements.Add(color.ToMeasurement(true, IlluminantType.Unknown, ObserverType.Unknown, MeasurementConditionType.D50_2));
            string data = palette.expirationDate + ";" + ColorLib.ColorLibraryToXML(library, MeasurementConditionType.D50_2);
            // As with AddLibStorage, the device answers with what it stored.
            string reply = TDService.GlobalTDService.SetProperty("AddPantoneLibStorage", data);
            return reply == data ? null : string.Format(MessageBoxStrings.ErrorSavingtoSpectro, palette.name, reply);
        }

        private void addPalettes(List<PL_CxF3.Palette> palettes, string source)
        {
            if (palettes == null) return;
            foreach (PL_CxF3.Palette palette in palettes)
            {
                var item = new ListViewItem(new[] { palette.name, source }) { Tag = palette };
                booksListView.Items.Add(item);
            }
        }
    }
}
