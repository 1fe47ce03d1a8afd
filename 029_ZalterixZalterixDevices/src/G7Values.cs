namespace Zalterix.ZalterixDevices
{
    /// <summary>
    /// The gray-balance results of a GrayGuide scan: per patch the difference the device found
    /// and its tolerance.
    /// </summary>
    public class G7Values
    {
        public float DeltaE_K, Tolerance_K;
        public float DeltaE_C, Tolerance_C;
        public float DeltaE_M, Tolerance_M;
        public float DeltaE_Y, Tolerance_Y;
        public float DeltaE_Paper, Tolerance_Paper;
        public float DeltaE_Red, Tolerance_Red;
        public float DeltaE_Green, Tolerance_Green;
        public float DeltaE_Blue, Tolerance_Blue;

        public float DeltaL_HC_cmy, Tolerance_HC_L_cmy, DeltaC_HC, Tolerance_HC_C;
        public float DeltaL_HR_cmy, Tolerance_HR_L_cmy, DeltaC_HR, Tolerance_HR_C;
        public float DeltaL_SC_cmy, Tolerance_SC_L_cmy, DeltaC_SC, Tolerance_SC_C;
        public float DeltaL_HC_k, Tolerance_HC_L_k;
        public float DeltaL_HR_k, Tolerance_HR_L_k;
        public float DeltaL_SC_k, Tolerance_SC_L_k;
    }
}
