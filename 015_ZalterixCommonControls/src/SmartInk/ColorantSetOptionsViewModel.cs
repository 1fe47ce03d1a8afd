/*
 * Holds the state for the colorant set options dialog and panel, which both use it through their
 * IViewModel interfaces. The chosen print technology drives the rest: the anilox volume and units
 * read back only while it is Flexo, and SaveEnabled and ShowAniloxVolume are computed from it. The
 * DependsOn attributes list the inputs each of those properties is computed from. The two combo
 * box item arrays give the fixed choices the views show.
 */
using System.Threading;
using DaldaVex.WinformsReactivity.Attributes;
using DaldaVex.WinformsReactivity;
using Zalterix.Object;

namespace Zalterix.CommonControls.SmartInk
{
    public class ColorantSetOptionsViewModel : NotifyPropertyChanged<ColorantSetOptionsViewModel>,
        ColorantSetOptionsDlg.IViewModel,
        ColorantSetOptionsPanel.IViewModel
    {
        /// <summary>
        /// The cast picks the base constructor overload that takes a SynchronizationContext,
        /// passing it null.
        /// </summary>
        public ColorantSetOptionsViewModel() : base((SynchronizationContext)null)
        {
        }

        private PrintTechnologyType? _printTechnology;
        public PrintTechnologyType? PrintTechnology
        {
            get => _printTechnology;
            set => SetField(ref _printTechnology, value);
        }

        private decimal? _aniloxVolume;
        [DependsOn(nameof(PrintTechnology))]
        public decimal? AniloxVolume
        {
            // A value set while another technology is chosen stays in the field and shows again
            // once Flexo is selected; until then the getter returns null.
            get => PrintTechnology == PrintTechnologyType.Flexo ? _aniloxVolume : null;
            set => SetField(ref _aniloxVolume, value);
        }

        private AniloxVolumeUnits? _aniloxVolumeUnits;
        [DependsOn(nameof(PrintTechnology))]
        public AniloxVolumeUnits? AniloxVolumeUnits
        {
            get => PrintTechnology == PrintTechnologyType.Flexo ? _aniloxVolumeUnits : null;
            set => SetField(ref _aniloxVolumeUnits, value);
        }

        [DependsOn(nameof(PrintTechnology),
            nameof(AniloxVolume),
            nameof(AniloxVolumeUnits))]
        public bool SaveEnabled
        {
            get
            {
                // Flexo with a volume of 0 gives false, and so does no technology at all; Other,
                // Offset and Gravure fall through to true.
                switch (PrintTechnology)
                {
                    case PrintTechnologyType.Flexo:
                        if (AniloxVolume == null || AniloxVolume == 0) return false;
                        if (AniloxVolumeUnits == null) return false;
                        break;
                    case null:
                        return false;
                }

                return true;
            }
        }

        [DependsOn(nameof(PrintTechnology))]
        public bool ShowAniloxVolume => PrintTechnology == PrintTechnologyType.Flexo;

        public ComboBoxItem<PrintTechnologyType>[] PrintTechnologyComboBoxItems { get; }
            = new[] {
                new ComboBoxItem<PrintTechnologyType>(LocalizedPrintTechTypes.Other, PrintTechnologyType.Other),
                new ComboBoxItem<PrintTechnologyType>(LocalizedPrintTechTypes.Flexo, PrintTechnologyType.Flexo),
                new ComboBoxItem<PrintTechnologyType>(LocalizedPrintTechTypes.Offset, PrintTechnologyType.Offset),
                new ComboBoxItem<PrintTechnologyType>(LocalizedPrintTechTypes.Gravure, PrintTechnologyType.Gravure),
            };
        public ComboBoxItem<AniloxVolumeUnits>[] AniloxVolumeUnitComboBoxItems { get; }
            = new[] {
                new ComboBoxItem<AniloxVolumeUnits>("BCM", Zalterix.Object.AniloxVolumeUnits.Bcm),
                new ComboBoxItem<AniloxVolumeUnits>("cm3/m2", Zalterix.Object.AniloxVolumeUnits.Cm3M2),            
            };
    }
}
