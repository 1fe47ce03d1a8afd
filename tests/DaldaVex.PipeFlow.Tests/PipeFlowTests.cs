using System;
using System.Collections.Generic;
using DaldaVex.PipeFlow;
using Xunit;

namespace DaldaVex.PipeFlow.Tests
{
    public class PipeFlowTests
    {
        [Fact]
        public void PipeRunsStepsInOrderAndFlowRunsThemOnEachCall()
        {
            var seen = new List<int>();
            Func<int, int> addOne = x => x + 1;

            int piped = 3.Pipe(addOne, PipeFlow.Tap<int>(seen.Add), x => x * 2);
            Func<int, string> flow = addOne.Flow(x => x * 2, x => "=" + x);

            Assert.Equal(8, piped);
            Assert.Equal(new[] { 4 }, seen);
            Assert.Equal("=8", flow(3));
            Assert.Equal("=2", flow(0));
        }
    }
}
