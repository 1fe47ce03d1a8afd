/*
 * Sends smart ink and colorant set alerts to the remote notification service, and fetches or
 * acknowledges alerts. The two push methods time their call with the global time logger and check
 * the HTTP status returned by the service. GetAlerts and ReceivedAlert pass no stop callback and
 * do not touch the logger. Each method creates its own ProxyFactory and client from the ChromaQA's
 * Location and sends Globals.Headers.
 */
using System;
using System.ServiceModel;
using Zalterix.Object;
using Zalterix.Object.Notification;
using Zalterix.Object.Notification.Teams;
using Zalterix.Proxy.NotificationService;
using Zalterix.Proxy.ProxyTools;
using Zalterix.Proxy.Tools;

namespace Zalterix.Proxy
{
    public static class NotificationProxy
    {

        public static void PushSmartInkAlert(ChromaQA myChromaQa, BaseSmartInkAlertArgs args)
        {
            TimeLogger.GlobalTimeLogger.Start();

            var clientFactory = new ProxyFactory<NotificationServiceClient, INotificationService>();
            var serviceClient = clientFactory.CreateClient(myChromaQa.Location);

            clientFactory.Invoke(() =>
            {
                var response = serviceClient.PushSmartInkAlert(args);

                // A non-OK status is only written to the console and this lambda does not throw
                // for it, so the caller gets no signal that the push failed.
                if(response != System.Net.HttpStatusCode.OK)
                    Console.WriteLine(string.Format("FAIL {0} {1}.{2}", response, "NotificationProxy", "PushSmartInkAlert"));
            }, Globals.Headers, () =>
            {
                TimeLogger.GlobalTimeLogger.Stop();
            });
        }
        public static void PushSmartInkColorantSetValidationAlert(ChromaQA myChromaQa, ColorantSetValidationAlertArgs args)
        {
            TimeLogger.GlobalTimeLogger.Start();

            var clientFactory = new ProxyFactory<NotificationServiceClient, INotificationService>();
            var serviceClient = clientFactory.CreateClient(myChromaQa.Location);

            clientFactory.Invoke(() =>
            {
                // The service operation called here is PushSmartInkColorantVerificationAlert,
                // while the console message below names this proxy method instead.
                var response = serviceClient.PushSmartInkColorantVerificationAlert(args);

                if (response != System.Net.HttpStatusCode.OK)
                    Console.WriteLine(string.Format("FAIL {0} {1}.{2}", response, "NotificationProxy", "PushSmartInkColorantSetValidationAlert"));
            }, Globals.Headers, () =>
            {
                TimeLogger.GlobalTimeLogger.Stop();
            });
        }

        public static AlertMessage[] GetAlerts(ChromaQA myChromaQa)
        {
            var clientFactory = new ProxyFactory<NotificationServiceClient, INotificationService>();
            var serviceClient = clientFactory.CreateClient(myChromaQa.Location);

            return clientFactory.Invoke(() =>
            {
                return serviceClient.GetAlerts();
            }, Globals.Headers);
        }
        
        /// <summary>
        /// The deliveryTargetId is passed on unchanged. Nothing is returned, and unlike the push
        /// methods, no status is checked.
        /// </summary>
        public static void ReceivedAlert(ChromaQA myChromaQa, int deliveryTargetId)
        {
            var clientFactory = new ProxyFactory<NotificationServiceClient, INotificationService>();
            var serviceClient = clientFactory.CreateClient(myChromaQa.Location);

            clientFactory.Invoke(() =>
            {
                serviceClient.ReceivedAlert(deliveryTargetId);
            }, Globals.Headers);
        }
    }
}
