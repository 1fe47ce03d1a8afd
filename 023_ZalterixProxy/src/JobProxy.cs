/*
 * Static client-side wrappers for the remote job service. Each method starts the global time
 * logger and builds a fresh ProxyFactory and service client for the ChromaQA's Location. It then
 * runs one service call through Invoke, passing Globals.Headers and a callback that stops the
 * logger. Jobs go out as compressed XML (Add, Update) and come back as compressed DataSets that
 * are rebuilt into objects (Select, SelectByBatch). The measurement-set calls and the id/name list
 * pass their values straight through. No state is kept between calls apart from the global logger
 * and the shared headers.
 */
using System.Data;
using Zalterix.Object;
using Zalterix.Proxy.JobService;
using Zalterix.Proxy.ProxyTools;
using Zalterix.Proxy.Tools;
using Zalterix.Utility;

namespace Zalterix.Proxy;

public static class JobProxy
{
    /// <summary>
    /// Returns the id that AddXml hands back for the new job. The Job is serialized and compressed
    /// inside the delegate, so that work also runs under Invoke.
    /// </summary>
    public static int Add(ChromaQA myChromaQa, Job myJob)
    {
        // Started before the factory is built, so the measured span covers client creation as well
        // as the remote call. The matching Stop is the last argument given to Invoke.
        TimeLogger.GlobalTimeLogger.Start();

        // A new factory and client are made on every call, and nothing is cached between calls.
        var pf = new ProxyFactory<JobServiceClient, IJobService>();
        var svc = pf.CreateClient(myChromaQa.Location);

        return pf.Invoke(() =>
                         {
                             // The job is serialized to XML first and then compressed, and AddXml
                             // receives only the compressed form.
                             var xml = Utility.Utility.Compress(Utility.Utility.ObjectToXml<Job>(myJob));

                             var jobId = svc.AddXml(myChromaQa, xml);

                             return jobId;
                         },
                         Globals.Headers, () =>
                                          {
                                              TimeLogger.GlobalTimeLogger.Stop();

                                              return;
                                          });
    }

    /// <summary>
    /// Deletes the job by id. myChromaQa supplies the endpoint Location and is also sent to the
    /// service as an argument.
    /// </summary>
    public static void Delete(ChromaQA myChromaQa, int jobId)
    {
        TimeLogger.GlobalTimeLogger.Start();

        var pf = new ProxyFactory<JobServiceClient, IJobService>();
        var svc = pf.CreateClient(myChromaQa.Location);

        pf.Invoke(() =>
                  {
                      svc.Delete(myChromaQa, jobId);
                  },
                  Globals.Headers, () =>
                                   {
                                       TimeLogger.GlobalTimeLogger.Stop();

                                       return;
                                   });
    }

    /// <summary>
    /// Forwards the lock request and returns the service's integer result unchanged; this wrapper
    /// does not interpret the value.
    /// </summary>
    public static int Lock(ChromaQA myChromaQa, int jobId, LockProperty options)
    {
        TimeLogger.GlobalTimeLogger.Start();

        var pf = new ProxyFactory<JobServiceClient, IJobService>();
        var svc = pf.CreateClient(myChromaQa.Location);

        return pf.Invoke(() => svc.Lock(myChromaQa, jobId, options),
                         Globals.Headers, () =>
                                          {
                                              TimeLogger.GlobalTimeLogger.Stop();

                                              return;
                                          });
    }

    /// <summary>
    /// Returns the string the service reports for the job's lock, using the same LockProperty
    /// options that Lock takes.
    /// </summary>
    public static string LockedBy(ChromaQA myChromaQa, int jobId, LockProperty options)
    {
        TimeLogger.GlobalTimeLogger.Start();

        var pf = new ProxyFactory<JobServiceClient, IJobService>();
        var svc = pf.CreateClient(myChromaQa.Location);

        return pf.Invoke(() => svc.LockedBy(myChromaQa, jobId, options),
                         Globals.Headers, () =>
                                          {
                                              TimeLogger.GlobalTimeLogger.Stop();

                                              return;
                                          });
    }

