// Stand-in for the colour database server: the user service (sign-in, users, online state).
namespace ColorDatabaseServer
{
    using System;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using Zalterix.Object;
    using Zalterix.Proxy.UserService;

    internal sealed class UserService : ServiceBase, IUserService
    {
        /// <summary>
        /// A user seen within this time counts as online.
        /// </summary>
        private static readonly TimeSpan OnlineWindow = TimeSpan.FromMinutes(10);

        public UserService(Database db) : base(db)
        {
        }

        /// <summary>
        /// The first user, given on the command line: an administrator in the role
        /// "Administrator" (every access field full) and the group "Default". Only made while the
        /// store holds no user.
        /// </summary>
        internal static void AddFirstUser(Database db, string userName, string password)
        {
            if (db.Users.All.Any() || string.IsNullOrEmpty(userName))
                return;

            var role = new Role { Name = "Administrator", Description = "Administrator" };
            foreach (var property in typeof(Role).GetProperties().Where(p => p.PropertyType == typeof(int) && p.CanWrite && p.Name.EndsWith("Access")))
                property.SetValue(role, (int)Role.AccessType.full);
            db.Roles.Add(role);

            var group = db.Groups.All.FirstOrDefault() ?? new Group { Name = "Default" };
            if (group.Id <= 0)
                db.Groups.Add(group);

            db.Users.Add(new User
            {
                Name = userName,
                Password = password ?? string.Empty,
                CreateDate = DateTime.Now,
                Roles = new[] { role },
                Groups = new[] { group },
            });
        }

        private User FindByCredentials(string userName, string password)
        {
            return Db.Users.All.FirstOrDefault(u => string.Equals(u.Name, userName, StringComparison.OrdinalIgnoreCase)
                                                   && u.Password == (password ?? string.Empty));
        }

        private static bool IsOnline(Database db, int userId)
        {
            DateTime seen;
            return db.Online.TryGetValue(userId, out seen) && DateTime.UtcNow - seen < OnlineWindow;
        }

        /// <summary>
        /// The user as handed out: its roles and groups as they are stored now, its online state,
        /// and its password only when asked for.
        /// </summary>
        internal static User Out(Database db, User stored, bool withPassword = false)
        {
            if (stored == null)
                return null;
            User user = Database.Copy(stored);
            user.Roles = (user.Roles ?? new Role[0]).Where(r => r != null).Select(r => Database.Copy(db.Roles.Get(r.Id))).Where(r => r != null).ToArray();
            user.Groups = (user.Groups ?? new Group[0]).Where(g => g != null).Select(g => Database.Copy(db.Groups.Get(g.Id))).Where(g => g != null).ToArray();
            user.IsOnline = IsOnline(db, user.Id);
            if (!withPassword)
                user.Password = null;
            return user;
        }

        public void AddUserInteraction(UserInteraction userInteraction)
        {
            lock (Db.Sync)
            {
                User caller = Caller();
                Db.Owned.Add(new OwnedRecord { Kind = "UserInteraction", OwnerId = caller.Id, Xml = Database.ToXml(userInteraction) });
            }
        }

