/*
 * Holds 16 reflectance values that constructors fill by copying, by parsing 16 consecutive strings
 * from a start index, or through ColorLib's CSV reader; ToString writes back through ColorLib.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalterix.ColorLibrary;

namespace PelvaNix
{
	/// <summary>
    /// represents reflectance measurements at 16 wavelengths from 400 to 700 nm.
	/// </summary>
	public class Ref16
	{
		private double[] m_ref16; // 16

		public static int NumProperties
		{
			get
			{
				return 16;
			}
		}
		public Ref16()
		{
			m_ref16 = new double[16];
		}
		public Ref16(double[] refs)
		{
			m_ref16 = new double[16];
			refs.CopyTo(m_ref16, 0);
		}
		public Ref16(Ref16 inCopy)
		{
			m_ref16 = new double[16];
			inCopy.Values.CopyTo(m_ref16, 0);
		}
		public Ref16(string inString)
		{
			m_ref16 = ColorLib.ref16FromcsvString(inString);
		}
		public Ref16(string[] inStrs, int index)
		{
			m_ref16 = new double[16];
			for (int i = 0; i < 16; i++, index++)
			{
				m_ref16[i] = double.Parse(inStrs[index], Culture.USCultInfo);
			}
		}
		/// <summary>
		/// The getter returns the live array, so edits through it change this object; the setter
		/// copies in, and more values than the array holds throw.
		/// </summary>
		public double[] Values
		{
			get
			{
				return m_ref16;
			}
			set
			{
				if (m_ref16 == null)
				{
					m_ref16 = new double[16];
				}
				value.CopyTo(m_ref16, 0);
			}
		}
		public void MultiplyBy(double factor)
		{
			for (int i = 0; i < m_ref16.Length; i++)
			{
				m_ref16[i] *= factor;
			}
		}
		public override string ToString()
		{
			return ColorLib.ref16TocsvString(m_ref16);
		}
	}
}
