/*
 * Defines fixed-layout request and response records for a device message protocol, one struct per
 * message, with fractional values carried as fixed-point ints. The naming runs against habit: get
 * writes the struct's fields into a byte buffer, and set fills the fields back from a buffer. Both
 * hand the encoding of each field to tk_util, move a cursor by the count each call returns, and
 * return the total bytes moved, so a caller can add that result to its own offset to place the
 * next record. Each tk_resp_ struct puts errorCode first, ahead of the fields its request carries.
 */
using System;

namespace Zalterix.ES5000
{
	/// <summary>Request, all LED channels, slope and offset (BMC; see msg_VLEDSlopeOffs opcode for VLED)</summary>
	public struct tk_cmd_slopeOffs
	{
		// for m3c, there are 16 LEDs (IR + 15) = 16 slopes (based on 16 pairs)
		// for m3cd, there are 16 LEDs (IR + 15) = 16 slopes (based on 16 pairs)
		// spectro 2 tft is also 16

		// slopes only go to 3.9999997, so * 1000000 fits in an int, and is nicely lossless
		// offsets go to either -0.00999 to 0.15, or 0.00999 to -0.09999, so expand to 1 for lossless here
		public const UInt16 REC_SIZE = 128; // (16 * 4) * 2;

		/// <summary>
		/// Sixteen slopes in fixed point, scaled by 1000000, or by 1000 for msg_VLEDSlopeOffs.
		/// setSlopeOffs or set must fill this before get is called, because get dereferences it.
		/// </summary>
		public int[] slope;
		/// <summary>
		/// Sixteen offsets, paired with slope by index, scaled by 1000000, or by 1 for
		/// msg_VLEDSlopeOffs.
		/// </summary>
		public int[] offs;
		public void clear()
		{
			if (slope != null) slope.Initialize();
			if (offs != null) offs.Initialize();
		}

		/// <summary>
		/// slopeOffs must hold at least 32 values: indexes 0 to 15 are the slopes and 16 to 31 are
		/// the offsets. Existing arrays are reused and overwritten in place. With the default
		/// scaling, slope 1.2345678 becomes 1234568 and offset 0.0123 becomes 12300.
		/// </summary>
		public void setSlopeOffs(tk_message_id msgID, double[] slopeOffs)
		{
			Int32 scale = 1000000;
			Int32 offsScale = 1000000;

			// For VLED the slope keeps three decimals, so 1.2346 becomes 1234.6 and rounds to
			// 1235. Offsets are only rounded to whole numbers, so 2.6 becomes 3 and 0.4 becomes 0.
			if (msgID == tk_message_id.msg_VLEDSlopeOffs)
			{
				scale = 1000;
				offsScale = 1; 
			}

			if (slope == null)
				slope = new int[16];

			if (offs == null)
				offs = new int[16];

			for (int i = 0; i < 16; i++)
			{
				// Math.Round by default sends an exact .5 to the nearer even integer, so a product
				// of 2.5 becomes 2, not 3.
				slope[i] = (int)System.Math.Round(slopeOffs[i] * scale);
				// The offset for channel i sits 16 places after its slope in the input array.
				offs[i] = (int)System.Math.Round(slopeOffs[i + 16] * offsScale);
			}
		}
	

		/// <summary>
		/// Reads 16 slopes and then 16 offsets from buffer into newly allocated arrays, so arrays
		/// handed out earlier are left untouched. Returns the bytes consumed.
		/// </summary>
		public int set(byte[] buffer, int offset)
		{
			// o is the running cursor; each tk_util call returns how far it advanced.
			int o = offset;

			// i don't remember how/why this is used. 
			// so i'll never know what range the slope is getting 
			// sent to if customers ever start to use it
			slope = new int[16];
			for (int i = 0; i < slope.Length; i++)
				o += tk_util.getInt(ref slope[i], buffer, o);

			offs = new int[16];
			for (int i = 0; i < offs.Length; i++)
				o += tk_util.getInt(ref offs[i], buffer, o);

			// The cursor's distance from the start is the byte count: 128 when each int takes four
			// bytes, as REC_SIZE assumes.
			return (int)(o - offset);
		}

		/// <summary>
		/// Writes all slopes and then all offsets, the order set reads them back. The loop counts
		/// come from the array lengths, so arrays built by setSlopeOffs or set give 32 ints. A null
		/// array throws NullReferenceException.
		/// </summary>
		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			for (int i = 0; i < slope.Length; i++)
				o += tk_util.setInt(slope[i], buffer, o);

			for (int i = 0; i < offs.Length; i++)
				o += tk_util.setInt(offs[i], buffer, o);

