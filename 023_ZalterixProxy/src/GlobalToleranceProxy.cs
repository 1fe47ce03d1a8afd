/*
 * Forwards reads and writes of the global tolerance for a ChromaQA context to a remote tolerance
 * service. Each method starts the shared global timer, builds a fresh ProxyFactory and client
 * aimed at myChromaQa.Location, then hands the service call, the shared Globals.Headers and a
 * timer-stopping callback to Invoke. No state is kept between calls, because the factory and
 * client exist only for one request.
 */
using System.ServiceModel;
using System.Linq;
using Zalterix.Object;


using Zalterix.Proxy.ProxyTools;
using Zalterix.Proxy.Tools;

using Zalterix.Utility;

namespace Zalterix.Proxy
{
    public static class GlobalToleranceProxy
    {
        /// <summary>
        /// Whatever Invoke yields from the service's Select is returned directly, and nothing here
        /// checks it for null.
        /// </summary>
        public static GlobalTolerance Select(ChromaQA myChromaQa)
        {

                // The timer starts before the factory is built, so the measured span covers client
                // creation as well as the remote call. The matching Stop is in the callback passed
                // to Invoke below.
                TimeLogger.GlobalTimeLogger.Start("Select", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\GlobalToleranceProxy.cs");



            ProxyFactory<GlobalToleranceService.GlobalToleranceServiceClient, GlobalToleranceService.IGlobalToleranceService>
                myFactory =
                    new ProxyFactory<GlobalToleranceService.GlobalToleranceServiceClient, GlobalToleranceService.IGlobalToleranceService>();


            // The second argument is null here, while Online in UserProxy passes a 30-second
            // TimeSpan in the same slot.
            GlobalToleranceService.GlobalToleranceServiceClient serviceClient =
                myFactory.CreateClient(myChromaQa.Location, null, "Select");

            return myFactory.Invoke(() => serviceClient.Select(myChromaQa), Globals.Headers, () =>
            {

                TimeLogger.GlobalTimeLogger.Stop();


            }, "Select");
        }

        /// <summary>
        /// Follows the same steps as Select and differs only in the service operation it calls.
        /// </summary>
        public static GlobalTolerance SelectDefault(ChromaQA myChromaQa)
        {

                TimeLogger.GlobalTimeLogger.Start("SelectDefault", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\GlobalToleranceProxy.cs");



            ProxyFactory<GlobalToleranceService.GlobalToleranceServiceClient, GlobalToleranceService.IGlobalToleranceService>
                myFactory =
                    new ProxyFactory<GlobalToleranceService.GlobalToleranceServiceClient, GlobalToleranceService.IGlobalToleranceService>();


            GlobalToleranceService.GlobalToleranceServiceClient serviceClient = myFactory.CreateClient(myChromaQa.Location, null, "SelectDefault");

            return myFactory.Invoke(() => serviceClient.SelectDefault(myChromaQa), Globals.Headers, () =>
            {

                TimeLogger.GlobalTimeLogger.Stop();


            }, "SelectDefault");
        }



        /// <summary>
        /// Sends myTolerance and returns nothing. Unlike the two reads, this call passes no
        /// operation name to Invoke.
        /// </summary>
        public static void Update(ChromaQA myChromaQa, GlobalTolerance myTolerance)
        {

                TimeLogger.GlobalTimeLogger.Start("Update", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\GlobalToleranceProxy.cs");



            ProxyFactory<GlobalToleranceService.GlobalToleranceServiceClient, GlobalToleranceService.IGlobalToleranceService>
                myFactory =
                    new ProxyFactory<GlobalToleranceService.GlobalToleranceServiceClient, GlobalToleranceService.IGlobalToleranceService>();


            GlobalToleranceService.GlobalToleranceServiceClient serviceClient = myFactory.CreateClient(myChromaQa.Location, null, "Update");

            myFactory.Invoke(() => serviceClient.Update(myChromaQa, myTolerance), Globals.Headers, () =>
            {

                TimeLogger.GlobalTimeLogger.Stop();


            });
        }

    }

}
