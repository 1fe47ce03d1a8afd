/*
 * Wraps a remote global-preference service in static methods that follow one sequence. Each starts
 * the shared GlobalTimeLogger, builds a new ProxyFactory and a client aimed at the ChromaQA's
 * Location, and runs one service call through factory.Invoke with Globals.Headers and
 * GlobalTimeLogger.Stop. No client or factory is kept between calls. Update sends the whole
 * GlobalPreference, then splits its process, spot and G7 delta E settings into three
 * DeltaEFormulaInfo records, each sent by its own private call. Only the process formula reader
 * changes the data it returns, by converting the CMC ratio.
 */
using Zalterix.Proxy.GlobalPreferenceService;
using Zalterix.Proxy.ProxyTools;
using static Zalterix.Proxy.Tools.TimeLogger;
using Zalterix.Object;
using System.ServiceModel;
using Zalterix.ColorLibrary;

namespace Zalterix.Proxy
{
    public static class GlobalPreferenceProxy
    {
        private static DeltaEFormulaInfo SelectProcessDeltaEFormula(ChromaQA myChromaQa)
        {
            // The timer starts before the factory and client are built. Its Stop is handed to
            // Invoke rather than called here, so the point where timing ends is left to Invoke.
            GlobalTimeLogger.Start();
            var factory = new ProxyFactory<GlobalPreferenceServiceClient, IGlobalPreferenceService>();
            // The operation name is given as a string literal to both CreateClient and Invoke,
            // separately from the call in the lambda. Renaming or adding an operation means
            // keeping these strings in step by hand.
            var serviceClient = factory.CreateClient(myChromaQa.Location, methodName: "SelectProcessDeltaEFormula");
            // The service call is wrapped in a lambda so that Invoke runs it together with
            // Globals.Headers. Whatever Invoke returns becomes this method's result.
            var result = factory.Invoke(() => serviceClient.SelectProcessDeltaEFormula(myChromaQa), Globals.Headers,
                GlobalTimeLogger.Stop, methodName: "SelectProcessDeltaEFormula");

            // The CMC ratio from the service goes through CMCRatioConverter and is replaced by its
            // DECMC_LC value before the record is returned. The spot and G7 readers return the
            // service value unchanged.
            CMCRatioConverter cRatio = new CMCRatioConverter(result.CMCRatio);
            result.CMCRatio = cRatio.DECMC_LC;

            return result;
        }

        /// <summary>
        /// Called from Update with a record copied field by field from the Process* members of a
        /// GlobalPreference.
        /// </summary>
        private static void UpdateProcessDeltaEFormula(ChromaQA myChromaQa, DeltaEFormulaInfo deFormInfo)
        {
            GlobalTimeLogger.Start();
            var factory = new ProxyFactory<GlobalPreferenceServiceClient, IGlobalPreferenceService>();
            var serviceClient = factory.CreateClient(myChromaQa.Location, methodName: "UpdateProcessDeltaEFormula");
            // This is a void service call, so nothing is returned, and Invoke gets no methodName
            // here, unlike the select methods.
            factory.Invoke(() => serviceClient.UpdateProcessDeltaEFormula(myChromaQa, deFormInfo), Globals.Headers,
                GlobalTimeLogger.Stop);
        }

        private static DeltaEFormulaInfo SelectSpotDeltaEFormula(ChromaQA myChromaQa)
        {
            GlobalTimeLogger.Start();
            var factory = new ProxyFactory<GlobalPreferenceServiceClient, IGlobalPreferenceService>();
            var serviceClient = factory.CreateClient(myChromaQa.Location, methodName: "SelectSpotDeltaEFormula");
            return factory.Invoke(() => serviceClient.SelectSpotDeltaEFormula(myChromaQa), Globals.Headers,
                GlobalTimeLogger.Stop, methodName: "SelectSpotDeltaEFormula");
        }

        /// <summary>
        /// Same steps as the process update, for the spot record that Update builds from the Spot*
        /// members.
        /// </summary>
        private static void UpdateSpotDeltaEFormula(ChromaQA myChromaQa, DeltaEFormulaInfo deFormInfo)
        {
            GlobalTimeLogger.Start();
            var factory = new ProxyFactory<GlobalPreferenceServiceClient, IGlobalPreferenceService>();
            var serviceClient = factory.CreateClient(myChromaQa.Location, methodName: "UpdateSpotDeltaEFormula");
            factory.Invoke(() => serviceClient.UpdateSpotDeltaEFormula(myChromaQa, deFormInfo), Globals.Headers,
                GlobalTimeLogger.Stop);
        }

        private static DeltaEFormulaInfo SelectG7DeltaEFormula(ChromaQA myChromaQa)
        {
            GlobalTimeLogger.Start();
            var factory = new ProxyFactory<GlobalPreferenceServiceClient, IGlobalPreferenceService>();
            var serviceClient = factory.CreateClient(myChromaQa.Location, methodName: "SelectG7DeltaEFormula");
            return factory.Invoke(() => serviceClient.SelectG7DeltaEFormula(myChromaQa), Globals.Headers,
                GlobalTimeLogger.Stop, methodName: "SelectG7DeltaEFormula");
        }

