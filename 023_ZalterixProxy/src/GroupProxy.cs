/*
 * Wraps add, delete, select, select-all and update operations for Group records on a remote group
 * service as static methods. Each follows the same sequence: start the shared GlobalTimeLogger,
 * build a fresh ProxyFactory and client for the ChromaQA's Location, then run one service call
 * through Invoke with Globals.Headers and GlobalTimeLogger.Stop. The class holds no state.
 */
using Zalterix.Proxy.GroupService;
using Zalterix.Proxy.ProxyTools;
using static Zalterix.Proxy.Tools.TimeLogger;
using Zalterix.Object;
using System;
using System.ServiceModel;

namespace Zalterix.Proxy
{
    public static class GroupProxy
    {
        public static void Add(ChromaQA myChromaQa, Group myGroup)
        {
            GlobalTimeLogger.Start();
            var factory = new ProxyFactory<GroupServiceClient, IGroupService>();
            var serviceClient = factory.CreateClient(myChromaQa.Location, methodName: "Add");
            // Add returns nothing, so nothing here reports which id the new group received.
            factory.Invoke(() => serviceClient.Add(myChromaQa, myGroup), Globals.Headers, GlobalTimeLogger.Stop);
        }

        /// <summary>
        /// The groupId is passed straight to the service; no check for zero, negative or unknown
        /// ids is made here.
        /// </summary>
        public static void Delete(ChromaQA myChromaQa, Int32 groupId)
        {
            GlobalTimeLogger.Start();
            var factory = new ProxyFactory<GroupServiceClient, IGroupService>();
            var serviceClient = factory.CreateClient(myChromaQa.Location, methodName: "Delete");
            factory.Invoke(() => serviceClient.Delete(myChromaQa, groupId), Globals.Headers, GlobalTimeLogger.Stop);
        }
        
        public static Group Select(ChromaQA myChromaQa, Int32 groupId)
        {
            GlobalTimeLogger.Start();
            var factory = new ProxyFactory<GroupServiceClient, IGroupService>();
            var serviceClient = factory.CreateClient(myChromaQa.Location, methodName: "Select");
            // Returns whatever Group the service sends back for groupId, unchanged.
            return factory.Invoke(() => serviceClient.Select(myChromaQa, groupId), Globals.Headers,
                GlobalTimeLogger.Stop, methodName: "Select");
        }

        public static Group[] SelectAll(ChromaQA myChromaQa)
        {
            GlobalTimeLogger.Start();
            var factory = new ProxyFactory<GroupServiceClient, IGroupService>();
            var serviceClient = factory.CreateClient(myChromaQa.Location, methodName: "SelectAll");
            // The array comes back as Invoke returns it. Like Select, this call gives Invoke a
            // methodName, while Add, Delete and Update pass none.
            return factory.Invoke(() => serviceClient.SelectAll(myChromaQa), Globals.Headers,
                GlobalTimeLogger.Stop, methodName: "SelectAll");
        }

        public static void Update(ChromaQA myChromaQa, Group myGroup)
        {
            GlobalTimeLogger.Start();
            var factory = new ProxyFactory<GroupServiceClient, IGroupService>();
            var serviceClient = factory.CreateClient(myChromaQa.Location, methodName: "Update");
            // The whole Group object is sent in one call.
            factory.Invoke(() => serviceClient.Update(myChromaQa, myGroup), Globals.Headers, GlobalTimeLogger.Stop);
        } 
    }
}
