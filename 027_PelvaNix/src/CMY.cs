/*
 * Holds three unchecked integers C, M and Y. It is built empty (all zero), from values, by
 * copying, or by parsing the "C,M,Y" text that ToString writes. Equals and GetHashCode both use
 * all three fields, so a value printed and parsed back compares equal.
 */
using System;

namespace PelvaNix
{
    public class CMY
    {
		int m_C;
		int m_M;
		int m_Y;

		public static int NumProperties
		{
			get
			{
				return 3;
			}
		}

		public int C
		{
			set
			{
				m_C = value;
			}
			get
			{
				return m_C;
			}
		}

		public int M
		{
			set
			{
				m_M = value;
			}
			get
			{
				return m_M;
			}
		}

		public int Y
		{
			set
			{
				m_Y = value;
			}
			get
			{
				return m_Y;
			}
		}

		public CMY()
		{
			m_C = 0;
			m_M = 0;
			m_Y = 0;
		}

		public CMY(int C, int M, int Y)
		{
			m_C = C;
			m_M = M;
			m_Y = Y;
		}

		public CMY(CMY inCopy)
		{
			m_C = inCopy.C;
			m_M = inCopy.M;
			m_Y = inCopy.Y;
		}

		/// <summary>
		/// Fields fill in C, M, Y order. Extra parts are ignored, and a missing part leaves its
		/// field at 0. A part that TryParse rejects also sets its field to 0, so "10,x" gives
		/// 10,0,0.
		/// </summary>
		public CMY(string inString)
		{
            string[] cmy = inString.Split(',');
            if (cmy.Length > 0)
            {
                Int32.TryParse(cmy[0], out m_C);
            }
            if (cmy.Length > 1)
            {
                Int32.TryParse(cmy[1], out m_M);
            }
            if (cmy.Length > 2)
            {
                Int32.TryParse(cmy[2], out m_Y);
            }
        }

        override public string ToString()
		{
			return string.Format("{0:D},{1:D},{2:D}", m_C, m_M, m_Y);
		}

        public override bool Equals(object obj)
        {
			CMY target = obj as CMY;
			if (target == null)
				return false;
			if (this.C != target.C)
				return false;
			if (this.M != target.M)
				return false;
			if (this.Y != target.Y)
				return false;
            return true;
        }

        /// <summary>
        /// Computes ((17*31+C)*31+M)*31+Y. The unchecked block lets large values wrap instead of
        /// throwing, even in a checked build.
        /// </summary>
        public override int GetHashCode()
        {
			unchecked
			{
				int hash = 17;
				hash = hash * 31 + m_C;
				hash = hash * 31 + m_M;
				hash = hash * 31 + m_Y;
				return hash;
			}
        }
    }
}
