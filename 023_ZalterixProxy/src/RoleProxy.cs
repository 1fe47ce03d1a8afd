using System.Xml.Serialization;
using Zalterix.Object;
using Zalterix.Proxy.ProxyTools;
using Zalterix.Proxy.RoleService;
using Zalterix.Proxy.Tools;
using DaldaVex.Serialization;

namespace Zalterix.Proxy
{
    #region public class RoleProxy

    /// <summary>
    /// Same call pattern as QueryProxy, but with RoleServiceClient. Each call builds its own
    /// factory and client, so no connection is kept between calls.
    /// </summary>
    public static class RoleProxy
    {
        /// <summary>
        /// Attempts to add a Role.
        /// Exceptions:
        ///    Zalterix.Utility.Exceptions.DuplicateRoleException
        /// </summary>
        /// <param name="myChromaQa">Object containing user and db information</param>
        /// <param name="myRole">New Role structure</param>
        /// <returns>int representing new RoleId or null</returns>
        public static int Add(ChromaQA myChromaQa, Role myRole)
        {
            // Returns the service's int as is; a duplicate role comes back as a service fault
            // through Invoke, never as null.
            TimeLogger.GlobalTimeLogger.Start();
            var proxyFactory = new ProxyFactory<RoleServiceClient, IRoleService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location);
            return proxyFactory.Invoke(() => serviceClient.Add(myChromaQa, myRole), Globals.Headers,
                () => TimeLogger.GlobalTimeLogger.Stop(), "Add");
        }

        /// <summary>
        /// Removes a Role
        /// </summary>
        /// <param name="myChromaQa">Object containing user and db information</param>
        /// <param name="roleId">Role id of record to be deleted</param>
        public static void Delete(ChromaQA myChromaQa, int roleId)
        {
            TimeLogger.GlobalTimeLogger.Start();
            var proxyFactory = new ProxyFactory<RoleServiceClient, IRoleService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location);
            // The role is found only by roleId; the summary notes no exceptions for a missing id.
            proxyFactory.Invoke(() => serviceClient.Delete(myChromaQa, roleId), Globals.Headers,
                () => TimeLogger.GlobalTimeLogger.Stop());
        }

        /// <summary>
        /// Selects all Roles from the database
        /// </summary>
        /// <param name="myChromaQa">Object containing user and db information</param>
        public static Role[] SelectAll(ChromaQA myChromaQa)
        {
            TimeLogger.GlobalTimeLogger.Start();
            var proxyFactory = new ProxyFactory<RoleServiceClient, IRoleService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location);
            return proxyFactory.Invoke(() => serviceClient.SelectAll(myChromaQa), Globals.Headers,
                () => TimeLogger.GlobalTimeLogger.Stop(), "SelectAll");
        }

        /// <summary>
        /// Updates a Roles record
        /// </summary>
        /// <param name="myChromaQa">Object containing user and db information</param>
        /// <param name="myRole">Role containing fields to update (Role Id should be the same as the the record you wish to update)</param>
        public static void Update(ChromaQA myChromaQa, Role myRole)
        {
            // The service matches the record by the Role's id, so the Role passed in must carry
            // the id of the row to change.
            TimeLogger.GlobalTimeLogger.Start();
            var proxyFactory = new ProxyFactory<RoleServiceClient, IRoleService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location);
            proxyFactory.Invoke(() => serviceClient.Update(myChromaQa, myRole), Globals.Headers,
                () => TimeLogger.GlobalTimeLogger.Stop());
        }
    }

    #endregion
}
