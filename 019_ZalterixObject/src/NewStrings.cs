using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Zalterix.Object
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[DebuggerNonUserCode]
	[CompilerGenerated]
	internal class NewStrings
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal static ResourceManager ResourceManager
		{
			[EditorBrowsable(EditorBrowsableState.Advanced)]
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("Zalterix.Object.NewStrings", typeof(NewStrings).Assembly);
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static string FilledInAtRunTime => ResourceManager.GetString("FilledInAtRunTime", resourceCulture);

		internal static string ProcessColorToneValue => ResourceManager.GetString("ProcessColorToneValue", resourceCulture);

		internal static string SpotColorToneValue => ResourceManager.GetString("SpotColorToneValue", resourceCulture);

		internal NewStrings()
		{
		}
	}
}
