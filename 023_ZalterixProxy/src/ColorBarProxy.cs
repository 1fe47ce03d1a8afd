/*
 * Exposes the color bar service as static calls that each start the global time logger and build a
 * fresh ProxyFactory and client for the ChromaQA's Location. Each then runs the remote operation
 * through the factory's Invoke, along with Globals.Headers and a callback that stops the timer.
 * Unlike the anilox calls, every operation also sends the ChromaQA object itself to the service.
 * Reads return compressed XML, which is decompressed and then deserialized into a ColorBar or a
 * ColorBarArray. Select, SelectAll and SelectAllLite only forward to their Xml counterparts.
 */
using System;
using Zalterix.Object;
using System.ServiceModel;
using System.ServiceModel.Description;
using Zalterix.Utility;
using System.Xml.Serialization;
using System.IO.Compression;
using System.Reflection;
using Zalterix.Log;
using Zalterix.Proxy.ColorBarService;
using Zalterix.Proxy.ProxyTools;

namespace Zalterix.Proxy
{
    public static class ColorBarProxy
    {
        /// <summary>
        /// Source label passed with each method name to TimeLogger Start.
        /// </summary>
        private const string SourcePath = "C:\\Users\\user\\source\\repos\\chromaqa\\ZalterixProxy\\ColorBarProxy.cs";

        /// <summary>
        /// The int returned by the remote Add is passed straight back to the caller.
        /// </summary>
        static public int Add(ChromaQA myChromaQa, ColorBar myColorBar)
        {
            Tools.TimeLogger.GlobalTimeLogger.Start(MethodBase.GetCurrentMethod().Name, SourcePath);

            var proxyFactory = new ProxyFactory<ColorBarServiceClient, IColorBarService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location, methodName: MethodBase.GetCurrentMethod().Name);

            return proxyFactory.Invoke(() => serviceClient.Add(myChromaQa, myColorBar), Globals.Headers,
                () => Tools.TimeLogger.GlobalTimeLogger.Stop(), methodName: MethodBase.GetCurrentMethod().Name);
        }

        static public void Delete(ChromaQA myChromaQa, int colorBarId)
        {
            Tools.TimeLogger.GlobalTimeLogger.Start(MethodBase.GetCurrentMethod().Name, SourcePath);

            var proxyFactory = new ProxyFactory<ColorBarServiceClient, IColorBarService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location, methodName: MethodBase.GetCurrentMethod().Name);

