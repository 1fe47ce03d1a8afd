/*
 * Two event-argument types carry click data: a sample index with an optional ColorObject, or a
 * ColorObject alone.
 */
using System;
using Zalterix.Object;

namespace telraLor
{  
	public class SampleClickEventArgs : EventArgs
	{
		public int SampleIndex;
		public ColorObject SelectedStd;

		/// <summary>
		/// When co is omitted, SelectedStd stays null.
		/// </summary>
		public SampleClickEventArgs(int sampleIndex, ColorObject co = null)
		{
			this.SampleIndex = sampleIndex;
			this.SelectedStd = co;
		}
	}

	public class StandardClickEventArgs : EventArgs
	{
		public ColorObject SelectedStd;

		public StandardClickEventArgs(ColorObject selectedStd)
		{
			this.SelectedStd = selectedStd;
		}
	}
}
