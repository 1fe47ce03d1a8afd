/*
 * Holds 31 reflectance values with the same copy, parse and CSV conventions as Ref16, plus
 * in-place arithmetic: scaling, adding another curve slot by slot, and dividing, which a zero
 * divisor turns into a no-op.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalterix.ColorLibrary;

namespace PelvaNix
{
	/// <summary>
	/// represents reflectance measurements at 31 wavelengths from 400 to 700 nm.
	/// </summary>
	public class Ref31
	{
		private double[] m_ref31; // 31

		public static int NumProperties
		{
			get
			{
				return 31;
			}
		}
		public Ref31()
		{
			m_ref31 = new double[31];
		}
		/// <summary>
		/// Copies at most 31 values: 20 inputs fill slots 0 to 19 and leave the rest at 0, while
		/// extra inputs are dropped.
		/// </summary>
		public Ref31(double[] refs)
		{
			m_ref31 = new double[31];
			for (int i = 0; i < Math.Min(31, refs.Length); i++)
			{
				m_ref31[i] = refs[i];
			}
		}
		/// <summary>
		/// Starts reading at startIndex and stops after 31 values or at the end of refs, whichever
		/// comes first.
		/// </summary>
		public Ref31(double[] refs, int startIndex)
		{
			m_ref31 = new double[31];
			for (int i = 0, j = startIndex; i < 31 && j < refs.Length; i++, j++)
			{
				m_ref31[i] = refs[j];
			}
		}
		public Ref31(Ref31 inCopy)
		{
			m_ref31 = new double[31];
			inCopy.Values.CopyTo(m_ref31, 0);
		}
		public Ref31(string inString)
		{
			m_ref31 = ColorLib.ref31FromcsvString(inString);
		}
		public Ref31(string[] inStrs, int index)
		{
			m_ref31 = new double[31];
			for (int i = 0; i < 31; i++, index++)
			{
				m_ref31[i] = double.Parse(inStrs[index], Culture.USCultInfo);
			}
		}
		public double[] Values
		{
			get
			{
				return m_ref31;
			}
			set
			{
				if(m_ref31 == null)
				{
					m_ref31 = new double[31];
				}
				value.CopyTo(m_ref31, 0);
			}
		}
		public void MultiplyBy(double factor)
		{
			for (int i = 0; i < m_ref31.Length; i++)
			{
				m_ref31[i] *= factor;
			}
		}
		/// <summary>
		/// The other curve needs at least as many values as this one.
		/// </summary>
		public void Add(Ref31 ref31)
		{
			for (int i = 0; i < m_ref31.Length; i++)
			{
				m_ref31[i] += ref31.Values[i];
			}
		}
		public void DivideBy(double val)
		{
			if(0 == val)
			{
				return;
			}
			for (int i = 0; i < m_ref31.Length; i++)
			{
				m_ref31[i] /= val;
			}
		}
		public override string ToString()
		{
			return ColorLib.ref31TocsvString(m_ref31);
		}
		public string ToString(int decimalPlaces)
		{
			return ColorLib.ref31TocsvString(m_ref31, decimalPlaces);
		}

		/// <summary>
		/// True when no value is above 0, so an all-zero or all-negative curve counts as empty.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				for (int i = 0; i < m_ref31.Length; i++)
				{
					if (m_ref31[i] > 0)
					{
						return false;
					}
				}
				return true;
			}
		}
	}
}
