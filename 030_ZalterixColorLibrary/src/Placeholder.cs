namespace Zalterix.ColorLibrary { internal class _P {} }
namespace Zalterix.ColorLibrary.Spectral { internal class _P {} }
namespace Zalterix.ColorLibrary.Extended { internal class _P {} }