            // Unlike most calls in this class, no methodName is given to Invoke here, and any
            // result Invoke produces is discarded.
            proxyFactory.Invoke(() => serviceClient.Delete(myChromaQa, colorBarId), Globals.Headers,
                () => Tools.TimeLogger.GlobalTimeLogger.Stop());
        }

        static public int GetJobCount(ChromaQA myChromaQa, int colorBarId)
        {
            Tools.TimeLogger.GlobalTimeLogger.Start(MethodBase.GetCurrentMethod().Name, SourcePath);

            var proxyFactory = new ProxyFactory<ColorBarServiceClient, IColorBarService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location, methodName: MethodBase.GetCurrentMethod().Name);

            return proxyFactory.Invoke(() => serviceClient.GetJobCount(myChromaQa, colorBarId), Globals.Headers,
                () => Tools.TimeLogger.GlobalTimeLogger.Stop(), methodName: MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// The string the service reports for this color bar and lock options is passed back
        /// unchanged.
        /// </summary>
        static public string LockedBy(ChromaQA myChromaQa, int colorBarId, LockProperty options)
        {
            Tools.TimeLogger.GlobalTimeLogger.Start(MethodBase.GetCurrentMethod().Name, SourcePath);

            var proxyFactory = new ProxyFactory<ColorBarServiceClient, IColorBarService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location, methodName: MethodBase.GetCurrentMethod().Name);

            return proxyFactory.Invoke(() => serviceClient.LockedBy(myChromaQa, colorBarId, options), Globals.Headers,
                () => Tools.TimeLogger.GlobalTimeLogger.Stop(), methodName: MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Forwards to SelectXml, so the timer and client are labelled "SelectXml" rather than
        /// "Select", because GetCurrentMethod is evaluated inside SelectXml.
        /// </summary>
        static public ColorBar Select(ChromaQA myChromaQa, int colorBarId)
        {
            return SelectXml(myChromaQa, colorBarId);
        }
        static public ColorBar SelectXml(ChromaQA myChromaQa, int colorBarId)
        {
            Tools.TimeLogger.GlobalTimeLogger.Start(MethodBase.GetCurrentMethod().Name, SourcePath);

            var proxyFactory = new ProxyFactory<ColorBarServiceClient, IColorBarService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location, methodName: MethodBase.GetCurrentMethod().Name);

            // Built as a deferred Func so the remote call, decompression and XML parsing all run
            // inside Invoke. Decompress must wrap the reply before FromXml sees it, because the
            // service returns compressed data.
            Func<ColorBar> func = new Func<ColorBar>(() => Utility.Utility.FromXml<ColorBar>(Utility.Utility.Decompress(serviceClient.SelectXml(myChromaQa, colorBarId))));
            // GetCurrentMethod is evaluated here in SelectXml itself, not inside the lambda, so
            // the name passed is "SelectXml".
            return proxyFactory.Invoke(func, Globals.Headers, () => Tools.TimeLogger.GlobalTimeLogger.Stop(), methodName: MethodBase.GetCurrentMethod().Name);
        }

        static public ColorBar[] SelectAll(ChromaQA myChromaQa)
        {
            return SelectAllXml(myChromaQa);
        }

        static public ColorBar[] SelectAllXml(ChromaQA myChromaQa)
        {
            Tools.TimeLogger.GlobalTimeLogger.Start(MethodBase.GetCurrentMethod().Name, SourcePath);

            var proxyFactory = new ProxyFactory<ColorBarServiceClient, IColorBarService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location, methodName: MethodBase.GetCurrentMethod().Name);

            // The ?. makes a null result from FromXml yield a null array instead of throwing when
            // ColorBars is read.
            Func<ColorBar[]> func = new Func<ColorBar[]>(() => Utility.Utility.FromXml<ColorBarArray>(Utility.Utility.Decompress(serviceClient.SelectAllXml(myChromaQa)))?.ColorBars);
            return proxyFactory.Invoke(func, Globals.Headers, () => Tools.TimeLogger.GlobalTimeLogger.Stop(), methodName: MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Forwards to SelectAllLiteXml, so timing is recorded under that name.
        /// </summary>
        static public ColorBar[] SelectAllLite(ChromaQA myChromaQa)
        {
            return SelectAllLiteXml(myChromaQa);
        }

        static public ColorBar[] SelectAllLiteXml(ChromaQA myChromaQa)
        {
            Tools.TimeLogger.GlobalTimeLogger.Start(MethodBase.GetCurrentMethod().Name, SourcePath);

            var proxyFactory = new ProxyFactory<ColorBarServiceClient, IColorBarService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location, methodName: MethodBase.GetCurrentMethod().Name);

            // Calls the service's SelectAllXml operation and decodes the reply exactly as
            // SelectAllXml does, so the same remote operation serves both methods; only the timer
            // and client labels differ.
            Func<ColorBar[]> func = new Func<ColorBar[]>(() => Utility.Utility.FromXml<ColorBarArray>(Utility.Utility.Decompress(serviceClient.SelectAllXml(myChromaQa)))?.ColorBars);
            return proxyFactory.Invoke(func, Globals.Headers, () => Tools.TimeLogger.GlobalTimeLogger.Stop(), methodName: MethodBase.GetCurrentMethod().Name);
        }

        static public void Update(ChromaQA myChromaQa, ColorBar myColorBar)
        {
            Tools.TimeLogger.GlobalTimeLogger.Start(MethodBase.GetCurrentMethod().Name, SourcePath);

            var proxyFactory = new ProxyFactory<ColorBarServiceClient, IColorBarService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location, methodName: MethodBase.GetCurrentMethod().Name);

            // Sends the whole ColorBar together with the ChromaQA, and nothing is returned to the
            // caller. As in Delete, no methodName is passed to Invoke.
            proxyFactory.Invoke(() => serviceClient.Update(myChromaQa, myColorBar), Globals.Headers,
                () => Tools.TimeLogger.GlobalTimeLogger.Stop());
        }
    }
}
