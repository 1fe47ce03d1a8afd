/*
 * A WinForms control that captures a paper-white (substrate) measurement and shows it as a colored
 * swatch. Readings come from three global sources: the OmniConnect registry, the TD service and
 * the Konica spectro singleton. Each handler drops the event unless this panel is the focused or
 * active one, then moves onto the UI thread and passes the ref31 array to handleRef31FromDevice.
 * That method builds a Substrate ColorObject, updates the swatch, stores it and raises
 * TookPaperMeasurement. The Done and Cancel buttons only raise events for the host form to act on.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DaldaVex.OmniConnect;
using DaldaVex.OmniConnect.Devices;
using DaldaVex.OmniConnect.Interfaces;

using Zalterix.Object;
using Zalterix.ColorLibrary;
using Zalterix.CommonControls;
using Zalterix.CommonControls.FocusTracking;
using Zalterix.Extensions.ColorLib;
using Zalterix.DradeVio;
using Zalterix.Devices;
using DaldaVex.WinformsReactivity;

using telraLor.Properties;
using telraLor.Strings;

namespace telraLor
{
    public class PaperWhitePanel : FocusTrackingUserControl
    {
        private Color EMPTY_COLOR = Color.White;
        /// <summary>
        /// Last measured or assigned paper; Paper returns it, and it stays null until a reading
        /// arrives or a caller sets Paper.
        /// </summary>
        private ColorObject m_Paper;
        /// <summary>
        /// Delegate instances created in the constructor and attached to the global TD service
        /// events.
        /// </summary>
        private TDEventHandler m_tdRemissionEventHandler = null;
        private TDEventHandler m_tdInvalidModeEventHandler = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private BorderPanel borderPanel1;
        private System.Windows.Forms.Label directionsLabel;
        private System.Windows.Forms.Panel paperPanel;
        private System.Windows.Forms.Label paperLabel;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button doneButton;

        public event EventHandler CancelClicked;
        public event EventHandler DoneClicked;
        public event EventHandler TookPaperMeasurement;

        /// <summary>
        /// Setting Paper also refreshes the swatch, so assigning null returns the panel to its
        /// directions text.
        /// </summary>
        public ColorObject Paper
        {
            get { return m_Paper; }
            set
            {
                m_Paper = value;
                loadPaperSwatch(value);
            }
        }
        
        /// <summary>
        /// Builds the same Substrate object as handleRef31FromDevice but touches no UI, so callers
        /// can turn a stored ref31 array into a paper.
        /// </summary>
        public static ColorObject CreatePaperColorObject( double[] ref31 )
        {
            ColorObject colorObject = new ColorObject();
            colorObject.ObjectType = ColorObjectType.Substrate;
            ReflectanceSpectrum spec = new ReflectanceSpectrum( ref31 );
            colorObject.AddReflectanceSpectrum( spec );

            return colorObject;
        }

        public bool ShowDoneButton
        {
            set
            {
                doneButton.Visible = value;
            }
        }

        public bool ShowCancelButton
        {
            set
            {
                cancelButton.Visible = value;
            }
        }

        public bool ViewMode { get; set; }

        public bool EditMode { get; set; }

        /// <summary>
        /// Passed to TryGetRef31 for 0/45 devices; it starts as Undefined, and hosts set it before
        /// measuring.
        /// </summary>
        public MeasurementConditionType MeasurementCond { get; set; }

        public PaperWhitePanel()
        {
            InitializeComponent();

            MeasurementCond = MeasurementConditionType.Undefined;
            // Starts with the directions label shown and the swatch and its label hidden.
            clearPaperSwatch();

            Program.OmniRegistry.MeasurementReceived += this.OmniRegistryOnMeasurementReceived;
            // Detaching on HandleDestroyed stops the static registry from calling back into a
            // control whose handle is gone.
            this.HandleDestroyed += (sender, args) => Program.OmniRegistry.MeasurementReceived -= OmniRegistryOnMeasurementReceived;

            m_tdRemissionEventHandler = new TDEventHandler( GlobalTDService_RemissionReceived );
            TDService.GlobalTDService.RemissionReceived += m_tdRemissionEventHandler;
            m_tdInvalidModeEventHandler = new TDEventHandler( GlobalTDService_InvalidMode );
            TDService.GlobalTDService.InvalidMode += m_tdInvalidModeEventHandler;

            // Konica readings arrive through their own event and are posted to the UI thread in
            // GlobalKonicaSpectro_OnMeasure.
            KonicaSpectro.GlobalKonicaSpectro.OnMeasure += new KonicaSpectro.EventHandler<double[]>( GlobalKonicaSpectro_OnMeasure );

            doneButton.Click += new EventHandler( doneButton_Click );
            cancelButton.Click += new EventHandler( cancelButton_Click );
        }

        private void OmniRegistryOnMeasurementReceived(object sender, ReadOnlyDictionary<MeasurementType, double[]> e)
        {
            double[] remission;

            // The focus check runs before marshalling, so when several panels exist only the
            // last-focused one reacts to a registry reading.
            if (!FocusTrackingRegistry.IsLastFocused(this))
                return;

            if (InvokeRequired)
            {
                // Re-enters this method synchronously on the UI thread; the focus check repeats
                // there and passes again.
                Invoke(new System.Action(() => OmniRegistryOnMeasurementReceived(sender, e)));
                return;
            }

            try
            {
                // Only senders that implement IDevice and are enabled for Omni use are handled;
                // anything else is ignored without a message.
                IDevice iDevice = sender as IDevice;
                if (iDevice == null) return;
                if (!InstrumentUtils.OmniInstrumentEnabled(iDevice)) return;

                // The cases are tried in order, so a DatacolorPSeries that also implements
                // IZeroFortyFiveDevice takes the first branch; a device matching neither is
                // ignored.
                switch (iDevice)
                {
                    case DatacolorPSeries _:
                        if (!InstrumentUtils.OmniColorEnsure((DatacolorPSeries)iDevice, e)) return;
                        // After OmniColorEnsure passes, the array under the dictionary's first key
                        // is treated as the ref31 reading.
                        handleRef31FromDevice(e[e.Keys.First()]);
                        break;

                    case IZeroFortyFiveDevice _:
                        // A false result from TryGetRef31, for example no data for
                        // MeasurementCond, ends handling without a message.
                        if (!((IZeroFortyFiveDevice)iDevice).TryGetRef31(e, MeasurementCond, out remission)) return;
                        handleRef31FromDevice(remission);
                        break;
                }

            }
            catch (Exception ex)
            {
                // Any exception from the device helpers or the handler is shown to the user under
                // a localized measurement-error title.
                System.Windows.Forms.MessageBox.Show(ex.Message, MasterLocalizationList.MeasurementError,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Must run on the UI thread; each of the three source handlers marshals before calling it.
        /// </summary>
        private void handleRef31FromDevice(double[] ref31)
        {
            try
            {
                ColorObject colorObject = new ColorObject();
                colorObject.ObjectType = ColorObjectType.Substrate;

                ReflectanceSpectrum spec = new ReflectanceSpectrum(ref31);
                colorObject.AddReflectanceSpectrum(spec);

                paperPanel.BackColor = ColorLib.Ref31ToColor(colorObject.GetRef31());

                loadPaperSwatch(colorObject);
                // Setting the field directly, not Paper, keeps loadPaperSwatch from running a
                // second time for the same object.
                m_Paper = colorObject;

                // Raised even when loadPaperSwatch cleared the swatch because the Lab conversion
                // returned null.
                if (TookPaperMeasurement != null)
                    TookPaperMeasurement(this, new EventArgs());
            }
            catch (Exception ex)
            {
                // A bad ref31 array, such as one the ReflectanceSpectrum constructor rejects, ends
                // here with the raw exception text.
                MessageBox.Show(ex.Message);
            }
        }

        private void GlobalKonicaSpectro_OnMeasure(KonicaSpectro sender, double[] ref31)
        {
            if (this == null)
                return;

            if (IsDisposed)
                return;

            if (!Visible)
                return;

            // When the top-level control is a form, it must be the active form; if there is no
            // top-level control, this check is skipped.
            if (TopLevelControl is Form)
                if (!(Form.ActiveForm == (Form)TopLevelControl))
                    return;

            // BeginInvoke queues the work on the UI thread and returns at once, so the device
            // callback does not wait for the swatch update.
            BeginInvoke((Action)(() => handleRef31FromDevice(ref31)));
        }

        private void clearPaperSwatch()
        {
            directionsLabel.Show();
            paperPanel.Hide();
            paperLabel.Hide();
        }

        /// <summary>
        /// A null paper or a null LabCh result both fall back to the cleared state, so the swatch
        /// is shown only for a spectrum that converts to Lab.
        /// </summary>
        private void loadPaperSwatch( ColorObject paper )
        {
            if ( paper == null )
            {
                clearPaperSwatch();
            }
            else
            {
                double[] paperRef31 = paper.GetRef31();
                paperPanel.BackColor = ColorLib.Ref31ToColor( paperRef31 );

                double[] LabCh = ColorLib.Ref31ToLabCh( paperRef31 );
                if ( LabCh == null )
                {
                    clearPaperSwatch();
                }
                else
                {
                    directionsLabel.Hide();
                    paperPanel.Show();
                    paperLabel.Show();
                }
            }
        }

        /// <summary>
        /// Signature matches the TD handlers so they can pass themselves to Invoke and run again on
        /// the UI thread.
        /// </summary>
        private delegate void TDServiceMessageReceivedCallback( object sender, EventArgs e );
        private void GlobalTDService_RemissionReceived( object sender, EventArgs e )
        {
            if ( this == null )
                return;

            if ( IsDisposed )
                return;

            if ( !Visible )
                return;

            if ( TopLevelControl is Form )
                if ( !( Form.ActiveForm == (Form)TopLevelControl ) )
                    return;

            if ( InvokeRequired )
            {
                TDServiceMessageReceivedCallback TDServiceMessageReceivedDelegate = new TDServiceMessageReceivedCallback( GlobalTDService_RemissionReceived );
                Invoke( TDServiceMessageReceivedDelegate, new object[] { sender, e } );
            }
            else
            {
                // The reading is taken from the service's Ref31 property, not from the event
                // arguments, which carry no data.
                double[] ref31 = TDService.GlobalTDService.Ref31;
                handleRef31FromDevice( ref31 );
            }
        }

        /// <summary>
        /// Uses the same visibility and active-form filter as remission events, so only the panel
        /// in the foreground shows the warning.
        /// </summary>
        private void GlobalTDService_InvalidMode( object sender, EventArgs e )
        {
            if ( this == null )
                return;

            if ( IsDisposed )
                return;

            if ( !Visible )
                return;

            if ( TopLevelControl is Form )
                if ( !( Form.ActiveForm == (Form)TopLevelControl ) )
                    return;

            if ( InvokeRequired )
            {
                TDServiceMessageReceivedCallback TDServiceMessageReceivedDelegate = new TDServiceMessageReceivedCallback( GlobalTDService_InvalidMode );
                Invoke( TDServiceMessageReceivedDelegate, new object[] { sender, e } );
            }
            else
            {
                showWarningIfInvalidMode();
            }
        }

        private void showWarningIfInvalidMode()
        {
            string instrumentName = TDService.GlobalTDService.Device;
            string errMsg = instrumentName;

            // Any DeltaMode other than the string "0" gets the delta-mode message and skips the
            // measurement-mode checks.
            if ( TDService.GlobalTDService.DeltaMode != "0" )
            {
                errMsg += " " + MasterLocalizationList.IsSetToDeltaMode;
                errMsg += "\n\n" + MasterLocalizationList.SetDeltaModeToOff;
            }
            else
            {
                // A measurement mode starting with "Error:" is shown as is under a device-error
                // title, and the method returns without the mode list.
                if ( TDService.GlobalTDService.MeasurementMode.StartsWith( "Error:" ) )
                {
                    MessageBox.Show( TDService.GlobalTDService.MeasurementMode, MessageBoxStrings.DeviceError );
                    return;
                }
 
                errMsg += " " + MasterLocalizationList.HasItsMeasurementModeSetTo;
                errMsg += TDService.GlobalTDService.MeasurementMode;
                errMsg += "'" + "\n\n";
                // Lists the measurement modes the user is asked to choose; some names come from
                // localized strings and the rest are literal.
                errMsg += MasterLocalizationList.PleaseSelectOneOfTheFollowingModes;

                errMsg += " CIE L*a*b*" + "\n";
                errMsg += MasterLocalizationList.CIEColorCircle + "\n";
                errMsg += "CIE XYZ" + "\n";
                errMsg += MasterLocalizationList.RemissionCurve + "\n";
                errMsg += "CIE L*C*h*ab" + "\n";
                errMsg += "CIE L*u*v*" + "\n";
                errMsg += "CIE L*C*h*uv" + "\n";
                errMsg += "CIE xyY" + "\n";
                errMsg += "DIN Lab99" + "\n";
                errMsg += "Scan";
            }

            MessageBox.Show( errMsg, telraLor.Strings.MessageBoxStrings.InvalidDeviceMode );
        }

        private void doneButton_Click( object sender, EventArgs e )
        {
            // The panel does nothing else on Done; the host reads Paper when it handles
            // DoneClicked.
            if ( DoneClicked != null )
                DoneClicked( this, new EventArgs() );
        }

        private void cancelButton_Click( object sender, EventArgs e )
        {
            // Cancel leaves m_Paper unchanged; undoing a reading is left to the CancelClicked
            // handler.
            if ( CancelClicked != null )
                CancelClicked( this, new EventArgs() );
        }

        protected override void Dispose( bool disposing )
        {
            // Only designer components are disposed here; the global event subscriptions made in
            // the constructor are not detached in this method.
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout; ApplyResources loads each control's text, size and position from the
        /// resources under that control's name.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( PaperWhitePanel ) );
            this.label1 = new System.Windows.Forms.Label();
            this.borderPanel1 = new BorderPanel();
            this.directionsLabel = new System.Windows.Forms.Label();
            this.paperLabel = new System.Windows.Forms.Label();
            this.paperPanel = new System.Windows.Forms.Panel();
            this.cancelButton = new System.Windows.Forms.Button();
            this.doneButton = new System.Windows.Forms.Button();
            this.borderPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources( this.label1, "label1" );
            this.label1.ForeColor = System.Drawing.Color.FromArgb( 50, 50, 50 );
            this.label1.Name = "label1";
            // 
            // borderPanel1
            // 
            resources.ApplyResources( this.borderPanel1, "borderPanel1" );
            this.borderPanel1.BackColor = System.Drawing.Color.FromArgb( 240, 240, 240 );
            this.borderPanel1.BorderColor = System.Drawing.Color.Gainsboro;
            this.borderPanel1.Controls.Add( this.directionsLabel );
            this.borderPanel1.Controls.Add( this.paperLabel );
            this.borderPanel1.Controls.Add( this.paperPanel );
            this.borderPanel1.CornerRadius = 0;
            this.borderPanel1.FillColor = System.Drawing.Color.Transparent;
            this.borderPanel1.Name = "borderPanel1";
            // 
            // directionsLabel
            // 
            resources.ApplyResources( this.directionsLabel, "directionsLabel" );
            this.directionsLabel.AutoEllipsis = true;
            this.directionsLabel.ForeColor = System.Drawing.Color.Gray;
            this.directionsLabel.Name = "directionsLabel";
            // 
            // paperLabel
            // 
            resources.ApplyResources( this.paperLabel, "paperLabel" );
            this.paperLabel.Name = "paperLabel";
            // 
            // paperPanel
            // 
            resources.ApplyResources( this.paperPanel, "paperPanel" );
            this.paperPanel.AllowDrop = true;
            this.paperPanel.BackColor = System.Drawing.Color.White;
            this.paperPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.paperPanel.Name = "paperPanel";
            // 
            // cancelButton
            // 
            resources.ApplyResources( this.cancelButton, "cancelButton" );
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // doneButton
            // 
            resources.ApplyResources( this.doneButton, "doneButton" );
            this.doneButton.Name = "doneButton";
            this.doneButton.UseVisualStyleBackColor = true;
            // 
            // PaperWhitePanel
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add( this.cancelButton );
            this.Controls.Add( this.doneButton );
            this.Controls.Add( this.borderPanel1 );
            this.Controls.Add( this.label1 );
            this.Name = "PaperWhitePanel";
            this.borderPanel1.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();
        }

    }
}
