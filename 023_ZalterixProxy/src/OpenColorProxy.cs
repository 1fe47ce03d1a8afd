/*
 * Thin wrappers over the OpenColor configuration service. Each method builds a new factory and
 * client for the ChromaQA's Location and runs one call through Invoke with Globals.Headers. Unlike
 * the job wrappers, no time logger is started, and the ChromaQA is used only for its Location and
 * is never sent to the service.
 */
using Zalterix.Object;
using Zalterix.Proxy.OpenColorService;
using Zalterix.Proxy.ProxyTools;

namespace Zalterix.Proxy;

public static class OpenColorProxy
{
    public static OpenColorServerConfig AddConfig(ChromaQA myChromaQa, OpenColorServerConfig config)
    {
        var pf = new ProxyFactory<OpenColorServiceClient, IOpenColorService>();
        var svc = pf.CreateClient(myChromaQa.Location);

        return pf.Invoke(() => svc.AddConfig(config),
                         Globals.Headers);
    }

    /// <summary>
    /// Deletes all the given ids in one service call, passing the array unchanged.
    /// </summary>
    public static void DeleteConfigs(ChromaQA myChromaQa, int[] configIds)
    {
        var pf = new ProxyFactory<OpenColorServiceClient, IOpenColorService>();
        var svc = pf.CreateClient(myChromaQa.Location);

        pf.Invoke(() => svc.DeleteConfigs(configIds),
                  Globals.Headers);
    }


    /// <summary>
    /// Returns the configuration object the service sends back, not the one passed in.
    /// </summary>
    public static OpenColorServerConfig UpdateConfig(ChromaQA myChromaQa, OpenColorServerConfig config)
    {
        var pf = new ProxyFactory<OpenColorServiceClient, IOpenColorService>();
        var svc = pf.CreateClient(myChromaQa.Location);

        return pf.Invoke(() => svc.UpdateConfig(config),
                         Globals.Headers);
    }

    public static OpenColorServerConfig[] GetAllConfigs(ChromaQA myChromaQa)
    {
        var pf = new ProxyFactory<OpenColorServiceClient, IOpenColorService>();
        var svc = pf.CreateClient(myChromaQa.Location);

        return pf.Invoke(() => svc.GetAll(),
                         Globals.Headers);
    }
}
