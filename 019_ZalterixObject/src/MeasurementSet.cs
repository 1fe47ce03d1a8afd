/*
 * Holds a serializable set of measurement settings: a name, measurement condition, illuminant,
 * observer, a process and a spot filter, and a spot-color tone value method. Both constructors run
 * init first, so every property starts from the same defaults (M1, D50, CIE 1931, Status M for
 * process, no spot filter). The copy constructor then calls the inherited copy and overwrites each
 * property with the source's value.
 */
using System.Runtime.Serialization;
using Zalterix.ColorLibrary;

namespace Zalterix.Object
{
	[DataContract]
	public class MeasurementSet : Base
	{
		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public MeasurementConditionType MeasCond { get; set; }

		[DataMember]
		public IlluminantType Illum { get; set; }

		[DataMember]
		public ObserverType Obs { get; set; }

		[DataMember]
		public FilterType DF_Proccess { get; set; }

		[DataMember]
		public FilterType DF_Spot { get; set; }

		[DataMember]
		public SpotColorToneValueType SCTV { get; set; }

		private void init()
		{
			Id = -1;
			Name = string.Empty;
			MeasCond = MeasurementConditionType.M1;
			Illum = IlluminantType.D50;
			Obs = ObserverType.CIE_1931;
			DF_Proccess = FilterType.STATUS_M_FILTER;
			DF_Spot = FilterType.NONE_FILTER;
			SCTV = SpotColorToneValueType.Murray_Davis;
		}

		public MeasurementSet()
		{
			init();
		}

		/// <summary>
		/// A null inCopy ends in an exception, since its properties are read directly after copy.
		/// </summary>
		public MeasurementSet (MeasurementSet inCopy)
		{
			init();
			copy (inCopy);

			Name = inCopy.Name;
			MeasCond = inCopy.MeasCond;
			Illum = inCopy.Illum;
			Obs = inCopy.Obs;
			DF_Proccess = inCopy.DF_Proccess;
			DF_Spot = inCopy.DF_Spot;
			SCTV = inCopy.SCTV;
		}
	}
}
