using System.Runtime.CompilerServices;

// The curve file readers and writers are internal; their tests sit in the test assembly.
[assembly: InternalsVisibleTo("Zalterix.CommonControls.Tests")]
