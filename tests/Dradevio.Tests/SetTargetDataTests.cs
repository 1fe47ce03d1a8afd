using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Dradevio.CMMISDK.API;
using Xunit;

namespace Dradevio.Tests
{
    /// <summary>
    /// The wrapper's argument checks in SetTargetData, which answer before the instrument is
    /// written to.
    /// </summary>
    public class SetTargetDataTests
    {
        private const int Port = 3;

        /// <summary>
        /// The wrapper as it stands after Connect succeeded on Port for an instrument that reports
        /// the given model name (no instrument can be connected on this machine).
        /// </summary>
        private class ConnectedWrapper : ColorManagementMISDK
        {
            public ConnectedWrapper(string modelName)
            {
                var name = new byte[32];
                Encoding.ASCII.GetBytes(modelName).CopyTo(name, 0);
                ConnectedInstrumentNumbers.Add(new ConnectedInstrumentNumbersElement
                {
                    ComPort = Port,
                    InstrumentNumber = 1,
                    InstrumentInfo = new CMMISDK_InstrumentInfo { InstrumentName = name }
                });
            }
        }

        private static TargetData Target(params (IrradiationDirection direction, int lists)[] data)
        {
            return new TargetData
            {
                Date = new DateTime(2024, 5, 1, 10, 0, 0),
                Name = "Cyan",
                Group = new List<int> { 0, 0, 0, 0, 0 },
                Mode = MeasCondMode.MeasModeColorOnly,
                Area = MeasArea.AREA_MAV,
                Data = data.ToDictionary(
                    d => d.direction,
                    d => Enumerable.Range(0, d.lists).Select(_ => Enumerable.Repeat(50.0, 31).ToList()).ToList())
            };
        }

        [Theory]
        [InlineData(5)]
        [InlineData(7)]
        public void DirectionWithoutSixDataListsGives25(int lists)
        {
            var sdk = new ConnectedWrapper("CM-M6");

            var ret = sdk.SetTargetData(1, Target((IrradiationDirection.LEFT_DIRECTION, 6), (IrradiationDirection.AVERAGE, lists)), Port);

            Assert.Equal(25, ret.errorCode);
        }

        [Fact]
        public void RightDirectionAloneGives25()
        {
            var sdk = new ConnectedWrapper("CM-M6");

            var ret = sdk.SetTargetData(1, Target((IrradiationDirection.RIGHT_DIRECTION, 6)), Port);

            Assert.Equal(25, ret.errorCode);
        }

        [Theory]
        [InlineData("XX-100")]
        [InlineData("CM-25d")]
        public void UnknownOrUnservedModelGives30(string model)
        {
            var sdk = new ConnectedWrapper(model);

            var ret = sdk.SetTargetData(1, Target((IrradiationDirection.LEFT_DIRECTION, 6)), Port);

            Assert.Equal(30, ret.errorCode);
        }

        [Fact]
        public void GroupListLongerThanFiveGives25()
        {
            var sdk = new ConnectedWrapper("CM-M6");
            var target = Target((IrradiationDirection.LEFT_DIRECTION, 6));
            target.Group = new List<int> { 1, 2, 3, 4, 5, 6 };

            var ret = sdk.SetTargetData(1, target, Port);

            Assert.Equal(25, ret.errorCode);
        }

        [Theory]
        [InlineData(0, 100)]
        [InlineData(Port, 10)]
        public void PortWithoutInstrumentGivesItsCode(int comPort, int expected)
        {
            var ret = ColorManagementMISDK.GetInstance().SetTargetData(1, Target((IrradiationDirection.LEFT_DIRECTION, 6)), comPort);

            Assert.Equal(expected, ret.errorCode);
        }
    }
}
