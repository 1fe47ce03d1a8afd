using System.Runtime.CompilerServices;

// The colour library reads the weighting tables' white points; the tests check them.
[assembly: InternalsVisibleTo("Zalterix.ColorLibrary")]
[assembly: InternalsVisibleTo("DaldaVex.ColorUtilities.Tests")]
