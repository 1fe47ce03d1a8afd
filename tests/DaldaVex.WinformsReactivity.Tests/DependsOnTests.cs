using System.Collections.Generic;
using DaldaVex.WinformsReactivity;
using DaldaVex.WinformsReactivity.Attributes;
using Xunit;

namespace DaldaVex.WinformsReactivity.Tests
{
    public class Ink : NotifyPropertyChanged<Ink>
    {
        private double _weight;
        public int Recalculations;

        public double Weight { get => _weight; set => SetField(ref _weight, value); }

        [DependsOn(nameof(Weight))]
        public double Kilograms => Weight / 1000;

        [DependsOn(nameof(Kilograms))]
        public string Label => Kilograms + " kg";

        [DependsOn(nameof(Weight))]
        public void Recalculate() => Recalculations++;
    }

    public interface IInk : System.ComponentModel.INotifyPropertyChanged
    {
        double Weight { get; set; }

        [DependsOn(nameof(Weight))]
        double Kilograms { get; }
    }

    public class PlainInk : IInk
    {
        private double _weight;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public double Weight
        {
            get => _weight;
            set { _weight = value; PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Weight))); }
        }

        public double Kilograms => Weight / 1000;
    }

    public class DependsOnTests
    {
        [Fact]
        public void ChangeRaisesDependentsAlongTheChainAndRunsDependentMethods()
        {
            var ink = new Ink();
            var raised = new List<string>();
            ink.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            ink.Weight = 1500;
            ink.Weight = 1500;

            // The dependency handler is subscribed first, so dependents arrive before the change itself.
            Assert.Equal(new[] { "Label", "Kilograms", "Weight" }, raised);
            Assert.Equal(1, ink.Recalculations);
        }

        [Fact]
        public void AnInitializerTypedByAnInterfaceRaisesTheDependentsOfAChange()
        {
            var ink = new PlainInk();
            var raised = new List<string>();
            using (new ReactivityInitializer<IInk>(ink))
            {
                ink.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

                ink.Weight = 1500;
            }

            Assert.Equal(new[] { "Kilograms", "Weight" }, raised);
        }
    }
}