        /// <summary>
        /// Same steps again, for the G7 record built from the G7* members.
        /// </summary>
        private static void UpdateG7DeltaEFormula(ChromaQA myChromaQa, DeltaEFormulaInfo deFormInfo)
        {
            GlobalTimeLogger.Start();
            var factory = new ProxyFactory<GlobalPreferenceServiceClient, IGlobalPreferenceService>();
            var serviceClient = factory.CreateClient(myChromaQa.Location, methodName: "UpdateG7DeltaEFormula");
            factory.Invoke(() => serviceClient.UpdateG7DeltaEFormula(myChromaQa, deFormInfo), Globals.Headers,
                GlobalTimeLogger.Stop);
        }

        /// <summary>
        /// Fetches the GlobalPreference for this ChromaQA from the service at its Location and
        /// returns it as received.
        /// </summary>
        public static GlobalPreference Select(ChromaQA myChromaQa)
        {
            GlobalTimeLogger.Start();
            var factory = new ProxyFactory<GlobalPreferenceServiceClient, IGlobalPreferenceService>();
            var serviceClient = factory.CreateClient(myChromaQa.Location, methodName: "Select");
            return factory.Invoke(() => serviceClient.Select(myChromaQa), Globals.Headers, GlobalTimeLogger.Stop,
                methodName: "Select");
        }

        /// <summary>
        /// Identical to Select except that it calls the service's SelectDefault operation.
        /// </summary>
        public static GlobalPreference SelectDefault(ChromaQA myChromaQa)
        {
            GlobalTimeLogger.Start();
            var factory = new ProxyFactory<GlobalPreferenceServiceClient, IGlobalPreferenceService>();
            var serviceClient = factory.CreateClient(myChromaQa.Location, methodName: "SelectDefault");
            return factory.Invoke(() => serviceClient.SelectDefault(myChromaQa), Globals.Headers, GlobalTimeLogger.Stop,
                methodName: "SelectDefault");
        }

        /// <summary>
        /// Sends the preference, then three separate formula updates. That makes four remote calls
        /// in total, and each builds its own client and restarts the timer.
        /// </summary>
        public static void Update(ChromaQA myChromaQa, GlobalPreference myGlobalPreference)
        {
            GlobalTimeLogger.Start();
            var factory = new ProxyFactory<GlobalPreferenceServiceClient, IGlobalPreferenceService>();
            var serviceClient = factory.CreateClient(myChromaQa.Location, methodName: "Update");
            // The preference record goes first; the process, spot and G7 formula updates follow in
            // that fixed order.
            factory.Invoke(() => serviceClient.Update(myChromaQa, myGlobalPreference), Globals.Headers,
                GlobalTimeLogger.Stop);

            /*** Update DeltaE Formula ***/
            DeltaEFormulaInfo processDeltaEFormulaInfo = new DeltaEFormulaInfo
            {
                FormulaType = myGlobalPreference.ProcessDeltaEFormulaType,
                CMCRatio = myGlobalPreference.ProcessCMCRatio,
                DE2000KFactors = myGlobalPreference.ProcessDE2000KFactors,
                FormulaLocked = myGlobalPreference.ProcessDeltaEFormulaLocked,
                CMCRatioLocked = myGlobalPreference.ProcessCMCRatioLocked,
                DE2000KFactorsLocked = myGlobalPreference.ProcessDE2000KFactorsLocked
            };

            // The CMC ratio is sent exactly as held in the preference, with no CMCRatioConverter
            // step like the one applied when the process formula is read.
            UpdateProcessDeltaEFormula(myChromaQa, processDeltaEFormulaInfo);

            DeltaEFormulaInfo spotDeltaEFormulaInfo = new DeltaEFormulaInfo
            {
                FormulaType = myGlobalPreference.SpotDeltaEFormulaType,
                CMCRatio = myGlobalPreference.SpotCMCRatio,
                DE2000KFactors = myGlobalPreference.SpotDE2000KFactors,
                FormulaLocked = myGlobalPreference.SpotDeltaEFormulaLocked,
                CMCRatioLocked = myGlobalPreference.SpotCMCRatioLocked,
                DE2000KFactorsLocked = myGlobalPreference.SpotDE2000KFactorsLocked
            };

            // The spot record is sent only after the process update call has returned.
            UpdateSpotDeltaEFormula(myChromaQa, spotDeltaEFormulaInfo);

            DeltaEFormulaInfo g7DeltaEFormulaInfo = new DeltaEFormulaInfo
            {
                FormulaType = myGlobalPreference.G7DeltaEFormulaType,
                CMCRatio = myGlobalPreference.G7CMCRatio,
                DE2000KFactors = myGlobalPreference.G7DE2000KFactors,
                FormulaLocked = myGlobalPreference.G7DeltaEFormulaLocked,
                CMCRatioLocked = myGlobalPreference.G7CMCRatioLocked,
                DE2000KFactorsLocked = myGlobalPreference.G7DE2000KFactorsLocked
            };

            // The G7 update is the last of the four calls.
            UpdateG7DeltaEFormula(myChromaQa, g7DeltaEFormulaInfo);
        }

        /// <summary>
        /// The account preferences string is passed to the service unchanged; this method does no
        /// parsing or checking of it.
        /// </summary>
        public static void UpdateAccountPreferences(ChromaQA myChromaQa, string accountPreferences)
        {
            GlobalTimeLogger.Start();
            var factory = new ProxyFactory<GlobalPreferenceServiceClient, IGlobalPreferenceService>();
            var serviceClient = factory.CreateClient(myChromaQa.Location, methodName: "UpdateAccountPreferences");
            factory.Invoke(() => serviceClient.UpdateAccountPreferences(myChromaQa, accountPreferences),
                Globals.Headers,
                GlobalTimeLogger.Stop);
        }
    }
}
