/***********************************************************************/
/*  Device specific class to handle the SpectroDens(-Advanced) HW/FW    */
/*  Required DLLs:  dznet.dll                                           */
/*                  Zalterix.ColorLibrary.dll                            */
/*                  ZalterixSpectroDrive.dll                             */
/*                  Interop.USBIOCOMLib.dll                             */
/*                  ZalterixDeviceInterface.dll                          */
/***********************************************************************/

using System;
using System.Windows.Forms;
using System.Threading;

using USBIOCOMLib;
using Zalterix.ColorLibrary;

namespace Zalterix.ZalterixDevices
{
	/// <summary>
	/// Summary desripton of VeldeVan
	/// </summary>
	public partial class VeldeVan : IMeasurementDevice, IDisposable
	{
		#region IMeasurementDevice Members

		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesReferenceRemission_M012()	
		{
			// Firmware below 15 returns null before any request reaches the device, so no USB
			// traffic happens. For example, a FirmwareVersion of 14.9 gives null, while 15.0 goes
			// on to fetch the reference set. Every M012 reader in this class starts with this same
			// gate.
			if( FirmwareVersion < 15d )
				return null;

			//refresh LastM02Reference-array 
			getM02ReferenceData();

			// A reference set with fewer than three entries gives null. Only entry 0 has its
			// device type tested, and entries 1 and 2 are read after it without a check of their
			// own. Because of the count test, the loop below can index 0 to 2 directly.
			if ( m_lastM02Reference.Count < 3 || !LastMeasurementDeviceType( m_lastM02Reference[0], SpectroDens_Device_Types.SPECTRODENS_ADVANCED ) )
				return null;

			// Each row is one entry of the reference set, in list order 0, 1, 2. Each column is
			// one of NUMBER_SPECTRALVALUE spectral points, so every entry's Remission must hold at
			// least that many values for the loop to fill a row.
			double[,] returnValues = new double[3, NUMBER_SPECTRALVALUE];
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < NUMBER_SPECTRALVALUE; j++)
				{
					// Remission is rounded to three decimals, so 0.45678 becomes 0.457. Math.Round
					// without a MidpointRounding argument rounds exact midpoints to the even
					// neighbour.
					returnValues[i, j] = Math.Round(((Remission)m_lastM02Reference[i].Values["REMISSION"]).Values[j],3);
				}
			}

