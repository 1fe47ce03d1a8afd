/*
 * Adds, lists, updates and deletes ink cup sizes through the remote ink cup size service found at
 * the ChromaQA's Location. Each method starts the global time logger, creates its own ProxyFactory
 * and client, and passes Invoke the service call, Globals.Headers and a callback that stops the
 * logger.
 */
using System.ServiceModel;
using Zalterix.Object;
using Zalterix.Proxy.ProxyTools;
using Zalterix.Proxy.InkCupSizeService;
using Zalterix.Proxy.Tools;

namespace Zalterix.Proxy
{
    public static class InkCupSizeProxy
    {
        /// <summary>
        /// Returns the InkCupSize produced by the service's Add, so callers should use this return
        /// value rather than assuming the argument was changed.
        /// </summary>
        public static InkCupSize Add(ChromaQA myChromaQa, InkCupSize inkCupSize)
        {
            TimeLogger.GlobalTimeLogger.Start();

            var clientFactory = new ProxyFactory<InkCupSizeServiceClient, IInkCupSizeService>();
            var serviceClient = clientFactory.CreateClient(myChromaQa.Location);

            return clientFactory.Invoke(() =>
            {
                return serviceClient.Add(inkCupSize);
            }, Globals.Headers, () =>
            {
                TimeLogger.GlobalTimeLogger.Stop();
            });
        }

        /// <summary>
        /// The service's SelectAll takes no arguments, so the ChromaQA is used only to locate the
        /// service.
        /// </summary>
        public static InkCupSize[] SelectAll(ChromaQA myChromaQa)
        {
            TimeLogger.GlobalTimeLogger.Start();

            var clientFactory = new ProxyFactory<InkCupSizeServiceClient, IInkCupSizeService>();
            var serviceClient = clientFactory.CreateClient(myChromaQa.Location);

            return clientFactory.Invoke(() =>
            {
                return serviceClient.SelectAll();
            }, Globals.Headers, () =>
            {
                TimeLogger.GlobalTimeLogger.Stop();
            });
        }
        public static InkCupSize Update(ChromaQA myChromaQa, InkCupSize inkCupSize)
        {
            TimeLogger.GlobalTimeLogger.Start();

            var clientFactory = new ProxyFactory<InkCupSizeServiceClient, IInkCupSizeService>();
            var serviceClient = clientFactory.CreateClient(myChromaQa.Location);

            return clientFactory.Invoke(() =>
            {
                return serviceClient.Update(inkCupSize);
            }, Globals.Headers, () =>
            {
                TimeLogger.GlobalTimeLogger.Stop();
            });
        }

        /// <summary>
        /// Delete also returns an InkCupSize, the one produced by the service's Delete and passed
        /// back through Invoke.
        /// </summary>
        public static InkCupSize Delete(ChromaQA myChromaQa, InkCupSize inkCupSize)
        {
            TimeLogger.GlobalTimeLogger.Start();

            var clientFactory = new ProxyFactory<InkCupSizeServiceClient, IInkCupSizeService>();
            var serviceClient = clientFactory.CreateClient(myChromaQa.Location);

            return clientFactory.Invoke(() =>
            {
                return serviceClient.Delete(inkCupSize);
            }, Globals.Headers, () =>
            {
                TimeLogger.GlobalTimeLogger.Stop();
            });
        }
    }
}
