/*
 * Thin wrappers over the process color profile service. Each method builds a new factory and
 * client from the ChromaQA's Location and forwards one call through Invoke with Globals.Headers,
 * without timing. The ChromaQA supplies only the endpoint and is not passed to the service.
 */
using Zalterix.Object;
using Zalterix.Proxy.ProcessColorProfileService;
using Zalterix.Proxy.ProxyTools;

namespace Zalterix.Proxy;

public static class ProcessColorProfileServiceProxy
{
    /// <summary>
    /// Returns the int the service gives back for the created profile.
    /// </summary>
    public static int Create(ChromaQA myChromaQa, ProcessColorProfile processColorProfile)
    {
        var pf = new ProxyFactory<ProcessColorProfileServiceClient, IProcessColorProfileService>();
        var svc = pf.CreateClient(myChromaQa.Location);

        return pf.Invoke(() => svc.Create(processColorProfile),
                         Globals.Headers);
    }

    /// <summary>
    /// Returns the service's bool result unchanged; this wrapper does not act on it.
    /// </summary>
    public static bool Update(ChromaQA myChromaQa, ProcessColorProfile processColorProfile)
    {
        var pf = new ProxyFactory<ProcessColorProfileServiceClient, IProcessColorProfileService>();
        var svc = pf.CreateClient(myChromaQa.Location);

        return pf.Invoke(() => svc.Update(processColorProfile),
                         Globals.Headers);
    }


    public static ProcessColorProfile[] GetAll(ChromaQA myChromaQa)
    {
        var pf = new ProxyFactory<ProcessColorProfileServiceClient, IProcessColorProfileService>();
        var svc = pf.CreateClient(myChromaQa.Location);

        return pf.Invoke(() => svc.GetAll(),
                         Globals.Headers);
    }

    /// <summary>
    /// Deletes the profile by id and discards any result.
    /// </summary>
    public static void Delete(ChromaQA myChromaQa, int processColorProfileId)
    {
        var pf = new ProxyFactory<ProcessColorProfileServiceClient, IProcessColorProfileService>();
        var svc = pf.CreateClient(myChromaQa.Location);

        pf.Invoke(() => svc.Delete(processColorProfileId),
                  Globals.Headers);
    }
}