    /// <summary>
    /// Fetches one job as a compressed DataSet, decompresses it, and rebuilds the Job with
    /// Job.LoadFromDataSet.
    /// </summary>
    public static Job Select(ChromaQA myChromaQa, int jobId)
    {
        TimeLogger.GlobalTimeLogger.Start();

        var pf = new ProxyFactory<JobServiceClient, IJobService>();
        var svc = pf.CreateClient(myChromaQa.Location);

        return pf.Invoke(() =>
                         {
                             var compressed = svc.SelectCompressedDataSet(myChromaQa, jobId);

                             // A null payload produces a null Job instead of a decompression
                             // attempt, so callers must check the result for null.
                             if(compressed == null)
                             {
                                 return null;
                             }

                             var ds = Utility.Utility.DecompressDataSet(compressed);

                             return Job.LoadFromDataSet(myChromaQa, ds);
                         },
                         Globals.Headers, () =>
                                          {
                                              TimeLogger.GlobalTimeLogger.Stop();

                                              return;
                                          });
    }

    /// <summary>
    /// Uses the same fetch, decompress and load steps as Select, but for a batch described by jbp.
    /// jbp is passed both to the service and to JobBatchResults.LoadFromDataSet.
    /// </summary>
    public static JobBatchResults SelectByBatch(ChromaQA myChromaQa, JobBatchParams jbp)
    {
        TimeLogger.GlobalTimeLogger.Start();

        var pf = new ProxyFactory<JobServiceClient, IJobService>();
        var svc = pf.CreateClient(myChromaQa.Location);

        return pf.Invoke(() =>
                         {
                             // Each of the three stages is wrapped in PerfTimer.Time under its own
                             // label, so the remote call, decompression and object loading are
                             // timed separately, inside the span the global logger measures.
                             var compressed = PerfTimer.Time("SelectByBatchAsCompressedDataSet", () => svc.SelectByBatchAsCompressedDataSet(myChromaQa, jbp));

                             // As in Select, a null payload returns null and skips both the
                             // decompression and the load timings.
                             if(compressed == null)
                             {
                                 return null;
                             }

                             var ds = PerfTimer.Time("DecompressDataSet", () => Utility.Utility.DecompressDataSet(compressed));

                             return  PerfTimer.Time("LoadFromDataSet", () => JobBatchResults.LoadFromDataSet(myChromaQa, jbp, ds));
                         },
                         Globals.Headers, () =>
                                          {
                                              TimeLogger.GlobalTimeLogger.Stop();

                                              return;
                                          });
    }

    /// <summary>
    /// Returns the DataTable from the service as it arrives, with no compression or decompression
    /// step.
    /// </summary>
    public static DataTable SelectAllJobIdNameList(ChromaQA myChromaQa)
    {
        TimeLogger.GlobalTimeLogger.Start();

        var pf = new ProxyFactory<JobServiceClient, IJobService>();
        var svc = pf.CreateClient(myChromaQa.Location);

        return pf.Invoke(() => svc.SelectAllJobIdNameList(myChromaQa),
                         Globals.Headers, () =>
                                          {
                                              TimeLogger.GlobalTimeLogger.Stop();

                                              return;
                                          });
    }

    /// <summary>
    /// Sends the changed job as compressed XML, the same encoding Add uses, but returns no result.
    /// </summary>
    public static void Update(ChromaQA myChromaQa, Job myJob)
    {
        TimeLogger.GlobalTimeLogger.Start();

        // Unlike Add, the XML is built and compressed here, before the factory and client exist
        // and outside the delegate given to Invoke.
        var xml = Utility.Utility.ObjectToXml<Job>(myJob);

        var compressedXml = Utility.Utility.Compress(xml);
        var pf = new ProxyFactory<JobServiceClient, IJobService>();
        var svc = pf.CreateClient(myChromaQa.Location);

        pf.Invoke(() => svc.UpdateXml(myChromaQa, compressedXml),
                  Globals.Headers, () =>
                                   {
                                       TimeLogger.GlobalTimeLogger.Stop();

                                       return;
                                   });
    }

