/*
 * Forwards CRUD requests for custom field definitions, and for the field maps and values attached
 * to jobs, to a remote field-type service. Every method follows the same path: start the shared
 * global timer under the method's label, build a fresh ProxyFactory and client for the ChromaQA's
 * Location, then pass the service call, Globals.Headers and a callback that stops the timer to
 * Invoke. No state is kept between calls apart from the global timer and headers. Add and Update
 * first sort the option list of SelectMenu fields.
 */
using Zalterix.Object;
using System;
using System.ServiceModel;
using Zalterix.Proxy.ProxyTools;
using Zalterix.Proxy.Tools;
using Zalterix.Utility;
using System.Collections.Generic;
using System.Linq;

namespace Zalterix.Proxy
{

    public static class JobFieldProxy
    {
        /// <summary>
        /// Returns whatever int the service's Add yields through Invoke; the object sent is the
        /// caller's own instance, so its reordered Values stay visible to the caller afterwards.
        /// </summary>
        public static int Add(ChromaQA myChromaQa, FieldType myCustomJobField)
        {
            //Special case - sort the values for SelectMenu types before saving
            if (myCustomJobField.JobFieldType == JobFieldType.SelectMenu)
            {
                // Sorting changes the caller's field: Values is replaced by a sorted copy, for
                // example {"Red","Blue","Green"} becomes {"Blue","Green","Red"} under the default
                // string comparer. A null Values throws from ToList before any service call.
                List<string> sortedList = myCustomJobField.Values.ToList();
                sortedList.Sort();
                myCustomJobField.Values = sortedList.ToArray();
            }
            // The timer starts only after sorting, so local sorting time is not included in the
            // timed span.
            TimeLogger.GlobalTimeLogger.Start("Add", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\FieldTypeProxy.cs");
            // A new factory and client are created on every call; nothing is cached across
            // methods.
            var proxyFactory = new ProxyFactory<FieldTypeService.FieldTypeServiceClient, FieldTypeService.IFieldTypeService>();
            // The client is addressed by the ChromaQA's Location, so callers must set it before
            // calling; the last argument reuses the method name as a label.
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location, null, "Add");
            // The lambda defers the remote call to Invoke, which also receives the headers and the
            // callback that ends the timing started above.
            var result = proxyFactory.Invoke<int>(() => serviceClient.Add(myChromaQa, myCustomJobField), Globals.Headers, () => { TimeLogger.GlobalTimeLogger.Stop(); return; }, methodName: "Add");
            return result;
        }

        /// <summary>
        /// Passes only the id to the service; the call returns nothing, so Invoke is used without a
        /// result type and without methodName.
        /// </summary>
        public static void Delete(ChromaQA myChromaQa, int customJobFieldId)
        {
            TimeLogger.GlobalTimeLogger.Start("Delete", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\FieldTypeProxy.cs");
            var proxyFactory = new ProxyFactory<FieldTypeService.FieldTypeServiceClient, FieldTypeService.IFieldTypeService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location, null, "Delete");
            proxyFactory.Invoke(() => serviceClient.Delete(myChromaQa, customJobFieldId), Globals.Headers, () => { TimeLogger.GlobalTimeLogger.Stop(); return; });
        }

        /// <summary>
        /// Fetches one field definition by id and returns the service's result as given by Invoke,
        /// without checking it.
        /// </summary>
        public static FieldType Select(ChromaQA myChromaQa, int customJobFieldId)
        {
            TimeLogger.GlobalTimeLogger.Start("Select", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\FieldTypeProxy.cs");
            var proxyFactory = new ProxyFactory<FieldTypeService.FieldTypeServiceClient, FieldTypeService.IFieldTypeService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location, null, "Select");
            var result = proxyFactory.Invoke<FieldType>(() => serviceClient.Select(myChromaQa, customJobFieldId), Globals.Headers, () => { TimeLogger.GlobalTimeLogger.Stop(); return; }, methodName: "Select");
            return result;
        }

