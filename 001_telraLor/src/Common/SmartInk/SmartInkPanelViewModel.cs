/*
 * Holds the state behind a smart-ink panel: a selected colour standard, a starting ink amount with
 * its units, a maximum addition and an anilox volume, each raising change notifications through
 * SetField. Changing the units converts the amount when the old and new units are both mass or
 * both volume, and otherwise clears it. Moving from a volume unit to a mass unit also starts an
 * IPC request that asks the first connected peer for the standard's current weight in kilograms,
 * then converts it into the chosen mass unit. Two colour properties give an input an error
 * background while its amount or anilox volume is missing.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static telraLor.Common.IpcMessages.SmartInk.GetCurrentWeight.ByColorName;
using Zalterix.Object;
using Zalterix.Utility.UnitConverters;
using DaldaVex.WinformsReactivity;
using DaldaVex.WinformsReactivity.Attributes;

namespace telraLor.Common.SmartInk
{
    public class SmartInkPanelViewModel : NotifyPropertyChanged<SmartInkPanelViewModel>, SmartInkPanel.IViewModel
    {
        /// <summary>
        /// Background for an input whose value is null; _okColor below is used once it has a value.
        /// </summary>
        private readonly Color _errorColor = Color.FromArgb(255, 190, 190);
        private readonly Color _okColor = Color.FromArgb(250, 250, 250);

        private ColorObject _selectedStandard = null;
        private decimal? _startingAmount = null;
        /// <summary>
        /// Units start as Pounds, so the panel begins in a mass unit.
        /// </summary>
        private SmartInkPanel.InkUnits _startingAmountUnits = SmartInkPanel.InkUnits.Pounds;
        private decimal _maxAddition;
        private decimal? _aniloxVolume = null;

        public SmartInkPanelViewModel() : base(null)
        {
        }

        /// <summary>
        /// Produces the short labels that StringToInkUnits reads back, so the two switches must be
        /// edited together; an unmatched unit yields "lbs".
        /// </summary>
        public string InkUnitsToString(SmartInkPanel.InkUnits units)
        {
            switch (units)
            {
                case SmartInkPanel.InkUnits.Pounds:
                    return "lbs";
                case SmartInkPanel.InkUnits.Kilograms:
                    return "kg";
                case SmartInkPanel.InkUnits.Grams:
                    return "g";
                case SmartInkPanel.InkUnits.Litres:
                    return "ltrs";
                case SmartInkPanel.InkUnits.Gallons:
                    return "gals";
                case SmartInkPanel.InkUnits.Quarts:
                    return "qts";
                default:
                    return "lbs";
            }
        }

        /// <summary>
        /// Any string not listed, including null, yields Pounds.
        /// </summary>
        public SmartInkPanel.InkUnits StringToInkUnits(string units)
        {
            switch (units)
            {
                case "lbs":
                    return SmartInkPanel.InkUnits.Pounds;
                case "kg":
                    return SmartInkPanel.InkUnits.Kilograms;
                case "g":
                    return SmartInkPanel.InkUnits.Grams;
                case "ltrs":
                    return SmartInkPanel.InkUnits.Litres;
                case "gals":
                    return SmartInkPanel.InkUnits.Gallons;
                case "qts":
                    return SmartInkPanel.InkUnits.Quarts;
                default:
                    return SmartInkPanel.InkUnits.Pounds;
            }
        }

        /// <summary>
        /// CorrectionUnits picks its branch from these two groupings, so a unit's group decides
        /// whether an amount is converted or cleared.
        /// </summary>
        public bool IsMassUnit(SmartInkPanel.InkUnits unit) =>
            unit == SmartInkPanel.InkUnits.Kilograms ||
            unit == SmartInkPanel.InkUnits.Grams ||
            unit == SmartInkPanel.InkUnits.Pounds;
        public bool IsVolumeUnit(SmartInkPanel.InkUnits unit) =>
            unit == SmartInkPanel.InkUnits.Gallons ||
            unit == SmartInkPanel.InkUnits.Litres ||
            unit == SmartInkPanel.InkUnits.Quarts;

        /// <summary>
        /// An unmatched unit falls back to Pounds rather than failing.
        /// </summary>
        private static MassConverter.Units InkUnitToMassUnit(SmartInkPanel.InkUnits unit)
        {
            switch (unit)
            {
                case SmartInkPanel.InkUnits.Kilograms:
                    return MassConverter.Units.Kilograms;
                case SmartInkPanel.InkUnits.Pounds:
                    return MassConverter.Units.Pounds;
                case SmartInkPanel.InkUnits.Grams:
                    return MassConverter.Units.Grams;
                default:
                    return MassConverter.Units.Pounds;
            }
        }

        /// <summary>
        /// Unlike the mass mapping, a unit outside the list throws; the CorrectionUnits setter
        /// calls this only after IsVolumeUnit holds for both the old and the new unit.
        /// </summary>
        private static VolumeConverter.Units InkUnitToVolumeUnit(SmartInkPanel.InkUnits unit)
        {
            switch (unit)
            {
                case SmartInkPanel.InkUnits.Litres:
                    return VolumeConverter.Units.Litres;
                case SmartInkPanel.InkUnits.Gallons:
                    return VolumeConverter.Units.Gallons;
                case SmartInkPanel.InkUnits.Quarts:
                    return VolumeConverter.Units.Quarts;
                default:
                    throw new ArgumentOutOfRangeException(nameof(unit), unit, null);
            }
        }

        public ColorObject SelectedStandard
        {
            get => _selectedStandard;
            set
            {
                Console.WriteLine("Set standard to " + value?.Name);
                SetField(ref _selectedStandard, value);
            }
        }

        public decimal? StartingAmount
        {
            get => _startingAmount;
            set => SetField(ref _startingAmount, value);
        }

        /// <summary>
        /// Fills StartingAmount from the weight the peer reports for the selected standard,
        /// returning quietly when there is no IPC server, no connection, or no standard selected.
        /// </summary>
        public async Task FetchStartingAmountMass()
        {
            if (Program.IpcSocketServer == null)
            {
                return;
            }

            if (!Program.IpcConnections.Any())
            {
                return;
            }

            if (SelectedStandard == null)
            {
                return;
            }

            // Sends only to the first connection; the reply's weight is in kilograms and is
            // converted below.
            var weightResult = await Program.IpcSocketServer.SendRequest<Request, Response>(Program.IpcConnections.FirstOrDefault(), "/smartink/get-current-weight/by-color-name", new Request {Name = SelectedStandard.Name }, 5000);

            // CorrectionUnits is read after the await, so the conversion targets whatever units
            // are set when the reply arrives; if they are a volume unit, an error box is shown and
            // StartingAmount stays as it was.
            switch (CorrectionUnits)
            {
                case SmartInkPanel.InkUnits.Pounds:
                    StartingAmount = new MassConverter().Convert(weightResult.WeightKg, MassConverter.Units.Kilograms,
                        MassConverter.Units.Pounds);
                    break;
                case SmartInkPanel.InkUnits.Kilograms:
                    StartingAmount = new MassConverter().Convert(weightResult.WeightKg, MassConverter.Units.Kilograms,
                        MassConverter.Units.Kilograms);
                    break;
                case SmartInkPanel.InkUnits.Grams:
                    StartingAmount = new MassConverter().Convert(weightResult.WeightKg, MassConverter.Units.Kilograms,
                        MassConverter.Units.Grams);
                    break;
                default:
                    MessageBox.Show(
                        $"Failed to load weight for standard {SelectedStandard.Name}. Unable to convert from Kg to {CorrectionUnitsString}",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    break;
            }
        }

        public SmartInkPanel.InkUnits CorrectionUnits
        {
            get => _startingAmountUnits;
            // Each branch compares the old units (CorrectionUnits) with value before SetField
            // stores value, so conversions go from old to new; storing first would convert from
            // the new units to themselves.
            set
            {
                // For example, Litres to Gallons with an amount of 3 converts that 3 from litres
                // to gallons and keeps it.
                if (IsVolumeUnit(CorrectionUnits) && IsVolumeUnit(value) && StartingAmount != null)
                {
                    var volumeConverter = new VolumeConverter();
                    StartingAmount = volumeConverter.Convert(StartingAmount.Value, InkUnitToVolumeUnit(CorrectionUnits), InkUnitToVolumeUnit(value));
                    SetField(ref _startingAmountUnits, value);
                    return;
                }
                // Same as the volume case for two mass units, for example Kilograms to Grams.
                if (IsMassUnit(CorrectionUnits) && IsMassUnit(value) && StartingAmount != null)
                {
                    var massConverter = new MassConverter();
                    StartingAmount = massConverter.Convert(StartingAmount.Value, InkUnitToMassUnit(CorrectionUnits), InkUnitToMassUnit(value));
                    SetField(ref _startingAmountUnits, value);
                    return;
                }
                // A mass is not derived from a volume here, so the amount is cleared and
                // refetched. Units are stored before the fetch because it reads CorrectionUnits
                // for its target. The fetch is not awaited, so the setter returns with
                // StartingAmount null.
                if (IsVolumeUnit(CorrectionUnits) && IsMassUnit(value))
                {
                    StartingAmount = null;
                    SetField(ref _startingAmountUnits, value);
                    FetchStartingAmountMass();
                    return;
                }
                // Mass to volume clears the amount without fetching anything.
                if (IsMassUnit(CorrectionUnits) && IsVolumeUnit(value))
                {
                    StartingAmount = null;
                    SetField(ref _startingAmountUnits, value);
                    return;
                }
                // Reached when a same-group change has no amount to convert, such as Pounds to
                // Grams with StartingAmount null, so only the units change.
                StartingAmount = null;
                SetField(ref _startingAmountUnits, value);
            }
        }

        [DependsOn(nameof(CorrectionUnits))]
        public string CorrectionUnitsString => InkUnitsToString(CorrectionUnits);

        /// <summary>
        /// Marked as depending on StartingAmount; a null amount shows the error colour.
        /// </summary>
        [DependsOn(nameof(StartingAmount))]
        public Color StartingAmountInputColor => StartingAmount == null ? _errorColor : _okColor;

        /// <summary>
        /// Plain notifying property with no validation or colour indicator.
        /// </summary>
        public decimal MaxAddition
        {
            get => _maxAddition;
            set => SetField(ref _maxAddition, value);
        }

        public decimal? AniloxVolume
        {
            get => _aniloxVolume;
            set => SetField(ref _aniloxVolume, value);
        }

        /// <summary>
        /// Marked as depending on AniloxVolume; a null volume shows the error colour.
        /// </summary>
        [DependsOn(nameof(AniloxVolume))]
        public Color AniloxVolumeInputColor => AniloxVolume == null ? _errorColor : _okColor;
    }
}
