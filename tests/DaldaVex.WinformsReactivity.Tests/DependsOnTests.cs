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
    }
}