			return (int)(o - offset);
		}
	}

	/// <summary>Response for msg_slopeoffs</summary>
	public struct tk_resp_slopeOffs
	{
		// 128 (ints) + 4 (int errorCode) = 132
		public const UInt16 REC_SIZE = 132;

		/// <summary>
		/// First value on the wire, ahead of the slope and offset blocks.
		/// </summary>
		public int errorCode;
		public int[] slope;
		public int[] offs;

		public void clear()
		{
			errorCode = 0;
			if (slope != null) slope.Initialize();
			if (offs != null) offs.Initialize();
		}

		/// <summary>
		/// Same slope and offset layout as tk_cmd_slopeOffs, shifted one int later by the leading
		/// errorCode. Both arrays are rebuilt with 16 entries on every call.
		/// </summary>
		public int set(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.getInt(ref errorCode, buffer, o);

			slope = new int[16];
			for (int i = 0; i < slope.Length; i++)
				o += tk_util.getInt(ref slope[i], buffer, o);

			offs = new int[16];
			for (int i = 0; i < offs.Length; i++)
				o += tk_util.getInt(ref offs[i], buffer, o);


			return (int)(o - offset);
		}

		/// <summary>
		/// Mirrors set: errorCode, then the slopes, then the offsets. Both arrays must already be
		/// non-null.
		/// </summary>
		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.setInt(errorCode, buffer, o);

			for (int i = 0; i < slope.Length; i++)
				o += tk_util.setInt(slope[i], buffer, o);

			for (int i = 0; i < offs.Length; i++)
				o += tk_util.setInt(offs[i], buffer, o);

			return (int)(o - offset);
		}

	}

	/// <summary>
	/// Carries a state value and a temperature in hundredths of a degree, as two ints.
	/// </summary>
	public struct tk_cmd_tempcal
	{
		// int x 2 = 8
		public const UInt16 REC_SIZE = 8;

		// scale to hundreths
		private const int SCALE = 100;
		//state 1=training the neural net state 2= Manually correcting foe drift by temperature 3 = Measurement error also used to trigger a training with garbage data

		public int state;
		/// <summary>
		/// Fixed-point temperature written by setTemperature; divide by SCALE to get degrees back.
		/// </summary>
		public int tempC;
		
		public void clear()
		{
			state = 0;
			tempC = 0;
		}
		/// <summary>
		/// Example: 23.456 times 100 is 2345.6, which rounds to 2346; -5.0 becomes -500. Only
		/// hundredths survive.
		/// </summary>
		public void setTemperature(double inTempC)
		{
			tempC = (int)System.Math.Round(inTempC * SCALE);
		}


		/// <summary>
		/// Writes state first and then tempC; set reads them back in the same order.
		/// </summary>
		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.setInt(state, buffer, o);
			o += tk_util.setInt(tempC, buffer, o);

			return (int)(o - offset);
		}

		public int set(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.getInt(ref state, buffer, o);
			o += tk_util.getInt(ref tempC, buffer, o);

			return (int)(o - offset);
		}

	}

	/// <summary>Request/response for msg_correct (BMC)</summary>
	public struct tk_cmd_correct
	{
		/// <summary>
		/// 4 + 256 * 4 + 16 * 4 = 1092: isGet, the 16 x 16 matrix and the 16 wavelengths, at four
		/// bytes each.
		/// </summary>
		public const UInt16 REC_SIZE = 1092;

		/// <summary>
		/// A wavelength must lie within about plus or minus 2147.48 to fit an int once multiplied
		/// by 1000000.
		/// </summary>
		public const Int32 WL_SCALE = 1000000;
		/// <summary>
		/// The same int range holds for matrix entries; 0.123456789 becomes 123457, so six decimal
		/// places survive.
		/// </summary>
		public const Int32 MAT_SCALE = 1000000;

		/// <summary>
		/// Sent first by get and read first by set. setMatrix and setWavelengths leave it
		/// unchanged.
		/// </summary>
		public int isGet;
		/// <summary>
		/// 256 scaled entries once set has run; setMatrix sizes it from its argument only when it
		/// is null.
		/// </summary>
		public int[] matrix;
		public int[] wavelengths;

		public void clear()
		{
			isGet = 0;
			if (matrix != null) matrix.Initialize();
			if (wavelengths != null) wavelengths.Initialize();
		}

		/// <summary>
		/// Reuses an existing matrix array. Only a null array is sized from mat. set always
		/// replaces it with 256 entries. A null mat (a get request) sends 256 zeros.
		/// </summary>
		public void setMatrix(double[] mat)
		{
			if (mat == null)
				mat = new double[16 * 16];

			// An existing array is kept as it is, so mat must not be longer than it.
			if (matrix == null)
				matrix = new int[mat.Length];

			for (int i = 0; i < mat.Length; i++)
				matrix[i] = (int)System.Math.Round(mat[i] * MAT_SCALE);
		}

		/// <summary>
		/// Reuses an existing wavelengths array. Only a null array is sized from wl. A null wl (a
		/// get request) sends 16 zeros.
		/// </summary>
		public void setWavelengths(double[] wl)
		{
			if (wl == null)
				wl = new double[16];

			if (wavelengths == null)
				wavelengths = new int[wl.Length];

			for (int i = 0; i < wl.Length; i++)
				wavelengths[i] = (int)System.Math.Round(wl[i] * WL_SCALE);
		}

		/// <summary>
		/// Reads isGet, the 256 matrix entries, the 16 wavelengths, and then one more padding int
		/// that is discarded. The count returned includes that padding int.
		/// </summary>
		public int set(byte[] buffer, int offset)
		{
			int o = offset;

			// Receives the padding int so the cursor moves past it; its value is never used.
			int paddingVal = 0;

			o += tk_util.getInt(ref isGet, buffer, o);

			matrix = new int[16 * 16];
			for (int i = 0; i < matrix.Length; i++)
				o += tk_util.getInt(ref matrix[i], buffer, o);

			wavelengths = new int[16];
			for (int i = 0; i < wavelengths.Length; i++)
				o += tk_util.getInt(ref wavelengths[i], buffer, o);

			// padding to match BMC, which adds padding to an odd number of doubles
			o += tk_util.getInt(ref paddingVal, buffer, o);

			return (int)(o - offset);
		}

		/// <summary>
		/// Writes isGet, the matrix and the wavelengths, with no trailing padding int. The counts
		/// follow the array lengths, so both arrays must be non-null, for example after setMatrix
		/// and setWavelengths.
		/// </summary>
		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.setInt(isGet, buffer, o);

			for (int i = 0; i < matrix.Length; i++)
				o += tk_util.setInt(matrix[i], buffer, o);

			for (int i = 0; i < wavelengths.Length; i++)
				o += tk_util.setInt(wavelengths[i], buffer, o);

			return (int)(o - offset);
		}
	}

	/// <summary>tk_cmd_correct Response</summary>
	public struct tk_resp_correct
	{
		public const UInt16 REC_SIZE = 1092;

		public int errorCode;
		public int[] matrix;
		public int[] wavelengths;

		public void clear()
		{
			errorCode = 0;
			if (matrix != null) matrix.Initialize();
			if (wavelengths != null) wavelengths.Initialize();
		}

		/// <summary>
		/// Reads errorCode, the 256 matrix entries and the 16 wavelengths into fresh arrays. Unlike
		/// tk_cmd_correct.set, it reads no padding int.
		/// </summary>
		public int set(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.getInt(ref errorCode, buffer, o);

			matrix = new int[16 * 16];
			for (int i = 0; i < matrix.Length; i++)
				o += tk_util.getInt(ref matrix[i], buffer, o);

			wavelengths = new int[16];
			for (int i = 0; i < wavelengths.Length; i++)
				o += tk_util.getInt(ref wavelengths[i], buffer, o);

			return (int)(o - offset);
		}

		/// <summary>
		/// Mirrors set. Both arrays must be non-null.
		/// </summary>
		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.setInt(errorCode, buffer, o);

			for (int i = 0; i < matrix.Length; i++)
				o += tk_util.setInt(matrix[i], buffer, o);

			for (int i = 0; i < wavelengths.Length; i++)
				o += tk_util.setInt(wavelengths[i], buffer, o);

			return (int)(o - offset);
		}
	}

	/// <summary>Request, msg_vledwarmup</summary>
	public struct tk_cmd_vledwarmup
	{
		// int = 4
		public const UInt16 REC_SIZE = 4;

		/// <summary>
		/// The only field, one int in both directions.
		/// </summary>
		public int threshold;

		public void clear() { threshold = 0; }

		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.setInt(threshold, buffer, o);

			return (int)(o - offset);
		}

		public int set(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.getInt(ref threshold, buffer, o);

			return (int)(o - offset);
		}
	}

	/// <summary>Response, msg_vledwarmup</summary>
	public struct tk_resp_vledwarmup
	{
		// int + int = 8
		public const UInt16 REC_SIZE = 8;

		/// <summary>
		/// Echoes a threshold after the errorCode; set and get keep the same order.
		/// </summary>
		public int errorCode;
		public int threshold;

		public void clear() {
			errorCode = 0;
			threshold = 0;
		}

		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.setInt(errorCode, buffer, o);
			o += tk_util.setInt(threshold, buffer, o);

			return (int)(o - offset);
		}

		public int set(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.getInt(ref errorCode, buffer, o);
			o += tk_util.getInt(ref threshold, buffer, o);

			return (int)(o - offset);
		}
	}

	/// <summary>Request, msg_autoalign</summary>
	public struct tk_cmd_autoalign
	{
		// int pageLen_mm
		// int pageSpeed_mmPerSec
		// int patchWidth_tenth_mm
		public const UInt16 REC_SIZE = 4 + 4 + 4;

		public int pageLen_mm;
		public int pageSpeed_mmPerSec;
		public int patchWidth_tenth_mm;

		public void clear()
		{
			pageLen_mm = 0;
			pageSpeed_mmPerSec = 0;
			patchWidth_tenth_mm = 0;
		}

		/// <summary>
		/// Writes pageLen_mm, then pageSpeed_mmPerSec, then patchWidth_tenth_mm; set reads the same
		/// three ints in that order.
		/// </summary>
		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.setInt(pageLen_mm, buffer, o);
			o += tk_util.setInt(pageSpeed_mmPerSec, buffer, o);
			o += tk_util.setInt(patchWidth_tenth_mm, buffer, o);

			return (int)(o - offset);
		}

		public int set(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.getInt(ref pageLen_mm, buffer, o);
			o += tk_util.getInt(ref pageSpeed_mmPerSec, buffer, o);
			o += tk_util.getInt(ref patchWidth_tenth_mm, buffer, o);

			return (int)(o - offset);
		}
	}

	/// <summary>Response, msg_autoalign</summary>
	public struct tk_resp_autoalign
	{
		// int errorCode
		// int position_tenth_mm
		public const UInt16 REC_SIZE = 12;

		public int errorCode;
		public int position_tenth_mm;

		public void clear() {
			errorCode = 0;
			position_tenth_mm = 0;
		}

		/// <summary>
		/// Moves exactly two ints, errorCode then position_tenth_mm.
		/// </summary>
		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.setInt(errorCode, buffer, o);
			o += tk_util.setInt(position_tenth_mm, buffer, o);

			return (int)(o - offset);
		}

		public int set(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.getInt(ref errorCode, buffer, o);
			o += tk_util.getInt(ref position_tenth_mm, buffer, o);

			return (int)(o - offset);
		}
	}

	/// <summary>Response for msg_lamptime</summary>
	public struct tk_resp_lamptime
	{
		// int + int + int + int + int = 20
		public const UInt16 REC_SIZE = 20;

		public int errorCode;
		public int hrs, mins, secs, msecs;

		public void clear()
		{
			errorCode = 0;
			hrs = 0;
			mins = 0;
			secs = 0;
			msecs = 0;
		}

		/// <summary>
		/// Writes errorCode, hrs, mins, secs and msecs in that order. The fields travel as given:
		/// nothing here carries msecs into secs, so 1500 msecs is sent as 1500.
		/// </summary>
		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.setInt(errorCode, buffer, o);
			o += tk_util.setInt(hrs, buffer, o);
			o += tk_util.setInt(mins, buffer, o);
			o += tk_util.setInt(secs, buffer, o);
			o += tk_util.setInt(msecs, buffer, o);

			return (int)(o - offset);
		}

		public int set(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.getInt(ref errorCode, buffer, o);
			o += tk_util.getInt(ref hrs, buffer, o);
			o += tk_util.getInt(ref mins, buffer, o);
			o += tk_util.getInt(ref secs, buffer, o);
			o += tk_util.getInt(ref msecs, buffer, o);

			return (int)(o - offset);
		}
	}

	/// <summary>Get temperture, responsed, msg_vledtemp, msg_lamptemp</summary>
	public struct tk_resp_temp
	{
		// errorCode + temp_c = 8
		public const UInt16 REC_SIZE = 8;

		public int errorCode;
		/// <summary>
		/// A plain int with no scaling, unlike tk_cmd_tempcal, which sends hundredths.
		/// </summary>
		public int temp_c;

		public void clear()
		{
			errorCode = 0;
			temp_c = 0;
		}

		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.setInt(errorCode, buffer, o);
			o += tk_util.setInt(temp_c, buffer, o);

			return (int)(o - offset);
		}

		public int set(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.getInt(ref errorCode, buffer, o);
			o += tk_util.getInt(ref temp_c, buffer, o);

			return (int)(o - offset);
		}
	}

	/// <summary>Request, msg_lamp</summary>
	public struct tk_cmd_lamp
	{
		// timeout_msecs
		public const UInt16 REC_SIZE = 4;

		/// <summary>
		/// Single int in both directions.
		/// </summary>
		public int timeout_msecs;

		public void clear()
		{
			timeout_msecs = 0;
		}

		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.setInt(timeout_msecs, buffer, o);

			return (int)(o - offset);
		}

		public int set(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.getInt(ref timeout_msecs, buffer, o);

			return (int)(o - offset);
		}
	}

	/// <summary>Request, msg_mediaspeed</summary>
	public struct tk_cmd_mediaSpeed
	{
		// pageLen_mm	        4	        16
		// timeout_msecs	    4	        12
		// use_np	            4	        8
		// speed_mmPerSec	    4	        4
		public const UInt16 REC_SIZE = 16;

		public int pageLen_mm;
		public int timeout_msecs;
		public int use_np; // 1=use the network potentiometer to control speed
		public int speed_mmPerSec;

		/// <summary>
		/// Unlike the other fields, and unlike tk_resp_mediaSpeed.clear, this resets speed_mmPerSec
		/// to -1 rather than 0.
		/// </summary>
		public void clear()
		{
			pageLen_mm = 0;
			timeout_msecs = 0;
			use_np = 0;
			speed_mmPerSec = -1;
		}

		/// <summary>
		/// Wire order is pageLen_mm, timeout_msecs, use_np, speed_mmPerSec; set reads the same
		/// order back.
		/// </summary>
		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.setInt(pageLen_mm, buffer, o);
			o += tk_util.setInt(timeout_msecs, buffer, o);
			o += tk_util.setInt(use_np, buffer, o);
			o += tk_util.setInt(speed_mmPerSec, buffer, o);

			return (int)(o - offset);
		}

		public int set(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.getInt(ref pageLen_mm, buffer, o);
			o += tk_util.getInt(ref timeout_msecs, buffer, o);
			o += tk_util.getInt(ref use_np, buffer, o);
			o += tk_util.getInt(ref speed_mmPerSec, buffer, o);

			return (int)(o - offset);
		}
	}

	/// <summary>Response, msg_mediaspeed</summary>
	public struct tk_resp_mediaSpeed
	{
		// errorCode	        4	        8
		// speed_mmPerSec	    4	        4
		public const UInt16 REC_SIZE = 8;

		public int errorCode;
		public int speed_mmPerSec;

		public void clear()
		{
			errorCode = 0;
			speed_mmPerSec = 0;
		}

		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.setInt(errorCode, buffer, o);
			o += tk_util.setInt(speed_mmPerSec, buffer, o);

			return (int)(o - offset);
		}

		public int set(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.getInt(ref errorCode, buffer, o);
			o += tk_util.getInt(ref speed_mmPerSec, buffer, o);

			return (int)(o - offset);
		}
	}

	/// <summary>Asynchronous (ASU) response, msg_mediaspeed_chg</summary>
	public struct tk_cmd_mediaspeed_chg
	{
		// isChanging	        4	        8
		// speed_mmPerSec	    4 	        4

		public int isChanging;
		/// <summary>
		/// This struct has no REC_SIZE. It moves two ints, isChanging and then speed_mmPerSec.
		/// </summary>
		public int speed_mmPerSec;

		public void clear()
		{
			isChanging = 0;
			speed_mmPerSec = 0;
		}

		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.setInt(isChanging, buffer, o);
			o += tk_util.setInt(speed_mmPerSec, buffer, o);

			return (int)(o - offset);
		}

		public int set(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.getInt(ref isChanging, buffer, o);
			o += tk_util.getInt(ref speed_mmPerSec, buffer, o);

			return (int)(o - offset);
		}
	}

	/// <summary>
	/// Request, msg_ipAddr
	/// (Either set or request IP address string, controller-specific)
	/// </summary>
	public struct tk_cmd_ipAddr
	{
		// 15 (N/S) bytes
		// "192.168.100.200" - NOT NULL TERMINATED
		public const UInt16 REC_SIZE = 15;

		/// <summary>
		/// Exactly REC_SIZE (15) characters after setIPAddr or set, with no terminator.
		/// </summary>
		public char[] ipAddr;

		public void clear()
		{
			if (ipAddr != null) ipAddr.Initialize();
		}

		// _ipAddr = "192.168.100.6" for example
		public int setIPAddr(string _ipAddr)
		{
			ipAddr = new char[REC_SIZE];

			int len = ipAddr.Length;
			// Copies the shorter of 15 and the string's length, so a longer string is cut at 15
			// characters. A null string throws here.
			if (len > _ipAddr.Length) len = _ipAddr.Length;

			_ipAddr.CopyTo(0, ipAddr, 0, len);
			// Returns the number of characters copied, not the bytes that get will write.
			return len;
		}

		/// <summary>
		/// Allocates 15 characters and lets tk_util.getChars fill them through the ref. Returns the
		/// bytes consumed.
		/// </summary>
		public int set(byte[] buffer, int offset)
		{
			int o = offset;

			ipAddr = new char[REC_SIZE];

			o += tk_util.getChars(ref ipAddr, buffer, o);

			return (int)(o - offset);
		}

		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			// ipAddr must be non-null, from setIPAddr or set, before get is called.
			o += tk_util.setChars(ref ipAddr, buffer, o);

			return (int)(o - offset);
		}
	}

	/// <summary>
	/// Response, msg_ipAddr
	/// (tk_cmd_ipAddr response (no IP address included in response)
	/// </summary>
	public struct tk_resp_ipAddr
	{
		// 4 bytes
		public const UInt16 REC_SIZE = 4;

		/// <summary>
		/// Carries only the result code, since the response holds no address.
		/// </summary>
		public int errorCode;

		public void clear()
		{
			errorCode = 0;
		}

		public int set(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.getInt(ref errorCode, buffer, o);

			return (int)(o - offset);
		}

		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.setInt(errorCode, buffer, o);

			return (int)(o - offset);
		}
	}

	/// <summary>Request for msg_leds (used to override current LED mAmp values)</summary>
	// 4 = isGet + 3 leds mAmps
	public struct tk_cmd_leds
	{
		// isGet + 3 = 4 + 12
		public const UInt16 REC_SIZE = 16;

		public int isGet; // 1=set values, 0=get values

		public int[] mAmps; //min order (IR, G, B)

		public void clear()
		{
			isGet = 0;
			if (mAmps != null) mAmps.Initialize();
		}

		/// <summary>
		/// Always starts from a new three-entry array. vals is copied only when it has at most
		/// three entries, filling from index 0: {10, 20} gives {10, 20, 0}. A null vals, or one
		/// with four or more entries, leaves all three at 0.
		/// </summary>
		public void setmAmps(Int32[] vals)
		{
			mAmps = new int[3];

			if (vals != null)
				if (vals.Length <= 3)
					vals.CopyTo(mAmps, 0);
		}

		/// <summary>
		/// Reads into the existing mAmps without allocating it, so mAmps must already hold three
		/// entries, for example from setmAmps. tk_resp_leds.set allocates instead.
		/// </summary>
		public int set(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.getInt(ref isGet, buffer, o);
			o += tk_util.getInt(ref mAmps[0], buffer, o);
			o += tk_util.getInt(ref mAmps[1], buffer, o);
			o += tk_util.getInt(ref mAmps[2], buffer, o);

			return (int)(o - offset);
		}

		/// <summary>
		/// Writes isGet and then the three currents, in the order set reads them.
		/// </summary>
		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.setInt(isGet, buffer, o);
			o += tk_util.setInt(mAmps[0], buffer, o);
			o += tk_util.setInt(mAmps[1], buffer, o);
			o += tk_util.setInt(mAmps[2], buffer, o);

			return (int)(o - offset);
		}
	}

	/// <summary>Response to tk_cmd_leds (contains cmd leds values plus an error code)</summary>
	public struct tk_resp_leds
	{
		// 4 + 3 = 16
		public const UInt16 REC_SIZE = 16;

		public int errorCode;

		public int[] mAmps;

		public void clear()
		{
			errorCode = 0;
			if (mAmps != null) mAmps.Initialize();
		}

		public int set(byte[] buffer, int offset)
		{
			int o = offset;
			// Allocated here, so a struct fresh from default(tk_resp_leds) can be filled by set.
			mAmps = new int[3];

			o += tk_util.getInt(ref errorCode, buffer, o);
			o += tk_util.getInt(ref mAmps[0], buffer, o);
			o += tk_util.getInt(ref mAmps[1], buffer, o);
			o += tk_util.getInt(ref mAmps[2], buffer, o);

			return (int)(o - offset);
		}

		/// <summary>
		/// mAmps must be non-null with three entries, which set or a direct assignment provides.
		/// </summary>
		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.setInt(errorCode, buffer, o);
			o += tk_util.setInt(mAmps[0], buffer, o);
			o += tk_util.setInt(mAmps[1], buffer, o);
			o += tk_util.setInt(mAmps[2], buffer, o);

			return (int)(o - offset);
		}
	}

	/// <summary>Request, msg_leds for multiple cameras (used to override current LED mAmp values)</summary>
	public struct tk_cmd_leds_all
	{
		// Note: uses 9 * 4 = 36 bytes of a 40 byte buffer (as programmed in ES1000)
		//  * There must be room for a 4 byte int at the end of the buffer for the E3-2000
		public const UInt16 REC_SIZE = 40;

		public int isGet; // 1=set values, 0=get values

		// 3 leds > 3 cameras
		public Int32[] mAmps_mc0;
		public Int32[] mAmps_mc1;
		public Int32[] mAmps_mc2;

		public void clear()
		{
			isGet = 0;

			if (mAmps_mc0 != null) mAmps_mc0.Initialize();
			if (mAmps_mc1 != null) mAmps_mc1.Initialize();
			if (mAmps_mc2 != null) mAmps_mc2.Initialize();
		}

		/// <summary>
		/// Applies the tk_cmd_leds.setmAmps rule to each camera on its own. If vals_mc1 has four
		/// entries, camera 1 stays all zeros while the other two are still copied.
		/// </summary>
		public void setmAmps(Int32[] vals_mc0, Int32[] vals_mc1, Int32[] vals_mc2)
		{
			mAmps_mc0 = new int[3];

			if (vals_mc0 != null)
				if (vals_mc0.Length <= 3)
					vals_mc0.CopyTo(mAmps_mc0, 0);

			mAmps_mc1 = new int[3];

			if (vals_mc1 != null)
				if (vals_mc1.Length <= 3)
					vals_mc1.CopyTo(mAmps_mc1, 0);

			mAmps_mc2 = new int[3];

			if (vals_mc2 != null)
				if (vals_mc2.Length <= 3)
					vals_mc2.CopyTo(mAmps_mc2, 0);
		}

		/// <summary>
		/// Allocates all three arrays, then reads isGet followed by nine values, grouped camera by
		/// camera: 0, 1, 2. That is ten ints in all.
		/// </summary>
		public int set(byte[] buffer, int offset)
		{
			int o = offset;

			// initialise the arrays
			mAmps_mc0 = new int[3];
			mAmps_mc1 = new int[3];
			mAmps_mc2 = new int[3];

			o += tk_util.getInt(ref isGet, buffer, o);

			o += tk_util.getInt(ref mAmps_mc0[0], buffer, o);
			o += tk_util.getInt(ref mAmps_mc0[1], buffer, o);
			o += tk_util.getInt(ref mAmps_mc0[2], buffer, o);

			o += tk_util.getInt(ref mAmps_mc1[0], buffer, o);
			o += tk_util.getInt(ref mAmps_mc1[1], buffer, o);
			o += tk_util.getInt(ref mAmps_mc1[2], buffer, o);

			o += tk_util.getInt(ref mAmps_mc2[0], buffer, o);
			o += tk_util.getInt(ref mAmps_mc2[1], buffer, o);
			o += tk_util.getInt(ref mAmps_mc2[2], buffer, o);

			return (int)(o - offset);
		}

		/// <summary>
		/// Same order as set. All three arrays must be non-null with at least three entries, for
		/// example after setmAmps.
		/// </summary>
		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.setInt(isGet, buffer, o);

			o += tk_util.setInt(mAmps_mc0[0], buffer, o);
			o += tk_util.setInt(mAmps_mc0[1], buffer, o);
			o += tk_util.setInt(mAmps_mc0[2], buffer, o);

			o += tk_util.setInt(mAmps_mc1[0], buffer, o);
			o += tk_util.setInt(mAmps_mc1[1], buffer, o);
			o += tk_util.setInt(mAmps_mc1[2], buffer, o);

			o += tk_util.setInt(mAmps_mc2[0], buffer, o);
			o += tk_util.setInt(mAmps_mc2[1], buffer, o);
			o += tk_util.setInt(mAmps_mc2[2], buffer, o);

			return (int)(o - offset);
		}
	}

	/// <summary>Response to tk_cmd_leds for multiple cameras (contains cmd leds values plus an error code)</summary>
	public struct tk_resp_leds_all
	{
		// uses 9 * 4 = 36 bytes of a 40 byte buffer (as programmed in ES1000)
		//  * There must be room for a 4 byte int at the end of the buffer for the E3-2000
		public const UInt16 REC_SIZE = 40;

		public int errorCode;

		// 3 leds > 3 cameras
		public Int32[] mAmps_mc0;
		public Int32[] mAmps_mc1;
		public Int32[] mAmps_mc2;

		public void clear()
		{
			errorCode = 0;

			if (mAmps_mc0 != null) mAmps_mc0.Initialize();
			if (mAmps_mc1 != null) mAmps_mc1.Initialize();
			if (mAmps_mc2 != null) mAmps_mc2.Initialize();
		}

		/// <summary>
		/// Same as tk_cmd_leds_all.set, except that errorCode takes the first slot in place of
		/// isGet.
		/// </summary>
		public int set(byte[] buffer, int offset)
		{
			int o = offset;

			// initialise the arrays
			mAmps_mc0 = new int[3];
			mAmps_mc1 = new int[3];
			mAmps_mc2 = new int[3];

			o += tk_util.getInt(ref errorCode, buffer, o);

			o += tk_util.getInt(ref mAmps_mc0[0], buffer, o);
			o += tk_util.getInt(ref mAmps_mc0[1], buffer, o);
			o += tk_util.getInt(ref mAmps_mc0[2], buffer, o);

			o += tk_util.getInt(ref mAmps_mc1[0], buffer, o);
			o += tk_util.getInt(ref mAmps_mc1[1], buffer, o);
			o += tk_util.getInt(ref mAmps_mc1[2], buffer, o);

			o += tk_util.getInt(ref mAmps_mc2[0], buffer, o);
			o += tk_util.getInt(ref mAmps_mc2[1], buffer, o);
			o += tk_util.getInt(ref mAmps_mc2[2], buffer, o);

			return (int)(o - offset);
		}

		/// <summary>
		/// All three arrays must be non-null, as set leaves them.
		/// </summary>
		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.setInt(errorCode, buffer, o);

			o += tk_util.setInt(mAmps_mc0[0], buffer, o);
			o += tk_util.setInt(mAmps_mc0[1], buffer, o);
			o += tk_util.setInt(mAmps_mc0[2], buffer, o);

			o += tk_util.setInt(mAmps_mc1[0], buffer, o);
			o += tk_util.setInt(mAmps_mc1[1], buffer, o);
			o += tk_util.setInt(mAmps_mc1[2], buffer, o);

			o += tk_util.setInt(mAmps_mc2[0], buffer, o);
			o += tk_util.setInt(mAmps_mc2[1], buffer, o);
			o += tk_util.setInt(mAmps_mc2[2], buffer, o);

			return (int)(o - offset);
		}
	}

	/// <summary>
	///  Range [0-0]
	/// Response for:
	/// msg_slope
	/// msg_offs
	/// msg_mediatyperesetzero
	/// </summary>
	public struct tk_resp
	{
		// int 4
		public const UInt16 REC_SIZE = 4;

		/// <summary>
		/// One int shared by several messages that return only a status.
		/// </summary>
		public int errorCode;

		public void clear()
		{
			errorCode = 0;
		}

		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.setInt(errorCode, buffer, o);

			return (int)(o - offset);
		}

		public int set(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.getInt(ref errorCode, buffer, o);

			return (int)(o - offset);
		}
	}

	/// <summary>Request, msg_mediumtyperesetzero</summary>
	///  Range [0-32]
	/// Request for mediatypereset
	public struct tk_cmd_meas_cond
	{
		// 1 x 4 = 4
		public const UInt16 REC_SIZE = 4;

		/// <summary>
		/// Single int, sent the same way by get and set.
		/// </summary>
		public int measCond;

		public void clear()
		{
			measCond = 0;
		}

		public int set(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.getInt(ref measCond, buffer, o);

			return (int)(o - offset);
		}

		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.setInt(measCond, buffer, o);

			return (int)(o - offset);
		}
	}

	/// <summary>
	/// Range [0-32]
	/// Request/Response for:
	/// msg_mediatype
	/// </summary>

	public struct tk_resp_meas_cond
	{
		// 2 x 4 = 8
		public const UInt16 REC_SIZE = 8;

		public int errorCode;
		/// <summary>
		/// Follows the errorCode on the wire.
		/// </summary>
		public int measCond;

		public void clear()
		{
			errorCode = 0;
			measCond = 0;
		}

		public int set(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.getInt(ref errorCode, buffer, o);
			o += tk_util.getInt(ref measCond, buffer, o);

			return (int)(o - offset);
		}

		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.setInt(errorCode, buffer, o);
			o += tk_util.setInt(measCond, buffer, o);

			return (int)(o - offset);
		}
	}

	/// <summary>Range [0-255]
	///Request for GetSetVLEDLimit</summary>
	public struct tk_cmd_vled_limit
	{
		// 1x int = 4
		public const UInt16 REC_SIZE = 4;

		/// <summary>
		/// One int in both directions.
		/// </summary>
		public int limit;

		public void clear()
		{
			limit = 0;
		}

		public int set(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.getInt(ref limit, buffer, o);

			return (int)(o - offset);
		}

		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.setInt(limit, buffer, o);

			return (int)(o - offset);
		}
	}

	/// <summary>Get msg_lampcomp_info (ES1000 default values requestsed in startup)</summary>
	public struct tk_cmd_lampcomp_info
	{
		// 4 + 4 + 4 + (16 * 4) = 76 
		public const UInt16 REC_SIZE = 76;

		public Int32 stepSamples;
		public Int32 lampOn_msecs;
		public Int32 lampOff_msecs;

		public Int32[] vledIndexes;

		/// <summary>
		/// Resets to nonzero defaults rather than zeros, unlike tk_resp_lampcomp_info.clear.
		/// </summary>
		public void clear()
		{
			// BMC defaults
			stepSamples = 10;
			lampOn_msecs = 120000;
			lampOff_msecs = 10000;
			if (vledIndexes != null) vledIndexes.Initialize();
		}

		/// <summary>
		/// Always reads the three timing ints. It reads the 16 indexes only when the whole buffer
		/// is at least 76 bytes, which tests the total length and not the room left after offset.
		/// With a shorter buffer, vledIndexes keeps its previous value and the count covers only
		/// the three ints.
		/// </summary>
		public int set(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.getInt(ref stepSamples, buffer, o);
			o += tk_util.getInt(ref lampOn_msecs, buffer, o);
			o += tk_util.getInt(ref lampOff_msecs, buffer, o);

			if (buffer.Length >= 76)
			{
				// A fresh 16-entry array each time the indexes are present.
				vledIndexes = new int[16];
				for (int i = 0; i < vledIndexes.Length; i++)
					o += tk_util.getInt(ref vledIndexes[i], buffer, o);
			}

			return (int)(o - offset);
		}

		/// <summary>
		/// Writes the indexes only when the buffer is at least 76 bytes and vledIndexes is
		/// non-null. Otherwise the returned count covers just the three timing ints.
		/// </summary>
		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.setInt(stepSamples, buffer, o);
			o += tk_util.setInt(lampOn_msecs, buffer, o);
			o += tk_util.setInt(lampOff_msecs, buffer, o);

			if (buffer.Length >= 76)
				if (vledIndexes != null)
					for (int i = 0; i < vledIndexes.Length; i++)
						o += tk_util.setInt(vledIndexes[i], buffer, o);

			return (int)(o - offset);
		}
	}

	/// <summary> Response for msg_lampcomp_info (contains ES1000 LampC (lamp compensation) params</summary>
	public struct tk_resp_lampcomp_info
	{
		// 4 + 4 + 4 + 4 + (16 * 4) = 80 
		public const UInt16 REC_SIZE = 80;

		public int errorCode;
		public Int32 stepSamples;
		public Int32 lampOn_msecs;
		public Int32 lampOff_msecs;

		public Int32[] vledIndexes;

		public void clear()
		{
			errorCode = 0;
			stepSamples = 0;
			lampOn_msecs = 0;
			lampOff_msecs = 0;
			if (vledIndexes != null) vledIndexes.Initialize();
		}

		/// <summary>
		/// Same pattern as tk_cmd_lampcomp_info.set, with errorCode first and an 80-byte threshold
		/// for reading the indexes.
		/// </summary>
		public int set(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.getInt(ref errorCode, buffer, o);
			o += tk_util.getInt(ref stepSamples, buffer, o);
			o += tk_util.getInt(ref lampOn_msecs, buffer, o);
			o += tk_util.getInt(ref lampOff_msecs, buffer, o);

			if (buffer.Length >= 80)
			{
				vledIndexes = new int[16];
				for (int i = 0; i < vledIndexes.Length; i++)
					o += tk_util.getInt(ref vledIndexes[i], buffer, o);
			}

			return (int)(o - offset);
		}

		/// <summary>
		/// The indexes are written only when the buffer is at least 80 bytes and vledIndexes is
		/// non-null.
		/// </summary>
		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.setInt(errorCode, buffer, o);
			o += tk_util.setInt(stepSamples, buffer, o);
			o += tk_util.setInt(lampOn_msecs, buffer, o);
			o += tk_util.setInt(lampOff_msecs, buffer, o);

			if (buffer.Length >= 80)
				if (vledIndexes != null)
					for (int i = 0; i < vledIndexes.Length; i++)
						o += tk_util.setInt(vledIndexes[i], buffer, o);

			return (int)(o - offset);
		}
	}

	/// <summary>
	/// msg_dutycycle message data to set or get data duty cycle params (does not apply to ES1000)
	/// </summary>
	public struct tk_cmd_dutycycle
	{
		// 4 + 4 = 8
		public const UInt16 REC_SIZE = 8;

		public int on_msecs;
		public int off_msecs;

		public void clear()
		{
			on_msecs = 0;
			off_msecs = 0;
		}

		/// <summary>
		/// Reads on_msecs and then off_msecs; get writes them in the same order.
		/// </summary>
		public int set(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.getInt(ref on_msecs, buffer, o);
			o += tk_util.getInt(ref off_msecs, buffer, o);

			return (int)(o - offset);
		}

		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.setInt(on_msecs, buffer, o);
			o += tk_util.setInt(off_msecs, buffer, o);

			return (int)(o - offset);
		}
	}

	/// <summary>
	/// msg_dutycycle message data to set or get data duty cycle params (BMC allows for interlaced operation, ES1000 doesn't)
	/// </summary>
	public struct tk_resp_dutycycle
	{
		// 12
		public const UInt16 REC_SIZE = 12;

		public int errorCode;
		public int on_msecs;
		public int off_msecs;

		public void clear()
		{
			errorCode = 0;
			on_msecs = 0;
			off_msecs = 0;
		}

		/// <summary>
		/// errorCode comes first, then the same on and off pair as the request.
		/// </summary>
		public int set(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.getInt(ref errorCode, buffer, o);
			o += tk_util.getInt(ref on_msecs, buffer, o);
			o += tk_util.getInt(ref off_msecs, buffer, o);

			return (int)(o - offset);
		}

		public int get(byte[] buffer, int offset)
		{
			int o = offset;

			o += tk_util.setInt(errorCode, buffer, o);
			o += tk_util.setInt(on_msecs, buffer, o);
			o += tk_util.setInt(off_msecs, buffer, o);

			return (int)(o - offset);
		}
	}
}
