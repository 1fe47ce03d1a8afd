namespace Dradevio.CMMISDK.API { public static partial class CMMISDK_API {} public static partial class CMMISDK_JIG_API {} }
