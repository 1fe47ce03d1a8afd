/*
 * A dialog for choosing the illuminant, the observer and the measurement condition. Each choice
 * comes from a fixed list in its drop-down and is bound two ways to a property on the form. Each
 * property raises PropertyChanged through SetField, so the binding and any other listener see
 * every change. The designer's two buttons close the dialog with OK or Cancel, and the caller can
 * then read the three properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Zalterix.CommonControls.Annotations;
using Zalterix.ColorLibrary;
using DaldaVex.WinformsReactivity.Extensions;

namespace Zalterix.CommonControls.QuickCompare
{
    public partial class MeasureParamsDlg : Form, INotifyPropertyChanged
    {
        /// <summary>
        /// Passing true for hideMeasurementCondition only hides the measurement condition controls;
        /// the MeasurementCondition property is still set up and keeps its M0 value.
        /// </summary>
        public MeasureParamsDlg(bool hideMeasurementCondition = false)
        {
            // InitializeComponent must run first because the Init methods use the combo boxes it
            // creates.
            InitializeComponent();

            InitIlluminantMenu();
            InitObserverMenu();
            InitMeasurementConditionMenu();

            if (hideMeasurementCondition)
            {
                measurementConditionComboBox.Hide();
                measurementConditionLabel.Hide();
            }
        }

        /// <summary>
        /// Initialize the UI for selecting the Observer type.
        /// </summary>
        private void InitObserverMenu()
        {
            var observers = new[]
            {
                ObserverType.CIE_1931,
                ObserverType.CIE_1964
            };

            ComboBoxItem<ObserverType>.Init(observerComboBox, observers);
            ComboBoxItem<ObserverType>.Bind(observerComboBox, this, nameof(Observer), GetBindingGenericExtension.BindingDirection.TwoWay, true);
            // The default is assigned after Bind, so it goes through the property setter and its
            // PropertyChanged notification while the binding is already in place.
            Observer = ObserverType.CIE_1931;
        }

        /// <summary>
        /// Initialize the UI for selecting the Illuminant type; D50, the graphic arts
        /// illuminant, is chosen first.
        /// </summary>
        private void InitIlluminantMenu()
        {
            var illuminants = new[]
            {
                IlluminantType.D50,
                IlluminantType.D65,
                IlluminantType.A,
                IlluminantType.C,
                IlluminantType.F2,
                IlluminantType.F7,
                IlluminantType.F11
            };

            ComboBoxItem<IlluminantType>.Init(illuminantComboBox, illuminants);
            ComboBoxItem<IlluminantType>.Bind(illuminantComboBox, this, nameof(Illuminant), GetBindingGenericExtension.BindingDirection.TwoWay, true);
            Illuminant = IlluminantType.D50;
        }

        /// <summary>
        /// Initialize the UI for selecting the ISO 13655 measurement condition; M0 is chosen
        /// first.
        /// </summary>
        private void InitMeasurementConditionMenu()
        {
            var conditions = new[]
            {
                MeasurementConditionType.M0,
                MeasurementConditionType.M1,
                MeasurementConditionType.M2,
                MeasurementConditionType.M3
            };

            ComboBoxItem<MeasurementConditionType>.Init(measurementConditionComboBox, conditions);
            ComboBoxItem<MeasurementConditionType>.Bind(measurementConditionComboBox, this, nameof(MeasurementCondition), GetBindingGenericExtension.BindingDirection.TwoWay, true);
            MeasurementCondition = MeasurementConditionType.M0;
        }

        private ObserverType _observer;

        private IlluminantType _illuminant;

        private MeasurementConditionType _measurementCondition;

        public IlluminantType Illuminant
        {
            get => _illuminant;
            set => SetField(ref _illuminant, value);
        }

        public ObserverType Observer
        {
            get => _observer;
            set => SetField(ref _observer, value);
        }

        public MeasurementConditionType MeasurementCondition
        {
            get => _measurementCondition;
            set => SetField(ref _measurementCondition, value);
        }

        #region NotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns false and raises nothing when the new value equals the stored one. For example,
        /// setting Illuminant to D65 twice in a row stores it and notifies only the first time.
        /// </summary>
        private bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
        #endregion
        
    }
}
