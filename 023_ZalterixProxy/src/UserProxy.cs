/*
 * Client-side calls to the user service, covering account creation, login and logout, password
 * resets, lookups and a throttled online heartbeat. Most methods follow the same order: start the
 * global timer, build a one-off ProxyFactory and client for myChromaQa.Location, and run the call
 * through Invoke with Globals.Headers and a timer-stopping callback. Authenticate also copies an
 * Authentication header returned by the service into Globals.Headers, so later calls from any
 * proxy that sends Globals.Headers carry it. Online departs from the pattern in three ways: it
 * skips contexts with no user name, calls the service at most once every five minutes unless
 * forced, and gives its client a 30-second TimeSpan.
 */
using System;
using System.Linq;

using DaldaVex.Serialization;
using Zalterix.Object;

using Zalterix.Proxy.ProxyTools;
using Zalterix.Proxy.Tools;
using DaldaVex.Auth;

namespace Zalterix.Proxy
{
    public  static class UserProxy
    {

        /// <summary>
        /// Only userInteraction is sent to the service. Here myChromaQa supplies just the endpoint
        /// location, while the other methods in this class also send it with the request.
        /// </summary>
        public static void AddUserInteraction(ChromaQA myChromaQa,
            UserInteraction userInteraction)
        {
           

                TimeLogger.GlobalTimeLogger.Start("AddUserInteraction", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\UserProxy.cs");

    

            // A new factory is created on every call, so nothing carries over from one request to
            // the next, including IncomingHeaders.
            ProxyFactory<UserService.UserServiceClient, UserService.IUserService>
                myFactory =
                    new ProxyFactory<UserService.UserServiceClient, UserService.IUserService>();

            UserService.UserServiceClient serviceClient = myFactory.CreateClient(myChromaQa.Location, null, "AddUserInteraction");

            myFactory.Invoke(() => serviceClient.AddUserInteraction(userInteraction), Globals.Headers, () =>
            {

        
                    TimeLogger.GlobalTimeLogger.Stop();

            });

        }

        /// <summary>
        /// Creates the user remotely and returns nothing. It is the only void method in this class
        /// that still passes its operation name to Invoke.
        /// </summary>
        public static void Add(
            ChromaQA myChromaQa, User myUser)
        {
          

                TimeLogger.GlobalTimeLogger.Start("Add", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\UserProxy.cs");

    

            ProxyFactory<UserService.UserServiceClient, UserService.IUserService>
                myFactory =
                    new ProxyFactory<UserService.UserServiceClient, UserService.IUserService>();


            UserService.UserServiceClient serviceClient = myFactory.CreateClient(myChromaQa.Location, null, "Add");

            myFactory.Invoke(() => serviceClient.Add(myChromaQa,  myUser), Globals.Headers, () =>
            {

                TimeLogger.GlobalTimeLogger.Stop();
            

            }, "Add");
        }



        /// <summary>
        /// inserts a generic (login) user
        /// </summary>
        /// <param name="myChromaQa"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="userType"></param>

        public static User AddGenUser(
            ChromaQA myChromaQa, string username, string password, int userType)
        {


            TimeLogger.GlobalTimeLogger.Start("AddGenUser", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\UserProxy.cs");



            ProxyFactory<UserService.UserServiceClient, UserService.IUserService>
                myFactory =
                    new ProxyFactory<UserService.UserServiceClient, UserService.IUserService>();


            UserService.UserServiceClient serviceClient =
                myFactory.CreateClient(myChromaQa.Location, null, "AddGenUser");

            // Username, password and userType are sent exactly as given, with no empty or range
            // checks here. The User comes back from the service through Invoke.
            return myFactory.Invoke(() => serviceClient.AddGenUser(myChromaQa, username, password, userType), Globals.Headers,
                () =>
                {

                    TimeLogger.GlobalTimeLogger.Stop();


                }, "AddGenUser");
        }
        /// <summary>
        ///   Updates our credentials if the Access Service gave use a different getZalterix
        /// </summary>
        /// <returns></returns>
        public static User Authenticate(
            ChromaQA myChromaQa, string username, string password, string macAddress)
        {
            // The result is held in a local rather than returned at once, because the reply
            // headers are inspected after the call before the method returns.
            User returnValue;

            TimeLogger.GlobalTimeLogger.Start("Authenticate", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\UserProxy.cs");



            ProxyFactory<UserService.UserServiceClient, UserService.IUserService>
                myFactory =
                    new ProxyFactory<UserService.UserServiceClient, UserService.IUserService>();


            UserService.UserServiceClient serviceClient =
                myFactory.CreateClient(myChromaQa.Location, null, "Authenticate");


            // IncomingHeaders is read only after this call returns. If Invoke throws, the header
            // step below is never reached and Globals.Headers keeps its previous value.
            returnValue = myFactory.Invoke(() => serviceClient.Authenticate(myChromaQa, username, password,
                macAddress),
                Globals.Headers, () =>
                {

                    TimeLogger.GlobalTimeLogger.Stop();


                }, "Authenticate");


            // When the reply has no Authentication header, the stored value is left as it is, so a
            // reply without one does not erase credentials already held.
            if (myFactory.IncomingHeaders.Authentication != null)
            {
                // This overwrites the shared entry that every proxy call passing Globals.Headers
                // sends. The new value applies from the next request onward, not to the call that
                // just finished.
                Globals.Headers["Authentication"] = myFactory.IncomingHeaders.Authentication;
            }


            return returnValue;
        }

        /// <summary>
        /// Deletes the user with userId. The id goes to the service unchecked, so zero or negative
        /// values are passed through.
        /// </summary>
        public static void Delete(
            ChromaQA myChromaQa, int userId)
        {
            

                TimeLogger.GlobalTimeLogger.Start("Delete", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\UserProxy.cs");



            ProxyFactory<UserService.UserServiceClient, UserService.IUserService>
                myFactory =
                    new ProxyFactory<UserService.UserServiceClient, UserService.IUserService>();


            UserService.UserServiceClient serviceClient = myFactory.CreateClient(myChromaQa.Location, null,
                "Delete");

            myFactory.Invoke(() => serviceClient.Delete(myChromaQa, userId), Globals.Headers, () =>
            {

                TimeLogger.GlobalTimeLogger.Stop();


            });
        }


        /// <summary>
        ///     Forces logout for the specified User
        /// </summary>
        /// <param name="myChromaQa"></param>
        /// <param name="userId"></param>
        /// <returns>Number of rows affected</returns>
        public static int ForceLogout(
            ChromaQA myChromaQa, int userId)
        {
            

                TimeLogger.GlobalTimeLogger.Start("ForceLogout", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\UserProxy.cs");

    

            ProxyFactory<UserService.UserServiceClient, UserService.IUserService>
                myFactory =
                    new ProxyFactory<UserService.UserServiceClient, UserService.IUserService>();


            UserService.UserServiceClient serviceClient = myFactory.CreateClient(myChromaQa.Location, null,
                "ForceLogout");

            // The int from the service is returned through Invoke with no change here.
            return myFactory.Invoke(() => serviceClient.ForceLogout(myChromaQa, userId), Globals.Headers, () =>
            {

                TimeLogger.GlobalTimeLogger.Stop();


            }, "ForceLogout");
        }

        /// <summary>
        /// Unlike ForceLogout, this returns nothing, and the void form of Invoke gets no operation
        /// name.
        /// </summary>
        public static void Logout(
            ChromaQA myChromaQa, int userId)
        {


                TimeLogger.GlobalTimeLogger.Start("Logout", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\UserProxy.cs");

          

                ProxyFactory<UserService.UserServiceClient, UserService.IUserService>
                    myFactory =
                        new ProxyFactory<UserService.UserServiceClient, UserService.IUserService>();

                UserService.UserServiceClient serviceClient = myFactory.CreateClient(myChromaQa.Location, null, "Logout");

                myFactory.Invoke(() => serviceClient.Logout(myChromaQa, userId), Globals.Headers, () =>
                {

                    TimeLogger.GlobalTimeLogger.Stop();

                });
            
        }

        /// <summary>
        /// Records the time of the last heartbeat that IsTimeToCheckNetworkConnection let through.
        /// It starts at tick zero, so the first unforced check always passes, because the gap to
        /// the current time is far more than five minutes. The field is static, so its value is
        /// shared by every caller in the process.
        /// </summary>
        private static DateTime _sLastOnlineCheckTime = new DateTime(0);

        /// <summary>
        /// Throttle for Online. It returns true and records the time when forced, or when more than
        /// five minutes have passed since the last recorded check. For example, with the last check
        /// at 10:00, a call at 10:04 returns false and leaves the timestamp alone, while a call at
        /// 10:06 sees 6 &gt; 5, returns true and moves the timestamp to about 10:06.
        /// </summary>
        private static bool IsTimeToCheckNetworkConnection(bool forceNow)
        {
            var mySimpleDateTime = DateTime.Now;

            // A forced check also restarts the window, so the next unforced call has to wait a
            // full five minutes from this moment.
            if (forceNow == true)
            {
                _sLastOnlineCheckTime = mySimpleDateTime;
                return true;
            }

            // The comparison is strict, so exactly 5.0 minutes still returns false, and
            // TotalMinutes is fractional, so 5.01 passes.
            var retval = mySimpleDateTime.Subtract(_sLastOnlineCheckTime).TotalMinutes > 5;

            if (retval == true)
            {
                _sLastOnlineCheckTime = DateTime.Now;
            }

            return retval;
        }

        /// <summary>
        ///     Tells ZalterixChromaQ that the user is online
        /// </summary>
        /// <param name="myChromaQa"></param>
        /// <param name="callerName"></param>
        /// <param name="forceNow"></param>
        public static void Online(
            ChromaQA myChromaQa,
            string callerName = "",
            bool forceNow = false)
        {
         
            // A null or empty user name returns before the throttle is consulted, so such a
            // context never uses up the five-minute window for a later named user.
            if (myChromaQa.UserName == null || myChromaQa.UserName.Length == 0) return;

       
            // Returning here skips the service call entirely: no factory or client is created and
            // no request is sent.
            if (!IsTimeToCheckNetworkConnection(forceNow))
            {
                return;
            }

            ProxyFactory<UserService.UserServiceClient, UserService.IUserService>
                myFactory =
                    new ProxyFactory<UserService.UserServiceClient, UserService.IUserService>();


            // The 30-second TimeSpan goes in the slot where every other method in this class
            // passes null.
            UserService.UserServiceClient serviceClient = myFactory.CreateClient(myChromaQa.Location, 
                        new TimeSpan(0, 0, 30), "Online");
            
                myFactory.Invoke(() => serviceClient.Online(myChromaQa), Globals.Headers, () =>
                {

                   
                        TimeLogger.GlobalTimeLogger.Stop();

                });
            
        }



        /// <summary>
        /// Returns the ChromaQAProperty the service reports for userId. It runs on every call and
        /// is not limited by the five-minute throttle that Online uses.
        /// </summary>
        public static ChromaQAProperty OnlineStatus(
            ChromaQA myChromaQa, int userId)
        {
            

                TimeLogger.GlobalTimeLogger.Start("OnlineStatus", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\UserProxy.cs");



            ProxyFactory<UserService.UserServiceClient, UserService.IUserService>
                myFactory =
                    new ProxyFactory<UserService.UserServiceClient, UserService.IUserService>();


            UserService.UserServiceClient serviceClient = myFactory.CreateClient(myChromaQa.Location, null, "OnlineStatus");

            return myFactory.Invoke(() => serviceClient.OnlineStatus(myChromaQa, userId), Globals.Headers, () =>
            {

                TimeLogger.GlobalTimeLogger.Stop();


            }, "OnlineStatus");
        }


        /// <summary>
        /// Takes an accountId rather than a userId and sends no new password, so the value the
        /// reset sets is decided by the service.
        /// </summary>
        public static void ResetAdminPassword(
            ChromaQA myChromaQa, int accountId)
        {
            

                TimeLogger.GlobalTimeLogger.Start("ResetAdminPassword", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\UserProxy.cs");

    

            ProxyFactory<UserService.UserServiceClient, UserService.IUserService>
                myFactory =
                    new ProxyFactory<UserService.UserServiceClient, UserService.IUserService>();


            UserService.UserServiceClient serviceClient =
                myFactory.CreateClient(myChromaQa.Location, null, "ResetAdminPassword");

            myFactory.Invoke(() => serviceClient.ResetAdminPassword(myChromaQa, accountId), Globals.Headers, () =>
            {

                TimeLogger.GlobalTimeLogger.Stop();
                

            });
        }

        /// <summary>
        /// The new password string is forwarded exactly as given, and there is no null or empty
        /// check before it is sent.
        /// </summary>
        public static void ResetPassword(
            ChromaQA myChromaQa, int userId, string password)
        {
            

                TimeLogger.GlobalTimeLogger.Start("ResetPassword", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\UserProxy.cs");

    

            ProxyFactory<UserService.UserServiceClient, UserService.IUserService>
                myFactory =
                    new ProxyFactory<UserService.UserServiceClient, UserService.IUserService>();


            UserService.UserServiceClient serviceClient = myFactory.CreateClient(myChromaQa.Location, null, "ResetPassword");

            myFactory.Invoke(() => serviceClient.ResetPassword(myChromaQa, userId, password), Globals.Headers, () =>
            {

                TimeLogger.GlobalTimeLogger.Stop();
                

            });
        }

        /// <summary>
        /// Fetches one user by id. The result comes back through Invoke and is returned as is.
        /// </summary>
        public static User Select(
            ChromaQA myChromaQa, int userId)
        {
            

                TimeLogger.GlobalTimeLogger.Start("Select", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\UserProxy.cs");

    

            ProxyFactory<UserService.UserServiceClient, UserService.IUserService>
                myFactory =
                    new ProxyFactory<UserService.UserServiceClient, UserService.IUserService>();


            UserService.UserServiceClient serviceClient = myFactory.CreateClient(myChromaQa.Location, null, "Select");

            return myFactory.Invoke(() => serviceClient.Select(myChromaQa, userId), Globals.Headers, () =>
            {

                TimeLogger.GlobalTimeLogger.Stop();
             

            }, "Select");
        }

        /// <summary>
        /// getZalterix and showPassword default to false and are forwarded unchanged. The method
        /// adds no logic of its own around them.
        /// </summary>
        public static User GetUser(
            ChromaQA myChromaQa, string username, string password, bool getZalterix = false, 
            bool showPassword = false)
        {
            

                TimeLogger.GlobalTimeLogger.Start("GetUser", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\UserProxy.cs");

    

            ProxyFactory<UserService.UserServiceClient, UserService.IUserService>
                myFactory =
                    new ProxyFactory<UserService.UserServiceClient, UserService.IUserService>();


            UserService.UserServiceClient serviceClient = myFactory.CreateClient(myChromaQa.Location, null, "GetUser");

            return myFactory.Invoke(() => serviceClient.GetUser(myChromaQa, username, password, getZalterix,
                showPassword), Globals.Headers, () =>
                {

                    TimeLogger.GlobalTimeLogger.Stop();
                 

                }, "GetUser");
        }

        /// <summary>
        /// userType decides which service operation is called. Any value above 0 calls
        /// SelectAllByUserType, while the default 0 or a negative value calls SelectAll. For
        /// example, userType 2 asks only for users of that type, and userType 0 or -1 asks for all
        /// users.
        /// </summary>
        public static User[] SelectAll(
            ChromaQA myChromaQa, int userType = 0)
        {
            

                TimeLogger.GlobalTimeLogger.Start("SelectAll", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\UserProxy.cs");

    

            ProxyFactory<UserService.UserServiceClient, UserService.IUserService>
                myFactory =
                    new ProxyFactory<UserService.UserServiceClient, UserService.IUserService>();


            UserService.UserServiceClient serviceClient = myFactory.CreateClient(myChromaQa.Location, null, "SelectAll");

            return myFactory.Invoke(() =>
            {
                // The branch is chosen inside the delegate, so it is decided when Invoke runs it,
                // and both branches share the same headers, callback and operation name.
                return userType > 0 ? serviceClient.SelectAllByUserType(myChromaQa, userType) : serviceClient.SelectAll(myChromaQa);
            }, Globals.Headers, () =>
            {

                TimeLogger.GlobalTimeLogger.Stop();
           

            }, "SelectAll");
        }



        /// <summary>
        /// Returns the int id the service resolves from the given credentials. Unlike Authenticate,
        /// it reads no reply headers, so nothing in this method changes Globals.Headers.
        /// </summary>
        public static int SelectUserIdFromLoginCredentials(
            ChromaQA myChromaQa, string username, string password)
        {
          

                TimeLogger.GlobalTimeLogger.Start("SelectUserIdFromLoginCredentials", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\UserProxy.cs");

    

            ProxyFactory<UserService.UserServiceClient, UserService.IUserService>
                myFactory =
                    new ProxyFactory<UserService.UserServiceClient, UserService.IUserService>();


            UserService.UserServiceClient serviceClient =
                myFactory.CreateClient(myChromaQa.Location, null, "SelectUserIdFromLoginCredentials");

            return myFactory.Invoke(() => serviceClient.SelectUserIdFromLoginCredentials(myChromaQa, username, password),
                Globals.Headers,
                () =>
                {

                    TimeLogger.GlobalTimeLogger.Stop();


                }, "SelectUserIdFromLoginCredentials");
        }



        /// <summary>
        /// Sends the whole User object. No separate id is passed, so the record to change is
        /// identified only through myUser.
        /// </summary>
        public static void Update(ChromaQA myChromaQa, User myUser)
        {
         

                TimeLogger.GlobalTimeLogger.Start("Update", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\UserProxy.cs");

    

            ProxyFactory<UserService.UserServiceClient, UserService.IUserService>
                myFactory =
                    new ProxyFactory<UserService.UserServiceClient, UserService.IUserService>();


            UserService.UserServiceClient serviceClient = myFactory.CreateClient(myChromaQa.Location, null, "Update");

            // The void form of Invoke is used here and gets no operation name, unlike Add in this
            // class.
            myFactory.Invoke(() => serviceClient.Update(myChromaQa, myUser), Globals.Headers, () =>
            {

                TimeLogger.GlobalTimeLogger.Stop();
                

            });
        }
    }

}