        /// <summary>
        /// Returns the array from the service's SelectAll unchanged; the result type is inferred
        /// from the lambda.
        /// </summary>
        public static FieldType[] SelectAll(ChromaQA myChromaQa)
        {
            TimeLogger.GlobalTimeLogger.Start("SelectAll", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\FieldTypeProxy.cs");
            var proxyFactory = new ProxyFactory<FieldTypeService.FieldTypeServiceClient, FieldTypeService.IFieldTypeService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location, null, "SelectAll");
            var result = proxyFactory.Invoke(() => serviceClient.SelectAll(myChromaQa), Globals.Headers, () => { TimeLogger.GlobalTimeLogger.Stop(); return; }, methodName: "SelectAll");
            return result;
        }

        /// <summary>
        /// Same flow as SelectAll but asks the service for its color-field list instead.
        /// </summary>
        public static FieldType[] SelectAllColorFields(ChromaQA myChromaQa)
        {
            TimeLogger.GlobalTimeLogger.Start("SelectAllColorFields", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\FieldTypeProxy.cs");
            var proxyFactory = new ProxyFactory<FieldTypeService.FieldTypeServiceClient, FieldTypeService.IFieldTypeService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location, null, "SelectAllColorFields");
            var result = proxyFactory.Invoke(() => serviceClient.SelectAllColorFields(myChromaQa), Globals.Headers, () => { TimeLogger.GlobalTimeLogger.Stop(); return; }, methodName: "SelectAllColorFields");
            return result;
        }

        /// <summary>
        /// Applies the same SelectMenu sorting as Add before sending, so saved option lists come
        /// out in sorted order whichever path stores them.
        /// </summary>
        public static void Update(ChromaQA myChromaQa, FieldType myCustomJobField)
        {
            //Special case - sort the values for SelectMenu types before saving
            if (myCustomJobField.JobFieldType == JobFieldType.SelectMenu)
            {
                // Same in-place replacement as in Add, which means the caller's object holds
                // sorted values even if the update later fails.
                List<string> sortedList = myCustomJobField.Values.ToList();
                sortedList.Sort();
                myCustomJobField.Values = sortedList.ToArray();
            }
            TimeLogger.GlobalTimeLogger.Start("Update", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\FieldTypeProxy.cs");
            var proxyFactory = new ProxyFactory<FieldTypeService.FieldTypeServiceClient, FieldTypeService.IFieldTypeService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location, null, "Update");
            proxyFactory.Invoke(() => serviceClient.Update(myChromaQa, myCustomJobField), Globals.Headers, () => { TimeLogger.GlobalTimeLogger.Stop(); return; });
        }

        /// <summary>
        /// The xml string is forwarded untouched; its layout is defined by the service, not here.
        /// </summary>
        public static void UpdatePositions(ChromaQA myChromaQa, string xml)
        {
            TimeLogger.GlobalTimeLogger.Start("UpdatePositions", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\FieldTypeProxy.cs");
            var proxyFactory = new ProxyFactory<FieldTypeService.FieldTypeServiceClient, FieldTypeService.IFieldTypeService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location, null, "UpdatePositions");
            proxyFactory.Invoke(() => serviceClient.UpdatePositions(myChromaQa, xml), Globals.Headers, () => { TimeLogger.GlobalTimeLogger.Stop(); return; });
        }

        /// <summary>
        /// getValues and jobId go straight to the service, which decides what the returned
        /// JobCustomFieldData contains.
        /// </summary>
        public static JobCustomFieldData SelectJobCustomFieldData(ChromaQA myChromaQa, bool getValues, int jobId)
        {
            TimeLogger.GlobalTimeLogger.Start("SelectJobCustomFieldData", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\FieldTypeProxy.cs");
            var proxyFactory = new ProxyFactory<FieldTypeService.FieldTypeServiceClient, FieldTypeService.IFieldTypeService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location, null, "SelectJobCustomFieldData");
            var result = proxyFactory.Invoke(() => serviceClient.SelectJobCustomFieldData(myChromaQa, getValues, jobId), Globals.Headers, () => { TimeLogger.GlobalTimeLogger.Stop(); return; }, methodName: "SelectJobCustomFieldData");
            return result;
        }

