using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Zalterix.Devices;
using Zalterix.PantoneLIVE;
using telraLor.Strings;

namespace telraLor
{
    /// <summary>
    /// Colour book manager of the Pantone-only product, which works without a database: it lists
    /// the PantoneLIVE palettes shipped in the program's MasterResources folder, those of the
    /// signed-in PantoneLIVE account, and (in device mode) the books of the connected SpectroDens.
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
            okButton = new Button { Text = "OK", Width = 80, DialogResult = DialogResult.OK };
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
        /// In device mode, tells whether a SpectroDens is connected to take the books.
        /// </summary>
        public void LoadBooksFromSpectroDens()
        {
            if (!m_deviceMode) return;
            TDService service = TDService.GlobalTDService;
            statusLabel.Text = service != null && service.IsSpectroDensConnected
                ? MasterLocalizationList.Connected + ": " + service.SerialNumber
                : MasterLocalizationList.NotConnected;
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
