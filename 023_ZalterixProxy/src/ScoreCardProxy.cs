/*
 * Client-side wrappers for the score card service, which add, delete, list, fetch one and update
 * score cards for a given ChromaQA context. Every method follows the same order. It starts the
 * global timer under the method name, builds a new ProxyFactory and client for
 * myChromaQa.Location, and then runs the service call through Invoke with Globals.Headers and a
 * callback that stops the timer. The ChromaQA object supplies the endpoint location and is also
 * sent with each request.
 */
using System.ServiceModel;
using System.Linq;
using Zalterix.Object;



using Zalterix.Proxy.ProxyTools;
using Zalterix.Proxy.Tools;

using Zalterix.Utility;


namespace Zalterix.Proxy
{
    public static class ScoreCardProxy
    {
        /// <summary>
        /// The int comes from the service's Add through Invoke, and this method does not inspect or
        /// change it.
        /// </summary>
        public static int Add(ChromaQA myChromaQa, ScoreCard myScoreCard)
        {
            

                TimeLogger.GlobalTimeLogger.Start("Add", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\ScoreCardProxy.cs");

        

            ProxyFactory<ScoreCardService.ScoreCardServiceClient, ScoreCardService.IScoreCardService>
                myFactory =
                    new ProxyFactory<ScoreCardService.ScoreCardServiceClient, ScoreCardService.IScoreCardService>();


            // CreateClient receives the same operation name that is used for the timer label and
            // for Invoke.
            ScoreCardService.ScoreCardServiceClient serviceClient = myFactory.CreateClient(myChromaQa.Location, null, "Add");

            // Both arguments are captured by the lambda, so the request is only made when Invoke
            // runs the delegate, not when this line builds it.
            return myFactory.Invoke(() => serviceClient.Add(myChromaQa,  myScoreCard), Globals.Headers, () =>
           {

               TimeLogger.GlobalTimeLogger.Stop();
           

            }, "Add");
        }



        /// <summary>
        /// Removes the score card with scoreCardId. The id is passed exactly as given, with no
        /// range check here, so zero or negative values reach the service unchanged.
        /// </summary>
        public static void Delete(
            ChromaQA myChromaQa, int scoreCardId)
        {
            

                TimeLogger.GlobalTimeLogger.Start("Delete", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\ScoreCardProxy.cs");

        

            ProxyFactory<ScoreCardService.ScoreCardServiceClient, ScoreCardService.IScoreCardService>
                myFactory =
                    new ProxyFactory<ScoreCardService.ScoreCardServiceClient, ScoreCardService.IScoreCardService>();


            ScoreCardService.ScoreCardServiceClient serviceClient =
                myFactory.CreateClient(myChromaQa.Location, null, "Delete");

            // This is a void operation, so the Invoke form used here returns nothing and is given
            // no operation name.
            myFactory.Invoke(() => serviceClient.Delete(myChromaQa, scoreCardId), Globals.Headers, () =>
            {

                TimeLogger.GlobalTimeLogger.Stop();
             

            });
        }

        /// <summary>
        /// Returns the array from the service for this context. Nothing here checks whether it is
        /// empty or null before handing it back.
        /// </summary>
        public static ScoreCard[] SelectAll(ChromaQA myChromaQa)
        {
            

                TimeLogger.GlobalTimeLogger.Start("SelectAll", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\ScoreCardProxy.cs");

        

            ProxyFactory<ScoreCardService.ScoreCardServiceClient, ScoreCardService.IScoreCardService>
                myFactory =
                    new ProxyFactory<ScoreCardService.ScoreCardServiceClient, ScoreCardService.IScoreCardService>();


            ScoreCardService.ScoreCardServiceClient serviceClient = myFactory.CreateClient(myChromaQa.Location, null, "SelectAll");

            return myFactory.Invoke(() => serviceClient.SelectAll(myChromaQa), Globals.Headers, () =>
            {

                TimeLogger.GlobalTimeLogger.Stop();
           

            }, "SelectAll");
        }

        /// <summary>
        /// Fetches one score card by id. The flow is the same as SelectAll, with scoreCardId added
        /// to the service call.
        /// </summary>
        public static ScoreCard Select(ChromaQA myChromaQa, int scoreCardId)
        {
           

                TimeLogger.GlobalTimeLogger.Start("Select", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\ScoreCardProxy.cs");

        

            ProxyFactory<ScoreCardService.ScoreCardServiceClient, ScoreCardService.IScoreCardService>
                myFactory =
                    new ProxyFactory<ScoreCardService.ScoreCardServiceClient, ScoreCardService.IScoreCardService>();


            ScoreCardService.ScoreCardServiceClient serviceClient = myFactory.CreateClient(myChromaQa.Location, null, "Select");

            return myFactory.Invoke(() => serviceClient.Select(myChromaQa, scoreCardId), Globals.Headers, () =>
            {

                TimeLogger.GlobalTimeLogger.Stop();
             

            }, "Select");
        }



        /// <summary>
        /// Sends the whole myScoreCard object to the service. No separate id is passed, so the
        /// record to change is identified only through myScoreCard.
        /// </summary>
        public static void Update(ChromaQA myChromaQa, ScoreCard myScoreCard)
        {
            

                TimeLogger.GlobalTimeLogger.Start("Update", "C:\\Users\\devuser\\source\\repos\\chromaqa\\ZalterixProxy\\ScoreCardProxy.cs");

        

            ProxyFactory<ScoreCardService.ScoreCardServiceClient, ScoreCardService.IScoreCardService>
                myFactory =
                    new ProxyFactory<ScoreCardService.ScoreCardServiceClient, ScoreCardService.IScoreCardService>();


            ScoreCardService.ScoreCardServiceClient serviceClient =
                myFactory.CreateClient(myChromaQa.Location, null, "Update");

            // The void form of Invoke gets no operation name here, matching Delete.
            myFactory.Invoke(() => serviceClient.Update(myChromaQa, myScoreCard), Globals.Headers, () =>
            {

                TimeLogger.GlobalTimeLogger.Stop();
             

            });
        }

    }

}
