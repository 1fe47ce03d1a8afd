/*
 * Forwards smart ink, colorant validation, spectral estimation and ink correction read/write
 * requests to the remote ink correction service at the location held by the given ChromaQA. All
 * seven methods follow one sequence: start the shared global time logger, build a new ProxyFactory
 * and client for that location, then give Invoke a lambda that makes the single service call, the
 * global headers, and a callback that stops the logger. No factory or client is kept between
 * calls, so the only state the methods share is TimeLogger.GlobalTimeLogger.
 */
using System.ServiceModel;
using Zalterix.Object;
using Zalterix.Proxy.ProxyTools;
using Zalterix.Proxy.InkCorrectionService;
using Zalterix.Object.SmartInk;
using Zalterix.Proxy.Tools;

namespace Zalterix.Proxy
{
    public static class InkCorrectionProxy
    {
        /// <summary>
        /// Returns whatever the service's RunSmartInk yields, passed back through Invoke; the timer
        /// started here is stopped only by the callback handed to Invoke.
        /// </summary>
        public static SmartInkResponse RunSmartInk(ChromaQA myChromaQa, SmartInkRequest request)
        {
            // Starting the timer before the client is created means the timed span covers client
            // creation as well as the remote call.
            TimeLogger.GlobalTimeLogger.Start();

            // A new factory is built on each call, and the same instance must be used for
            // CreateClient and for Invoke below.
            var clientFactory = new ProxyFactory<InkCorrectionServiceClient, IInkCorrectionService>();
            var serviceClient = clientFactory.CreateClient(myChromaQa.Location);

            return clientFactory.Invoke(() =>
            {
                return serviceClient.RunSmartInk(request);
            }, Globals.Headers, () =>
            {
                TimeLogger.GlobalTimeLogger.Stop();
            });
        }

        public static SmartInkColorantValidationResponse ValidateColorants(ChromaQA myChromaQa, SmartInkColorantValidationRequest request)
        {
            TimeLogger.GlobalTimeLogger.Start();

            var clientFactory = new ProxyFactory<InkCorrectionServiceClient, IInkCorrectionService>();
            var serviceClient = clientFactory.CreateClient(myChromaQa.Location);

            return clientFactory.Invoke(() =>
            {
                return serviceClient.ValidateColorants(request);
            }, Globals.Headers, () =>
            {
                TimeLogger.GlobalTimeLogger.Stop();
            });
        }

        public static SpectralEstimationResponse EstimateSpectral(ChromaQA myChromaQa, SpectralEstimationRequest request)
        {
            TimeLogger.GlobalTimeLogger.Start();

            var clientFactory = new ProxyFactory<InkCorrectionServiceClient, IInkCorrectionService>();
            var serviceClient = clientFactory.CreateClient(myChromaQa.Location);

            return clientFactory.Invoke(() =>
            {
                return serviceClient.EstimateSpectral(request);
            }, Globals.Headers, () =>
            {
                TimeLogger.GlobalTimeLogger.Stop();
            });
        }

        /// <summary>
        /// Unlike the request-based methods, this one also sends the ChromaQA itself to the
        /// service, along with the book id and the corrections array, and returns nothing.
        /// </summary>
        public static void UpdateForBook(ChromaQA myChromaQa, int bookId, InkCorrection[] inkCorrections)
        {
            TimeLogger.GlobalTimeLogger.Start();

            var clientFactory = new ProxyFactory<InkCorrectionServiceClient, IInkCorrectionService>();
            var serviceClient = clientFactory.CreateClient(myChromaQa.Location);

            clientFactory.Invoke(() =>
            {
                serviceClient.UpdateForBook(myChromaQa, bookId, inkCorrections);
            }, Globals.Headers, () =>
            {
                TimeLogger.GlobalTimeLogger.Stop();
            });
        }

        public static void UpdateForJob(ChromaQA myChromaQa, int jobId, InkCorrection[] inkCorrections)
        {
            TimeLogger.GlobalTimeLogger.Start();

            var clientFactory = new ProxyFactory<InkCorrectionServiceClient, IInkCorrectionService>();
            var serviceClient = clientFactory.CreateClient(myChromaQa.Location);

            clientFactory.Invoke(() =>
            {
                serviceClient.UpdateForJob(myChromaQa, jobId, inkCorrections);
            }, Globals.Headers, () =>
            {
                TimeLogger.GlobalTimeLogger.Stop();
            });
        }

        /// <summary>
        /// The ChromaQA is both the source of the service location and the only argument passed to
        /// the service.
        /// </summary>
        public static InkCorrection[] SelectForStandards(ChromaQA myChromaQa)
        {
            TimeLogger.GlobalTimeLogger.Start();

            var clientFactory = new ProxyFactory<InkCorrectionServiceClient, IInkCorrectionService>();
            var serviceClient = clientFactory.CreateClient(myChromaQa.Location);

            return clientFactory.Invoke(() =>
            {
                return serviceClient.SelectForStandards(myChromaQa);
            }, Globals.Headers, () =>
            {
                TimeLogger.GlobalTimeLogger.Stop();
            });
        }

        public static InkCorrection[] SelectForJob(ChromaQA myChromaQa, int jobId)
        {
            TimeLogger.GlobalTimeLogger.Start();

            var clientFactory = new ProxyFactory<InkCorrectionServiceClient, IInkCorrectionService>();
            var serviceClient = clientFactory.CreateClient(myChromaQa.Location);

            return clientFactory.Invoke(() =>
            {
                return serviceClient.SelectForJob(myChromaQa, jobId);
            }, Globals.Headers, () =>
            {
                TimeLogger.GlobalTimeLogger.Stop();
            });
        }
    }
}
