/*
 * Holds one saved chart's settings for data contract serialization: its owner, name, chart and
 * filter JSON, axis and pie values kept as strings, dashboard placement, title and notes. The
 * constructor fills every string with empty text, so a fresh instance holds no null strings.
 */
using Zalterix.Object;
using System;
using System.Data.SqlClient;
using System.Runtime.Serialization;

namespace Zalterix.Object.Api
{
	[DataContract]
	public class ApiChartConfig : Base
	{
		[DataMember]
		public int UserId { get; set; }

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public string JSON { get; set; }

		[DataMember]
		public string OrigXAxis { get; set; }

		[DataMember]
		public string OrigY1Axis { get; set; }

		[DataMember]
		public string OrigY2Axis { get; set; }

		[DataMember]
		public string PieMaxValue { get; set; }

		[DataMember]
		public string PieIntervalValue { get; set; }

		[DataMember]
		public int DashPosition { get; set; }

		[DataMember]
		public string FilterJSON { get; set; }

		[DataMember]
		public string Title { get; set; }

		[DataMember]
		public string Notes { get; set; }

		[DataMember]
		public string Dashboard { get; set; }

		public ApiChartConfig()
		{
			// UserId starts at -1, not 0, the same default the select-all request uses.
			UserId = -1;
			Name = string.Empty;
			JSON = string.Empty;
			OrigXAxis = string.Empty;
			OrigY1Axis = string.Empty;
			OrigY2Axis = string.Empty;
			PieMaxValue = string.Empty;
			PieIntervalValue = string.Empty;
			DashPosition = 0;
			FilterJSON = string.Empty;
			Title = string.Empty;
			Notes = string.Empty;
			Dashboard = string.Empty;
		}
	}
}
