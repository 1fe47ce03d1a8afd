/*
 * Wraps the anilox service's add, select-for-user, update and delete operations as static calls
 * that all follow one pattern. Each starts the global time logger under its own method name,
 * builds a fresh ProxyFactory and service client for the ChromaQA's Location, and hands the
 * service call, Globals.Headers and a timer-stopping callback to the factory's Invoke. No factory
 * or client is kept between calls. The only shared state is TimeLogger.GlobalTimeLogger, whose
 * Start at the top of each method is paired with the Stop callback given to Invoke.
 */
using System.Reflection;
using Zalterix.Object;
using Zalterix.Proxy.AniloxService;
using Zalterix.Proxy.ProxyTools;
using Zalterix.Proxy.Tools;

namespace Zalterix.Proxy
{
    public static class AniloxProxy
    {
        /// <summary>
        /// Source label passed with the method name to every TimeLogger Start call in this class.
        /// </summary>
        private const string SourcePath = "C:\\Users\\user\\source\\repos\\chromaqa\\ZalterixProxy\\AniloxProxy.cs";

        static public AniloxLookupTable Add(ChromaQA myChromaQa, AniloxLookupTable aniloxLookupTable)
        {
            // The timer starts before the factory and client are built, so the timed span covers
            // client creation as well as the remote call.
            TimeLogger.GlobalTimeLogger.Start(MethodBase.GetCurrentMethod().Name, SourcePath);
            var proxyFactory = new ProxyFactory<AniloxServiceClient, IAniloxService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location, methodName: MethodBase.GetCurrentMethod().Name);

            // The lambda is not run here but inside Invoke, so the remote Add happens together
            // with the headers and the Stop callback that Invoke receives.
            return proxyFactory.Invoke(() => serviceClient.Add(aniloxLookupTable), Globals.Headers,
                () => TimeLogger.GlobalTimeLogger.Stop(), methodName: MethodBase.GetCurrentMethod().Name);
        }
            
        /// <summary>
        /// The remote SelectForUser call takes no arguments. The ChromaQA is used only for its
        /// Location, to choose where the client connects.
        /// </summary>
        static public AniloxLookupTable[] SelectForUser(ChromaQA myChromaQa)
        {
            TimeLogger.GlobalTimeLogger.Start(MethodBase.GetCurrentMethod().Name, SourcePath);
            var proxyFactory = new ProxyFactory<AniloxServiceClient, IAniloxService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location, methodName: MethodBase.GetCurrentMethod().Name);

            return proxyFactory.Invoke(() => serviceClient.SelectForUser(), Globals.Headers,
                () => TimeLogger.GlobalTimeLogger.Stop(), methodName: MethodBase.GetCurrentMethod().Name);
        }

        static public AniloxLookupTable Update(ChromaQA myChromaQa, AniloxLookupTable aniloxLookupTable)
        {
            TimeLogger.GlobalTimeLogger.Start(MethodBase.GetCurrentMethod().Name, SourcePath);
            var proxyFactory = new ProxyFactory<AniloxServiceClient, IAniloxService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location, methodName: MethodBase.GetCurrentMethod().Name);

            return proxyFactory.Invoke(() => serviceClient.Update(aniloxLookupTable), Globals.Headers,
                () => TimeLogger.GlobalTimeLogger.Stop(), methodName: MethodBase.GetCurrentMethod().Name);
        }

        static public AniloxLookupTable Delete(ChromaQA myChromaQa, AniloxLookupTable aniloxLookupTable)
        {
            TimeLogger.GlobalTimeLogger.Start(MethodBase.GetCurrentMethod().Name, SourcePath);
            var proxyFactory = new ProxyFactory<AniloxServiceClient, IAniloxService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location, methodName: MethodBase.GetCurrentMethod().Name);

            return proxyFactory.Invoke(() => serviceClient.Delete(aniloxLookupTable), Globals.Headers,
                () => TimeLogger.GlobalTimeLogger.Stop(), methodName: MethodBase.GetCurrentMethod().Name);
        }
    }
}
