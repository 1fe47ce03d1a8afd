using Xunit;

namespace ColorDatabaseServer.Tests
{
    [Collection("ColorDatabaseServer")]
    public class ServerTests : IClassFixture<ServerAndClient>
    {
        private readonly ServerAndClient _s;

        public ServerTests(ServerAndClient s)
        {
            _s = s;
        }

        [Fact]
        public void SignInWithAWrongPasswordIsRefused()
        {
            Assert.Equal("Failed", _s.Client.SignIn(_s.Url, ServerAndClient.AdminName, "wrong"));
        }

        [Fact]
        public void AJobAddedIsSelectedBackWithItsFields()
        {
            Assert.Equal("OK", _s.Client.SignIn(_s.Url, ServerAndClient.AdminName, ServerAndClient.AdminPassword));
            Assert.Equal("Carton run|SpectroEdge|True|Cyan", _s.Client.AddAndSelectJob("Carton run"));
        }

        [Fact]
        public void AColourBookStoredIsListed()
        {
            Assert.Equal("OK", _s.Client.SignIn(_s.Url, ServerAndClient.AdminName, ServerAndClient.AdminPassword));
            Assert.Equal("Gravure set:2|Red,Blue", _s.Client.StoreAndListBook("Gravure set"));
        }

        [Fact]
        public void AQueryReturnsTheHelperFieldsItsFieldsNeed()
        {
            Assert.Equal("OK", _s.Client.SignIn(_s.Url, ServerAndClient.AdminName, ServerAndClient.AdminPassword));
            Assert.Equal("(Job Id Ref),Job Score,(IsPantoneLive Ref),(Production Score Passed Value)|7,80,1,1;7,80,0,1", _s.Client.QueryJobScores(7));
        }

        [Fact]
        public void TheLicenceComesBackNotActivated()
        {
            Assert.Equal("False|True|1", _s.Client.LicenceInfo(_s.Url));
        }
    }

    [Collection("ColorDatabaseServer")]
    public class DataFolderTests
    {
        [Fact]
        public void WhatAServerWithADataFolderStoredIsThereAfterARestart()
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ColorDatabaseServer.Tests." + System.Guid.NewGuid().ToString("N"));
            try
            {
                int id;
                using (var first = new ServerAndClient(folder))
                {
                    first.Client.SignIn(first.Url, ServerAndClient.AdminName, ServerAndClient.AdminPassword);
                    id = first.Client.AddJob("Kept job");
                }
                using (var second = new ServerAndClient(folder))
                {
                    Assert.Equal("OK", second.Client.SignIn(second.Url, ServerAndClient.AdminName, ServerAndClient.AdminPassword));
                    Assert.Equal("Kept job", second.Client.JobName(id));
                }
            }
            finally
            {
                System.IO.Directory.Delete(folder, true);
            }
        }
    }
}
