using System;
using System.Collections.Generic;

namespace Zalterix.Utility.UnitConverters
{
	/// <summary>
	/// Converts values between units through one base unit: each other unit registers how to get
	/// to it from the base unit and back.
	/// </summary>
	public abstract class UnitConverter<TUnits, TValue>
	{
		private readonly Dictionary<TUnits, Func<TValue, TValue>> m_fromBase = new Dictionary<TUnits, Func<TValue, TValue>>();
		private readonly Dictionary<TUnits, Func<TValue, TValue>> m_toBase = new Dictionary<TUnits, Func<TValue, TValue>>();

		protected TUnits BaseUnit { get; set; }

		protected void RegisterConversion(TUnits unit, Func<TValue, TValue> fromBase, Func<TValue, TValue> toBase)
		{
			m_fromBase[unit] = fromBase;
			m_toBase[unit] = toBase;
		}

		public TValue Convert(TValue value, TUnits from, TUnits to)
		{
			TValue inBase = EqualityComparer<TUnits>.Default.Equals(from, BaseUnit) ? value : m_toBase[from](value);
			return EqualityComparer<TUnits>.Default.Equals(to, BaseUnit) ? inBase : m_fromBase[to](inBase);
		}
	}
}