        /// <summary>
        /// Sends a job-to-field map and returns the int the service gives back through Invoke.
        /// </summary>
        public static int AddJobCustomFieldMap(ChromaQA myChromaQa, JobCustomFieldMap jcfm)
        {
            TimeLogger.GlobalTimeLogger.Start("AddJobCustomFieldMap", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\FieldTypeProxy.cs");
            var proxyFactory = new ProxyFactory<FieldTypeService.FieldTypeServiceClient, FieldTypeService.IFieldTypeService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location, null, "AddJobCustomFieldMap");
            var result = proxyFactory.Invoke<int>(() => serviceClient.AddJobCustomFieldMap(myChromaQa, jcfm), Globals.Headers, () => { TimeLogger.GlobalTimeLogger.Stop(); return; }, methodName: "AddJobCustomFieldMap");
            return result;
        }
        /// <summary>
        /// Sends the changed map with no result; this method has no local checks or changes.
        /// </summary>
        public static void UpdateJobCustomFieldMap(ChromaQA myChromaQa, JobCustomFieldMap jcfm)
        {
            TimeLogger.GlobalTimeLogger.Start("UpdateJobCustomFieldMap", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\FieldTypeProxy.cs");
            var proxyFactory = new ProxyFactory<FieldTypeService.FieldTypeServiceClient, FieldTypeService.IFieldTypeService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location, null, "UpdateJobCustomFieldMap");
            proxyFactory.Invoke(() => serviceClient.UpdateJobCustomFieldMap(myChromaQa, jcfm), Globals.Headers, () => { TimeLogger.GlobalTimeLogger.Stop(); return; });
        }

        /// <summary>
        /// Adds one job field value and returns the service's int result; unlike field definitions,
        /// values are not sorted or changed here.
        /// </summary>
        public static int AddJobCustomFieldValue(ChromaQA myChromaQa, JobCustomFieldValue jcfv)
        {
            TimeLogger.GlobalTimeLogger.Start("AddJobCustomFieldValue", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\FieldTypeProxy.cs");
            var proxyFactory = new ProxyFactory<FieldTypeService.FieldTypeServiceClient, FieldTypeService.IFieldTypeService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location, null, "AddJobCustomFieldValue");
            var result = proxyFactory.Invoke<int>(() => serviceClient.AddJobCustomFieldValue(myChromaQa, jcfv), Globals.Headers, () => { TimeLogger.GlobalTimeLogger.Stop(); return; }, methodName: "AddJobCustomFieldValue");
            return result;
        }
        /// <summary>
        /// Forwards the value object as is; like the other void calls it passes no methodName to
        /// Invoke.
        /// </summary>
        public static void UpdateJobCustomFieldValue(ChromaQA myChromaQa, JobCustomFieldValue jcfv)
        {
            TimeLogger.GlobalTimeLogger.Start("UpdateJobCustomFieldValue", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\FieldTypeProxy.cs");
            var proxyFactory = new ProxyFactory<FieldTypeService.FieldTypeServiceClient, FieldTypeService.IFieldTypeService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location, null, "UpdateJobCustomFieldValue");
            proxyFactory.Invoke(() => serviceClient.UpdateJobCustomFieldValue(myChromaQa, jcfv), Globals.Headers, () => { TimeLogger.GlobalTimeLogger.Stop(); return; });
        }

        /// <summary>
        /// Takes only a job id, so the service alone decides which custom field records tied to
        /// that job are removed.
        /// </summary>
        public static void DeleteJobCustomFieldJob(ChromaQA myChromaQa, int jobId)
        {
            TimeLogger.GlobalTimeLogger.Start("DeleteJobCustomFieldJob", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\FieldTypeProxy.cs");
            var proxyFactory = new ProxyFactory<FieldTypeService.FieldTypeServiceClient, FieldTypeService.IFieldTypeService>();
            var serviceClient = proxyFactory.CreateClient(myChromaQa.Location, null, "DeleteJobCustomFieldJob");
            proxyFactory.Invoke(() => serviceClient.DeleteJobCustomFieldJob(myChromaQa, jobId), Globals.Headers, () => { TimeLogger.GlobalTimeLogger.Stop(); return; });
        }

    }
}
