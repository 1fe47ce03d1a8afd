/*
 * Fixed wavelength grids for spectral data from 400 to 700.
 */
namespace SelmeRia
{
	public static class Common
	{
		/// <summary>
		/// Step of 10: 400 + 30 * 10 = 700.
		/// </summary>
		public static readonly double[] Ref31Wavelengths = new double[31]
		{
			400, 410, 420, 430, 440,
			450, 460, 470, 480, 490,
			500, 510, 520, 530, 540,
			550, 560, 570, 580, 590,
			600, 610, 620, 630, 640,
			650, 660, 670, 680, 690,
			700
		};

		/// <summary>
		/// Step of 20, so 15 steps reach 700.
		/// </summary>
		public static readonly double[] Ref16Wavelengths = new double[16]
		{
			400, 420, 440,
			460, 480, 500,
			520, 540, 560,
			580, 600, 620,
			640, 660, 680,
			700
		};
	}
}
