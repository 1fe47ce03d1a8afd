using System.IO;
using Xunit;

namespace Zalterix.Vision.Data.Tests
{
    public class FileManagerTests
    {
        [Fact]
        public void MoveFilesMovesTheFilesButNotTheSubfolders()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string from = Path.Combine(root, "from");
            string to = Path.Combine(root, "to");
            Directory.CreateDirectory(Path.Combine(from, "sub"));
            Directory.CreateDirectory(to);
            File.WriteAllText(Path.Combine(from, "a.csv"), "1");
            File.WriteAllText(Path.Combine(from, "b.jpg"), "2");
            try
            {
                int moved = FileManager.MoveFiles(from, to);

                Assert.Equal(2, moved);
                Assert.Equal("1", File.ReadAllText(Path.Combine(to, "a.csv")));
                Assert.True(File.Exists(Path.Combine(to, "b.jpg")));
                Assert.Empty(Directory.GetFiles(from));
                Assert.True(Directory.Exists(Path.Combine(from, "sub")));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