        public int Add(ChromaQA myChromaQa, User myUser)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                if (Db.Users.All.Any(u => string.Equals(u.Name, myUser.Name, StringComparison.OrdinalIgnoreCase)))
                    throw new FaultException("A user named " + myUser.Name + " exists already");
                myUser.CreateDate = DateTime.Now;
                return Db.Users.Add(myUser);
            }
        }

        public User AddGenUser(ChromaQA myChromaQa, string userName, string password, int userType)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                var user = new User { Name = userName, Password = password, UserType = (UserType)userType, CreateDate = DateTime.Now };
                Db.Users.Add(user);
                return Out(Db, user, true);
            }
        }

        /// <summary>
        /// Signs a user in. A wrong name or password gives a user with AuthorizationStatus Failed
        /// (the status the program reads as a wrong name or password); a right one gives the user with status OK, and the
        /// session token in the reply's "Authentication" header.
        /// </summary>
        public User Authenticate(ChromaQA myChromaQa, string userName, string password, string macAddress)
        {
            lock (Db.Sync)
            {
                User stored = FindByCredentials(userName, password);
                if (stored == null)
                    return new User { Name = userName, AuthorizationStatus = AuthorizationResult.Failed };

                string token = Guid.NewGuid().ToString("N");
                Db.Sessions[token] = stored.Id;
                Db.LastSignedIn = stored.Id;
                Db.Online[stored.Id] = DateTime.UtcNow;
                stored.LastLoginDate = DateTime.Now;
                Db.Users.Save();
                OperationContext.Current.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader("Authentication", string.Empty, token));

                User user = Out(Db, stored);
                user.AuthorizationStatus = AuthorizationResult.OK;
                return user;
            }
        }

        public User GetUser(ChromaQA myChromaQa, string username, string password, bool getZalterix, bool showPassword)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                return Out(Db, FindByCredentials(username, password), showPassword);
            }
        }

        public void Delete(ChromaQA myChromaQa, int userId)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                Db.Users.Delete(userId);
                EndSessions(userId);
            }
        }

        private int EndSessions(int userId)
        {
            string[] tokens = Db.Sessions.Where(s => s.Value == userId).Select(s => s.Key).ToArray();
            foreach (string token in tokens)
                Db.Sessions.Remove(token);
            Db.Online.Remove(userId);
            return tokens.Length;
        }

        public int ForceLogout(ChromaQA myChromaQa, int userId)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                return EndSessions(userId);
            }
        }

        public int SelectUserIdFromLoginCredentials(ChromaQA myChromaQa, string userName, string password)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                User user = FindByCredentials(userName, password);
                return user == null ? -1 : user.Id;
            }
        }

        /// <summary>
        /// Ends the user's sessions. The program force-logs-out the user before it logs out, so
        /// a user with no session left has nothing to end (and no session to call with).
        /// </summary>
        public void Logout(ChromaQA myChromaQa, int userId)
        {
            lock (Db.Sync)
            {
                if (!Db.Sessions.ContainsValue(userId))
                    return;
                Caller(myChromaQa);
                EndSessions(userId);
            }
        }

        public void Online(ChromaQA myChromaQa)
        {
            lock (Db.Sync)
                Caller(myChromaQa);
        }

        public ChromaQAProperty OnlineStatus(ChromaQA myChromaQa, int userId)
        {
            throw new NotImplementedException();
        }

        public void ResetAdminPassword(ChromaQA myChromaQa, int accountId)
        {
            throw new NotImplementedException();
        }

        public void ResetPassword(ChromaQA myChromaQa, int userId, string password)
        {
            throw new NotImplementedException();
        }

        public User Select(ChromaQA myChromaQa, int userId)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                return Out(Db, Db.Users.Get(userId));
            }
        }

        public User[] SelectAll(ChromaQA myChromaQa)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                return Db.Users.All.Select(u => Out(Db, u)).ToArray();
            }
        }

        public User[] SelectAllByUserType(ChromaQA myChromaQa, int userType)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                return Db.Users.All.Where(u => (int)u.UserType == userType).Select(u => Out(Db, u)).ToArray();
            }
        }

        /// <summary>
        /// Replaces the user; an empty password keeps the stored one (users are handed out
        /// without their passwords).
        /// </summary>
        public void Update(ChromaQA myChromaQa, User myUser)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                User stored = Db.Users.Get(myUser.Id);
                if (stored == null)
                    throw NotFound("User", myUser.Id);
                if (string.IsNullOrEmpty(myUser.Password))
                    myUser.Password = stored.Password;
                myUser.AuthorizationStatus = AuthorizationResult.OK;
                Db.Users.Put(myUser);
            }
        }
    }
}