    /// <summary>
    /// Returns the MeasurementSet the service yields for the id; no decompression is done on this
    /// side.
    /// </summary>
    public static MeasurementSet SelectMeasurementSet(ChromaQA myChromaQa, int measurementSetId)
    {
        TimeLogger.GlobalTimeLogger.Start();

        var pf = new ProxyFactory<JobServiceClient, IJobService>();
        var svc = pf.CreateClient(myChromaQa.Location);

        return pf.Invoke(() => svc.SelectMeasurementFromXml(myChromaQa, measurementSetId),
                         Globals.Headers, () =>
                                          {
                                              TimeLogger.GlobalTimeLogger.Stop();

                                              return;
                                          });
    }

    /// <summary>
    /// Returns the array from the service unchanged.
    /// </summary>
    public static MeasurementSet[] SelectAllMeasurementSet(ChromaQA myChromaQa)
    {
        TimeLogger.GlobalTimeLogger.Start();

        var pf = new ProxyFactory<JobServiceClient, IJobService>();
        var svc = pf.CreateClient(myChromaQa.Location);

        return pf.Invoke(() => svc.SelectAllMeasurementFromXml(myChromaQa),
                         Globals.Headers, () =>
                                          {
                                              TimeLogger.GlobalTimeLogger.Stop();

                                              return;
                                          });
    }

    /// <summary>
    /// The MeasurementSet object is passed directly, so this code does no XML serialization or
    /// compression despite the service method's name. The service's int result is returned as is.
    /// </summary>
    public static int AddMeasurementSet(ChromaQA myChromaQa, MeasurementSet ms)
    {
        TimeLogger.GlobalTimeLogger.Start();

        var pf = new ProxyFactory<JobServiceClient, IJobService>();
        var svc = pf.CreateClient(myChromaQa.Location);

        return pf.Invoke(() => svc.AddMeasurementSetXml(myChromaQa, ms),
                         Globals.Headers, () =>
                                          {
                                              TimeLogger.GlobalTimeLogger.Stop();

                                              return;
                                          });
    }

    /// <summary>
    /// Passes the object straight to UpdateMeasurementSetXml, just as AddMeasurementSet does, and
    /// returns nothing.
    /// </summary>
    public static void UpdateMeasurementSet(ChromaQA myChromaQa, MeasurementSet ms)
    {
        TimeLogger.GlobalTimeLogger.Start();

        var pf = new ProxyFactory<JobServiceClient, IJobService>();
        var svc = pf.CreateClient(myChromaQa.Location);

        pf.Invoke(() => svc.UpdateMeasurementSetXml(myChromaQa, ms),
                  Globals.Headers, () =>
                                   {
                                       TimeLogger.GlobalTimeLogger.Stop();

                                       return;
                                   });
    }

    /// <summary>
    /// Deletes by id through DeleteMeasurementSetXml; only the id and the ChromaQA are sent.
    /// </summary>
    public static void DeleteMeasurementSet(ChromaQA myChromaQa, int measurementSetId)
    {
        TimeLogger.GlobalTimeLogger.Start();

        var pf = new ProxyFactory<JobServiceClient, IJobService>();
        var svc = pf.CreateClient(myChromaQa.Location);

        pf.Invoke(() => svc.DeleteMeasurementSetXml(myChromaQa, measurementSetId),
                  Globals.Headers, () =>
                                   {
                                       TimeLogger.GlobalTimeLogger.Stop();

                                       return;
                                   });
    }
}