			return returnValues;
		}

		
		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesSampleLab()
		{
			// The fetch runs with the same key that is read below. LastMeasurementDeviceType
			// returns false for a null sample, so the type check that follows also covers the case
			// where no sample is present at all.
			getSampleFromDeviceIfNotPresent("LAB");

			if ( !LastMeasurementDeviceType( m_lastSample, SpectroDens_Device_Types.SPECTRODENS_ADVANCED ) )
				return null;

			// A sample from a device of high enough type can still lack the LAB key. Testing it
			// first returns null instead of letting the cast below fail.
			if( m_lastSample == null || m_lastSample.Values == null || ! m_lastSample.Values.Contains("LAB") )
				return null;

			Lab lab = (Lab)m_lastSample.Values["LAB"];

			// The result is one row of three columns, L, a and b, each rounded to two decimals.
			// For example, an L of 52.3467 becomes 52.35.
			double[,] returnValues = new double[1,3];
			returnValues[0,0] = Math.Round( lab.L, 2 );
			returnValues[0,1] = Math.Round( lab.a, 2 );
			returnValues[0,2] = Math.Round( lab.b, 2 );

			return returnValues;
		}



		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesSampleLab_M012()
		{
			// The same firmware gate applies here: below 15, null is returned and no sample set is
			// requested.
			if( FirmwareVersion < 15d )
				return null;

			//refresh LastM02-array 
			getM02SampleData();

			// A set of fewer than three, as when the device did not answer, gives null. After the
			// device-type check, the code indexes entries 0 to 2 directly.
			if ( m_lastM02Sample.Count < 3 || !LastMeasurementDeviceType( m_lastM02Sample[0], SpectroDens_Device_Types.SPECTRODENS_ADVANCED ) )
				return null;

			// Each row is one entry of the sample set, taken in list order, and the columns are L,
			// a and b. The LAB key of each entry is not tested before the cast, so every entry is
			// expected to carry it.
			double[,] returnValues = new double[3, 3];
			for (int i = 0; i < 3; i++)
			{
				returnValues[i, 0] = Math.Round(((Lab)m_lastM02Sample[i].Values["LAB"]).L, 2);
				returnValues[i, 1] = Math.Round(((Lab)m_lastM02Sample[i].Values["LAB"]).a, 2);
				returnValues[i, 2] = Math.Round(((Lab)m_lastM02Sample[i].Values["LAB"]).b, 2);
			}
			return returnValues;
		}

		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesReferenceLab_M012()
		{
			// Firmware below 15 returns null before getM02ReferenceData can send its request.
			if( FirmwareVersion < 15d )
				return null;

			//refresh LastM02Reference-array 
			getM02ReferenceData();

			// This gate matches the sample readers but is applied to m_lastM02Reference, which
			// getM02ReferenceData fills through its own request.
			if ( m_lastM02Reference.Count < 3 || !LastMeasurementDeviceType( m_lastM02Reference[0], SpectroDens_Device_Types.SPECTRODENS_ADVANCED ) )
				return null;

			// Each row is one reference entry and the columns are L, a and b, rounded to two
			// decimals as in the sample version.
			double[,] returnValues = new double[3, 3];
			for (int i = 0; i < 3; i++)
			{
				returnValues[i, 0] = Math.Round(((Lab)m_lastM02Reference[i].Values["LAB"]).L, 2);
				returnValues[i, 1] = Math.Round(((Lab)m_lastM02Reference[i].Values["LAB"]).a, 2);
				returnValues[i, 2] = Math.Round(((Lab)m_lastM02Reference[i].Values["LAB"]).b, 2);
			}
			return returnValues;
		}

		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesSampleLChab_M012()
		{
			// Firmware below 15 gives null with no device request.
			if( FirmwareVersion < 15d )
				return null;

			//refresh LastM02-array 
			getM02SampleData();

			// Fewer than three sample entries, or an entry 0 whose type ranks below
			// SPECTRODENS_ADVANCED, gives null.
			if ( m_lastM02Sample.Count < 3 || !LastMeasurementDeviceType( m_lastM02Sample[0], SpectroDens_Device_Types.SPECTRODENS_ADVANCED ) )
				return null;

			// The columns are L, C and h in that order. The hue h is rounded to two decimals like
			// the other two values, so 123.456 becomes 123.46.
			double[,] returnValues = new double[3, 3];
			for (int i = 0; i < 3; i++)
			{
				returnValues[i, 0] = Math.Round(((LChab)m_lastM02Sample[i].Values["LCHAB"]).L, 2);
				returnValues[i, 1] = Math.Round(((LChab)m_lastM02Sample[i].Values["LCHAB"]).C, 2);
				returnValues[i, 2] = Math.Round(((LChab)m_lastM02Sample[i].Values["LCHAB"]).h, 2);
			}
			return returnValues;
		}

		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesReferenceLChab_M012()
		{
			// The reference LChab reader uses the same firmware gate and cached reference set as
			// the other reference readers.
			if( FirmwareVersion < 15d )
				return null;

			//refresh LastM02Reference-array 
			getM02ReferenceData();

			// If the reference set is short or entry 0 has too low a device type, the result is
			// null.
			if ( m_lastM02Reference.Count < 3 || !LastMeasurementDeviceType( m_lastM02Reference[0], SpectroDens_Device_Types.SPECTRODENS_ADVANCED ) )
				return null;

			double[,] returnValues = new double[3, 3];
			for (int i = 0; i < 3; i++)
			{
				returnValues[i, 0] = Math.Round(((LChab)m_lastM02Reference[i].Values["LCHAB"]).L, 2);
				returnValues[i, 1] = Math.Round(((LChab)m_lastM02Reference[i].Values["LCHAB"]).C, 2);
				returnValues[i, 2] = Math.Round(((LChab)m_lastM02Reference[i].Values["LCHAB"]).h, 2);
			}
			return returnValues;
		}

		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesSampleLuv_M012()
		{
			// The Luv sample reader refetches the sample set only when it does not hold exactly
			// three entries.
			if( FirmwareVersion < 15d )
				return null;

			//refresh LastM02-array 
			getM02SampleData();

			if ( m_lastM02Sample.Count < 3 || !LastMeasurementDeviceType( m_lastM02Sample[0], SpectroDens_Device_Types.SPECTRODENS_ADVANCED ) )
				return null;

			// The columns are L, u and v, with one row per sample entry.
			double[,] returnValues = new double[3, 3];
			for (int i = 0; i < 3; i++)
			{
				returnValues[i, 0] = Math.Round(((Luv)m_lastM02Sample[i].Values["LUV"]).L, 2);
				returnValues[i, 1] = Math.Round(((Luv)m_lastM02Sample[i].Values["LUV"]).u, 2);
				returnValues[i, 2] = Math.Round(((Luv)m_lastM02Sample[i].Values["LUV"]).v, 2);
			}
			return returnValues;
		}

		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesReferenceLuv_M012()
		{
			// Firmware below 15 returns null before any reference request.
			if( FirmwareVersion < 15d )
				return null;

			//refresh LastM02Reference-array 
			getM02ReferenceData();

			if ( m_lastM02Reference.Count < 3 || !LastMeasurementDeviceType( m_lastM02Reference[0], SpectroDens_Device_Types.SPECTRODENS_ADVANCED ) )
				return null;

			// The columns are L, u and v, taken from the LUV value of each reference entry.
			double[,] returnValues = new double[3, 3];
			for (int i = 0; i < 3; i++)
			{
				returnValues[i, 0] = Math.Round(((Luv)m_lastM02Reference[i].Values["LUV"]).L, 2);
				returnValues[i, 1] = Math.Round(((Luv)m_lastM02Reference[i].Values["LUV"]).u, 2);
				returnValues[i, 2] = Math.Round(((Luv)m_lastM02Reference[i].Values["LUV"]).v, 2);
			}
			return returnValues;
		}

		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesSampleLab99_M012()
		{
			// The M012 Lab99 reader gates on SPECTRODENS_ADVANCED, while the single-sample
			// GetValuesSampleLab99 requires SPECTRODENS_PREMIUM.
			if( FirmwareVersion < 15d )
				return null;

			//refresh LastM02-array 
			getM02SampleData();

			if ( m_lastM02Sample.Count < 3 || !LastMeasurementDeviceType( m_lastM02Sample[0], SpectroDens_Device_Types.SPECTRODENS_ADVANCED ) )
				return null;

			// The columns are L99, a99 and b99, rounded to two decimals.
			double[,] returnValues = new double[3, 3];
			for (int i = 0; i < 3; i++)
			{
				returnValues[i, 0] = Math.Round(((Lab99)m_lastM02Sample[i].Values["LAB99"]).L99, 2);
				returnValues[i, 1] = Math.Round(((Lab99)m_lastM02Sample[i].Values["LAB99"]).a99, 2);
				returnValues[i, 2] = Math.Round(((Lab99)m_lastM02Sample[i].Values["LAB99"]).b99, 2);
			}
			return returnValues;
		}

		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesReferenceLab99_M012()
		{
			// The reference Lab99 reader follows the same firmware, count and device-type steps as
			// the sample version.
			if( FirmwareVersion < 15d )
				return null;

			//refresh LastM02Reference-array 
			getM02ReferenceData();

			if ( m_lastM02Reference.Count < 3 || !LastMeasurementDeviceType( m_lastM02Reference[0], SpectroDens_Device_Types.SPECTRODENS_ADVANCED ) )
				return null;

			double[,] returnValues = new double[3, 3];
			for (int i = 0; i < 3; i++)
			{
				returnValues[i, 0] = Math.Round(((Lab99)m_lastM02Reference[i].Values["LAB99"]).L99, 2);
				returnValues[i, 1] = Math.Round(((Lab99)m_lastM02Reference[i].Values["LAB99"]).a99, 2);
				returnValues[i, 2] = Math.Round(((Lab99)m_lastM02Reference[i].Values["LAB99"]).b99, 2);
			}
			return returnValues;
		}

		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesSampleXYZ_M012()
		{
			// Firmware below 15 returns null and does not request the sample set.
			if( FirmwareVersion < 15d )
				return null;

			//refresh LastM02-array 
			getM02SampleData();

			if ( m_lastM02Sample.Count < 3 || !LastMeasurementDeviceType( m_lastM02Sample[0], SpectroDens_Device_Types.SPECTRODENS_ADVANCED ) )
				return null;

			// The columns are X, Y and Z, one row per sample entry, and each value is rounded to
			// two decimals.
			double[,] returnValues = new double[3, 3];
			for (int i = 0; i < 3; i++)
			{
				returnValues[i, 0] = Math.Round(((XYZ)m_lastM02Sample[i].Values["XYZ"]).X, 2);
				returnValues[i, 1] = Math.Round(((XYZ)m_lastM02Sample[i].Values["XYZ"]).Y, 2);
				returnValues[i, 2] = Math.Round(((XYZ)m_lastM02Sample[i].Values["XYZ"]).Z, 2);
			}
			return returnValues;
		}

		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesReferenceXYZ_M012()
		{
			// The reference XYZ reader reuses a cached three-entry reference set without a new
			// request.
			if( FirmwareVersion < 15d )
				return null;

			//refresh LastM02Reference-array 
			getM02ReferenceData();

			if ( m_lastM02Reference.Count < 3 || !LastMeasurementDeviceType( m_lastM02Reference[0], SpectroDens_Device_Types.SPECTRODENS_ADVANCED ) )
				return null;

			// The columns are X, Y and Z, taken from each reference entry's XYZ value.
			double[,] returnValues = new double[3, 3];
			for (int i = 0; i < 3; i++)
			{
				returnValues[i, 0] = Math.Round(((XYZ)m_lastM02Reference[i].Values["XYZ"]).X, 2);
				returnValues[i, 1] = Math.Round(((XYZ)m_lastM02Reference[i].Values["XYZ"]).Y, 2);
				returnValues[i, 2] = Math.Round(((XYZ)m_lastM02Reference[i].Values["XYZ"]).Z, 2);
			}
			return returnValues;
		}
		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesSampleCMYK_M012()
		{
			// The CMYK sample reader uses the same firmware gate as the colour readers above.
			if( FirmwareVersion < 15d )
				return null;

			//refresh LastM02-array 
			getM02SampleData();

			// Only the count is tested here. Unlike the colour readers, the device type of the
			// entries is not consulted, so a three-entry set passes whatever DEVICETYPE it
			// carries.
			if ( m_lastM02Sample.Count < 3 )
				return null;

			// Each row is one sample entry and the four columns are C, M, Y and K, rounded to two
			// decimals.
			double[,] returnValues = new double[3, 4];
			for (int i = 0; i < 3; i++)
			{
				returnValues[i, 0] = Math.Round(((CMYK)m_lastM02Sample[i].Values["CMYK"]).C, 2);
				returnValues[i, 1] = Math.Round(((CMYK)m_lastM02Sample[i].Values["CMYK"]).M, 2);
				returnValues[i, 2] = Math.Round(((CMYK)m_lastM02Sample[i].Values["CMYK"]).Y, 2);
				returnValues[i, 3] = Math.Round(((CMYK)m_lastM02Sample[i].Values["CMYK"]).K, 2);
			}
			return returnValues;
		}

		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesReferenceCMYK_M012()
		{
			// Firmware below 15 returns null before any reference request is made.
			if( FirmwareVersion < 15d )
				return null;

			//refresh LastM02Reference-array 
			getM02ReferenceData();

			// As with the sample CMYK reader, only the count of the reference set decides whether
			// values are returned.
			if ( m_lastM02Reference.Count < 3 )
				return null;

			// Each row is one reference entry, with columns C, M, Y and K.
			double[,] returnValues = new double[3, 4];
			for (int i = 0; i < 3; i++)
			{
				returnValues[i, 0] = Math.Round(((CMYK)m_lastM02Reference[i].Values["CMYK"]).C, 2);
				returnValues[i, 1] = Math.Round(((CMYK)m_lastM02Reference[i].Values["CMYK"]).M, 2);
				returnValues[i, 2] = Math.Round(((CMYK)m_lastM02Reference[i].Values["CMYK"]).Y, 2);
				returnValues[i, 3] = Math.Round(((CMYK)m_lastM02Reference[i].Values["CMYK"]).K, 2);
			}
			return returnValues;
		}

		/// <summary>
		/// Requests the M0/M1/M2 sample data from the device unless all three are present and waits until they were read
		/// </summary>
		private void getM02SampleData()
		{
			// A set already holding exactly three entries is reused without talking to the device.
			// Any other count, including 0 or a partial set, leads to a new request.
			if (m_lastM02Sample.Count == 3)
			{
				return;
			}
			int errorCode;
			// The one-byte parameter buffer is wrapped as System.Array because USBVendorRequestSet
			// takes it by ref in that type.
			byte[] byteParameter = new byte[1];
			Array byteParameterArray = byteParameter;
			m_readValuesExplicit = true;
			// Sends the request for the M0/M1/M2 sample set, then blocks until
			// m_readValuesExplicit goes false. Setting the flag before the send keeps a reply that
			// arrives at once from being missed. A failed request is not waited for, and the bulk
			// timeout armed here ends the wait when no reply comes; the set then stays empty.
			InitWaitForBulk(0x600B);
			USBVendorRequestSet(ref byteParameterArray, 64, 0x600B, 0, out errorCode);

			// The loop polls every 10 ms. DoEvents keeps the calling thread's window message queue
			// running during the wait, so other queued UI events can run before this method
			// returns.
			while (errorCode == 0 && m_readValuesExplicit && !WaitForBulkTimeOut)
			{
				Thread.Sleep(10);
				System.Windows.Forms.Application.DoEvents();
			}
			// A reply that never came must not hide the event of the next measurement.
			m_readValuesExplicit = false;
		}

		/// <summary>
		/// Requests the M0/M1/M2 reference data from the device unless all three are present and waits until they were read
		/// </summary>
		private void getM02ReferenceData()
		{
			// The reference set is cached under the same rule: a full set of three is reused, and
			// anything else is requested again.
			if (m_lastM02Reference.Count == 3)
			{
				return;
			}

			int errorCode;
			byte[] byteParameter = new byte[1];
			Array byteParameterArray = byteParameter;
			m_readValuesExplicit = true;
			// The same request code is armed for the bulk wait and sent with the vendor request,
			// so the wait belongs to this request. The sample set uses a different code.
			InitWaitForBulk(0x700B);
			USBVendorRequestSet(ref byteParameterArray, 64, 0x700B, 0, out errorCode);

			// This loop ends on the first of three events: a non-zero errorCode from the send, the
			// flag being cleared, or the bulk timeout.
			while (errorCode == 0 && m_readValuesExplicit && !WaitForBulkTimeOut)
			{
				Thread.Sleep(10);
				System.Windows.Forms.Application.DoEvents();
			}
			// The flag is cleared even after a timeout or a failed send, as in the sample fetch.
			m_readValuesExplicit = false;
		}

		/// <summary>
		/// Requests the M0/M1/M2 scan data from the device and waits until it was read
		/// </summary>
		private void getM02ScanSampleData()
		{
			// There is no cache check here: every call requests scan data again, so each M012 scan
			// reader costs a full device round trip.
			int errorCode;
			byte[] byteParameter = new byte[1];
			Array byteParameterArray = byteParameter;
			m_readValuesExplicit = true;
			// The scan request has its own code, used both for the bulk wait and for the vendor
			// request below.
			InitWaitForBulk(0x600C);
			USBVendorRequestSet(ref byteParameterArray, 64, 0x600C, 0, out errorCode);

			// The scan fetch waits with the same exit conditions as the sample and reference
			// fetches.
			while (errorCode == 0 && m_readValuesExplicit && !WaitForBulkTimeOut)
			{
				Thread.Sleep(10);
				System.Windows.Forms.Application.DoEvents();
			}
			m_readValuesExplicit = false;
		}

		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesSampleXYZ()
		{
			// The fetch runs with the key "XYZ" before the checks, so a sample missing that value
			// can be obtained first.
			getSampleFromDeviceIfNotPresent("XYZ");

			// The XYZ reader needs a device type at or above SPECTRODENS_ADVANCED. A missing
			// sample or missing DEVICETYPE also returns null here.
			if ( !LastMeasurementDeviceType( m_lastSample, SpectroDens_Device_Types.SPECTRODENS_ADVANCED ) )
					return null;

			if (m_lastSample == null || m_lastSample.Values == null || !m_lastSample.Values.Contains("XYZ"))
				return null;

			// The result is one row with X, Y and Z, each rounded to two decimals.
			XYZ xyz = (XYZ)m_lastSample.Values["XYZ"];

			double[,] returnValues = new double[1,3];
			returnValues[0,0] = Math.Round(xyz.X, 2);
			returnValues[0,1] = Math.Round(xyz.Y, 2);
			returnValues[0,2] = Math.Round(xyz.Z, 2);

			return returnValues;
		}

		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesSampleDeltaE()
		{
			// The delta E reader fetches with the "DELTAE" key, which is the key read below.
			getSampleFromDeviceIfNotPresent("DELTAE");

			if ( !LastMeasurementDeviceType( m_lastSample, SpectroDens_Device_Types.SPECTRODENS_ADVANCED ) )
					return null;

			if (m_lastSample == null || m_lastSample.Values == null || !m_lastSample.Values.Contains("DELTAE"))
				return null;

			// This unboxing cast works only if the stored object is a boxed double. A value stored
			// as any other numeric type would throw InvalidCastException.
			double deltaE = (double)m_lastSample.Values["DELTAE"];

			// The result is a 1-by-1 array, so callers get the same two-dimensional shape as the
			// other readers.
			double[,] returnValues = new double[1,1];
			returnValues[0,0] = Math.Round(deltaE, 2);

			return returnValues;
		}

		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesSampleLab99()
		{
			// Lab99 is fetched under its own key before the premium check.
			getSampleFromDeviceIfNotPresent("LAB99");

			// This reader requires SPECTRODENS_PREMIUM, not ADVANCED. Because
			// LastMeasurementDeviceType compares with >=, any type whose value is below PREMIUM's
			// gives null.
			if ( !LastMeasurementDeviceType( m_lastSample, SpectroDens_Device_Types.SPECTRODENS_PREMIUM ) )
				return null;

			if (m_lastSample == null || m_lastSample.Values == null || !m_lastSample.Values.Contains("LAB99"))
				return null;

			// The result holds L99, a99 and b99 in one row, each rounded to two decimals.
			Lab99 lab99 = (Lab99)m_lastSample.Values["LAB99"];

			double[,] returnValues = new double[1,3];
			returnValues[0,0] = Math.Round(lab99.L99, 2);
			returnValues[0,1] = Math.Round(lab99.a99, 2);
			returnValues[0,2] = Math.Round(lab99.b99, 2);

			return returnValues;
		}

		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesSampleLChab()
		{
			// The LChab single-sample reader uses the same premium gate as Lab99.
			getSampleFromDeviceIfNotPresent("LCHAB");

			if ( !LastMeasurementDeviceType( m_lastSample, SpectroDens_Device_Types.SPECTRODENS_PREMIUM ) )
				return null;

			if (m_lastSample == null || m_lastSample.Values == null || !m_lastSample.Values.Contains("LCHAB"))
				return null;

			LChab lchab = (LChab)m_lastSample.Values["LCHAB"];

			// The columns are L, C and h, rounded to two decimals.
			double[,] returnValues = new double[1,3];
			returnValues[0,0] = Math.Round(lchab.L, 2);
			returnValues[0,1] = Math.Round(lchab.C, 2);
			returnValues[0,2] = Math.Round(lchab.h, 2);

			return returnValues;
		}

		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesSampleLuv()
		{
			getSampleFromDeviceIfNotPresent("LUV");

			// Luv also requires a type at or above SPECTRODENS_PREMIUM.
			if ( !LastMeasurementDeviceType( m_lastSample, SpectroDens_Device_Types.SPECTRODENS_PREMIUM ) )
				return null;

			if (m_lastSample == null || m_lastSample.Values == null || !m_lastSample.Values.Contains("LUV"))
				return null;

			Luv luv = (Luv)m_lastSample.Values["LUV"];

			// The columns are L, u and v in one row.
			double[,] returnValues = new double[1,3];
			returnValues[0,0] = Math.Round(luv.L, 2);
			returnValues[0,1] = Math.Round(luv.u, 2);
			returnValues[0,2] = Math.Round(luv.v, 2);

			return returnValues;
		}

		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesSampleRGB()
		{
			// The RGB reader uses the ADVANCED threshold, unlike the LChab, Luv and Lab99
			// single-sample readers.
			getSampleFromDeviceIfNotPresent("RGB");

			if ( !LastMeasurementDeviceType( m_lastSample, SpectroDens_Device_Types.SPECTRODENS_ADVANCED ) )
				return null;

			if (m_lastSample == null || m_lastSample.Values == null || !m_lastSample.Values.Contains("RGB"))
				return null;

			RGB rgb = (RGB)m_lastSample.Values["RGB"];

			double[,] returnValues = new double[1,3];
			// R, G and B are copied as stored, without the rounding applied to the other colour
			// values.
			returnValues[0,0] = rgb.R;
			returnValues[0,1] = rgb.G;
			returnValues[0,2] = rgb.B;

			return returnValues;
		}


		/// <summary>
		/// Check whether a device fulfils a specific capability
		/// </summary>
		/// <param name="m"></param>
		/// <param name="sdt"></param>
		/// <returns></returns>
		private	bool LastMeasurementDeviceType( SDMeasurement m, SpectroDens_Device_Types sdt )
		{
			// A measurement without a DEVICETYPE entry fails every capability check, so the
			// readers return null for it.
			if ( m == null || m.Values == null || !m.Values.Contains("DEVICETYPE") )
				return false;

			// Enum values are compared by their underlying numbers, so declaration order ranks
			// capability. A measurement passes when its stored type is at or above the requested
			// one. A check for ADVANCED therefore also accepts PREMIUM whenever PREMIUM has the
			// larger value.
			return ( ( (SpectroDens_Device_Types)m.Values["DEVICETYPE"] ) >= sdt );		
		}



		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesScanSampleCMYK()
		{
			// The non-M012 scan readers make no device request; they read m_lastScanSample as it
			// is. A null or empty list gives null.
			if( m_lastScanSample == null || m_lastScanSample.Count <= 0 )
				return null;

			// There is one row per scanned entry, so the height follows the scan length.
			double[,] returnValues = new double[m_lastScanSample.Count, 4];
			for (int i = 0; i < m_lastScanSample.Count; i++)
			{
				// One entry without CMYK discards the whole result, including rows already filled.
				// This reader also makes no device-type check.
				if (!m_lastScanSample[i].Values.Contains("CMYK"))
					return null;

				CMYK tmp = (CMYK)m_lastScanSample[i].Values["CMYK"];
				// These scan CMYK values are rounded to three decimals, while the M012 CMYK
				// readers use two.
				returnValues[i, 0] = Math.Round(tmp.C,3);
				returnValues[i, 1] = Math.Round(tmp.M,3);
				returnValues[i, 2] = Math.Round(tmp.Y,3);
				returnValues[i, 3] = Math.Round(tmp.K,3);
            }
			return returnValues;
		}

		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesScanSampleCMYK_M012()
		{

			// The M012 scan CMYK reader applies the firmware gate before requesting fresh scan
			// data.
			if( FirmwareVersion < 15d )
				return null;
			
			//refresh LastM02Scan-array 
			getM02ScanSampleData();

			// The size comes from the freshly fetched list. An empty list yields a 0-by-4 array
			// rather than null, because no count test precedes this line.
			double[,] returnValues = new double[m_lastM02ScanSample.Count,4];
			for (int i = 0; i < m_lastM02ScanSample.Count; i++)
			{
				returnValues[i,0] = Math.Round(((CMYK)m_lastM02ScanSample[i].Values["CMYK"]).C, 2);
				returnValues[i,1] = Math.Round(((CMYK)m_lastM02ScanSample[i].Values["CMYK"]).M, 2);
				returnValues[i,2] = Math.Round(((CMYK)m_lastM02ScanSample[i].Values["CMYK"]).Y, 2);
				returnValues[i,3] = Math.Round(((CMYK)m_lastM02ScanSample[i].Values["CMYK"]).K, 2);
            }
			return returnValues;
		}

		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesScanSampleGraphD()
		{
			// The scan GraphD reader returns null when no scan list is present or it is empty.
			if( m_lastScanSample == null || m_lastScanSample.Count <= 0 )
				return null;

			// The columns are sized to NUMBER_SPECTRALVALUE, but the inner loop follows each
			// GraphD's own length. A shorter GraphD leaves its trailing columns at 0.
			double[,] returnValues = new double[m_lastScanSample.Count, NUMBER_SPECTRALVALUE];
			for (int i = 0; i < m_lastScanSample.Count; i++)
			{
				// The device type is checked for every scanned entry, and a single entry below
				// ADVANCED makes the whole result null.
				if ( !LastMeasurementDeviceType( m_lastScanSample[i], SpectroDens_Device_Types.SPECTRODENS_ADVANCED ) )
					return null;

				if (!m_lastScanSample[i].Values.Contains("GRAPHD"))
					return null;

				GraphD tmpValues = (GraphD)m_lastScanSample[i].Values["GRAPHD"];
				for (int j = 0; j < tmpValues.Values.Length; j++)
				{
					returnValues[i, j] = Math.Round(tmpValues.Values[j],3);
				}
			}
			return returnValues;
		}
		
		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesScanSampleGraphD_M012()
		{
			// Firmware below 15 gives null before the scan request.
			if( FirmwareVersion < 15d )
				return null;
			
			//refresh LastM02Scan-array 
			getM02ScanSampleData();

			// This test runs after the fetch, so a timed-out or failed request that leaves the
			// list empty gives null.
			if( m_lastM02ScanSample == null || m_lastM02ScanSample.Count <= 0 )
				return null;

			// Each row is one scanned entry and each column a spectral point, rounded to three
			// decimals below.
			double[,] returnValues = new double[m_lastM02ScanSample.Count, NUMBER_SPECTRALVALUE];
			for (int i = 0; i < m_lastM02ScanSample.Count; i++)
			{
				if ( !LastMeasurementDeviceType( m_lastM02ScanSample[i], SpectroDens_Device_Types.SPECTRODENS_ADVANCED ) )
					return null;

				if (!m_lastM02ScanSample[i].Values.Contains("GRAPHD"))
					return null;

				GraphD tmpValues = (GraphD)m_lastM02ScanSample[i].Values["GRAPHD"];
				for (int j = 0; j < tmpValues.Values.Length; j++)
				{
					returnValues[i, j] = Math.Round(tmpValues.Values[j],3);
				}
			}
			return returnValues;
		}

		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesScanSampleRemission()
		{
			// The scan remission reader uses the same entry checks as GraphD: device type first,
			// then the key.
			if( m_lastScanSample == null || m_lastScanSample.Count <= 0 )
				return null;

			double[,] returnValues = new double[m_lastScanSample.Count, NUMBER_SPECTRALVALUE];
			for (int i = 0; i < m_lastScanSample.Count; i++)
			{
				if ( !LastMeasurementDeviceType( m_lastScanSample[i], SpectroDens_Device_Types.SPECTRODENS_ADVANCED ) )
					return null;

				if (!m_lastScanSample[i].Values.Contains("REMISSION"))
					return null;

				Remission tmpValues = (Remission)m_lastScanSample[i].Values["REMISSION"];
				for (int j = 0; j < tmpValues.Values.Length; j++)
				{
					// Remission keeps five decimals here, so 0.1234567 becomes 0.12346. The single
					// reference remission reader uses three.
					returnValues[i, j] = Math.Round(tmpValues.Values[j],5);
				}
			}
			return returnValues;
		}
		
		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesScanSampleRemission_M012()
		{
			// Firmware below 15 returns null and the device is not asked for scan data.
			if( FirmwareVersion < 15d )
				return null;

			//refresh LastM02Scan-array 
			getM02ScanSampleData();

			if( m_lastM02ScanSample == null || m_lastM02ScanSample.Count <= 0 )
				return null;

			// Rows with a shorter Remission keep zeros in their remaining columns.
			double[,] returnValues = new double[m_lastM02ScanSample.Count, NUMBER_SPECTRALVALUE];
			for (int i = 0; i < m_lastM02ScanSample.Count; i++)
			{
				if ( !LastMeasurementDeviceType( m_lastM02ScanSample[i], SpectroDens_Device_Types.SPECTRODENS_ADVANCED ) )
					return null;

				if (!m_lastM02ScanSample[i].Values.Contains("REMISSION"))
					return null;

				Remission tmpValues = (Remission)m_lastM02ScanSample[i].Values["REMISSION"];
				for (int j = 0; j < tmpValues.Values.Length; j++)
				{
					returnValues[i, j] = Math.Round(tmpValues.Values[j],5);
				}
			}
			return returnValues;
		}

		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesScanSampleLab()
		{
			// The scan Lab reader reads the stored scan list as is and needs at least one entry.
			if( m_lastScanSample == null || m_lastScanSample.Count <= 0 )
				return null;

			double[,] returnValues = new double[m_lastScanSample.Count, 3];
			for (int i = 0; i < m_lastScanSample.Count; i++)
			{
				// A device type below ADVANCED on any entry gives null for the whole scan.
				if ( !LastMeasurementDeviceType( m_lastScanSample[i], SpectroDens_Device_Types.SPECTRODENS_ADVANCED ) )
					return null;

				if (!m_lastScanSample[i].Values.Contains("LAB"))
					return null;

				Lab tmpValues = (Lab)m_lastScanSample[i].Values["LAB"];
				returnValues[i, 0] = Math.Round(tmpValues.L,2);
				returnValues[i, 1] = Math.Round(tmpValues.a,2);
				returnValues[i, 2] = Math.Round(tmpValues.b,2);
			}
			return returnValues;
		}

		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesScanSampleLab_M012()
		{
			// The M012 scan Lab reader requests fresh scan data on every call after the firmware
			// gate.
			if( FirmwareVersion < 15d )
				return null;

			//refresh LastM02-array 
			getM02ScanSampleData();

			if( m_lastM02ScanSample == null || m_lastM02ScanSample.Count <= 0 )
				return null;

			// Each row holds L, a and b for one scanned entry.
			double[,] returnValues = new double[m_lastM02ScanSample.Count, 3];
			for (int i = 0; i < m_lastM02ScanSample.Count; i++)
			{
				if ( !LastMeasurementDeviceType( m_lastM02ScanSample[i], SpectroDens_Device_Types.SPECTRODENS_ADVANCED ) )
					return null;

				if (!m_lastM02ScanSample[i].Values.Contains("LAB"))
					return null;

				Lab tmpValues = (Lab)m_lastM02ScanSample[i].Values["LAB"];
				returnValues[i, 0] = Math.Round(tmpValues.L,2);
				returnValues[i, 1] = Math.Round(tmpValues.a,2);
				returnValues[i, 2] = Math.Round(tmpValues.b,2);
			}
			return returnValues;
		}

		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesScanSampleXYZ()
		{
			// The scan XYZ reader returns null when the stored scan list is missing or empty.
			if( m_lastScanSample == null || m_lastScanSample.Count <= 0 )
				return null;

			double[,] returnValues = new double[m_lastScanSample.Count, 3];
			for (int i = 0; i < m_lastScanSample.Count; i++)
			{
				if ( !LastMeasurementDeviceType( m_lastScanSample[i], SpectroDens_Device_Types.SPECTRODENS_ADVANCED ) )
					return null;

				// A missing XYZ key on any entry aborts with null, discarding rows already filled.
				if (!m_lastScanSample[i].Values.Contains("XYZ"))
					return null;

				XYZ tmpValues = (XYZ)m_lastScanSample[i].Values["XYZ"];
				returnValues[i, 0] = Math.Round(tmpValues.X,2);
				returnValues[i, 1] = Math.Round(tmpValues.Y,2);
				returnValues[i, 2] = Math.Round(tmpValues.Z,2);
			}
			return returnValues;
		}

		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesScanSampleXYZ_M012()
		{
			// Firmware below 15 returns null without sending the scan request.
			if( FirmwareVersion < 15d )
				return null;

			//refresh LastM02-array 
			getM02ScanSampleData();

			if( m_lastM02ScanSample == null || m_lastM02ScanSample.Count <= 0 )
				return null;

			// Each row holds X, Y and Z for one scanned entry, rounded to two decimals.
			double[,] returnValues = new double[m_lastM02ScanSample.Count, 3];
			for (int i = 0; i < m_lastM02ScanSample.Count; i++)
			{
				if ( !LastMeasurementDeviceType( m_lastM02ScanSample[i], SpectroDens_Device_Types.SPECTRODENS_ADVANCED ) )
					return null;

				if (!m_lastM02ScanSample[i].Values.Contains("XYZ"))
					return null;

				XYZ tmpValues = (XYZ)m_lastM02ScanSample[i].Values["XYZ"];
				returnValues[i, 0] = Math.Round(tmpValues.X,2);
				returnValues[i, 1] = Math.Round(tmpValues.Y,2);
				returnValues[i, 2] = Math.Round(tmpValues.Z,2);
			}
			return returnValues;
		}
		
		/// <summary>
		/// @see IMeasurementDevice
		/// </summary>
		/// <returns></returns>
		public double[,] GetValuesScanSampleDeltaE()
		{
			// The scan delta E reader uses the stored scan list with no device request.
			if( m_lastScanSample == null || m_lastScanSample.Count <= 0 )
				return null;

			double[,] returnValues = new double[m_lastScanSample.Count, 1];
			for (int i = 0; i < m_lastScanSample.Count; i++)
			{
				if ( !LastMeasurementDeviceType( m_lastScanSample[i], SpectroDens_Device_Types.SPECTRODENS_ADVANCED ) )
					return null;

				if (!m_lastScanSample[i].Values.Contains("DELTAE"))
					return null;

				// As in GetValuesSampleDeltaE, the unboxing needs a stored boxed double, or the
				// cast throws InvalidCastException.
				double tmpValues = (double)m_lastScanSample[i].Values["DELTAE"];
				returnValues[i, 0] = Math.Round(tmpValues,2);
			}
			return returnValues;
		}

		#endregion
	}
}
