/*
 * Exposes the anilox lookup table operations with the same loop used by the account client: each
 * pass checks FactoryDisabled, calls the service through Proxy.RetryAction, and repeats while
 * ResetChannelFactory returns true. Add, Update and Delete each return the table object the
 * service sends back, and every method returns null when the factory is disabled or no pass stored
 * a result.
 */
namespace Zalterix.Proxy.AniloxService
{
    using System.ServiceModel;

    /// <summary>
    /// Proxy for Anilox service.
    /// </summary>
    internal sealed partial class AniloxServiceClient : DaldaVex.ProxyFactory.RedundantWcfProxy<AniloxServiceClient, IAniloxService>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AniloxServiceClient"/> class
        /// </summary>
        public AniloxServiceClient()
            : base()
        {
        }

        /// <summary>
        /// Takes no arguments; the service decides which lookup rows belong to the caller.
        /// </summary>
        public Zalterix.Object.AniloxLookupTable[] SelectForUser()
        {
            Zalterix.Object.AniloxLookupTable[] aniloxLookupList = null;
            do
            {
                if (this.FactoryDisabled)
                {
                    return aniloxLookupList;
                }

                Proxy.RetryAction(() => aniloxLookupList = Proxy.SelectForUser());
            }
            while (this.ResetChannelFactory());
            return aniloxLookupList;
        }

        /// <summary>
        /// Returns the table object from the service response rather than the one passed in, or
        /// null.
        /// </summary>
        public Zalterix.Object.AniloxLookupTable Add(Zalterix.Object.AniloxLookupTable aniloxLookupTable)
        {
            Zalterix.Object.AniloxLookupTable aniloxLookupTableReturn = null;
            do
            {
                if (this.FactoryDisabled)
                {
                    return null;
                }

                Proxy.RetryAction(() => aniloxLookupTableReturn = Proxy.Add(aniloxLookupTable));
            }
            while (this.ResetChannelFactory());

            return aniloxLookupTableReturn;
        }

        public Zalterix.Object.AniloxLookupTable Update(Zalterix.Object.AniloxLookupTable aniloxLookupTable)
        {
            Zalterix.Object.AniloxLookupTable aniloxLookupTableReturn = null;
            do
            {
                if (this.FactoryDisabled)
                {
                    return null;
                }

                Proxy.RetryAction(() => aniloxLookupTableReturn = Proxy.Update(aniloxLookupTable));
            }
            while (this.ResetChannelFactory());
            return aniloxLookupTableReturn;
        }

        /// <summary>
        /// Delete also returns an AniloxLookupTable from the service, null when disabled.
        /// </summary>
        public Zalterix.Object.AniloxLookupTable Delete(Zalterix.Object.AniloxLookupTable aniloxLookupTable)
        {
            Zalterix.Object.AniloxLookupTable aniloxLookupTableReturn = null;
            do
            {
                if (this.FactoryDisabled)
                {
                    return null;
                }

                Proxy.RetryAction(() => aniloxLookupTableReturn = Proxy.Delete(aniloxLookupTable));
            }
            while (this.ResetChannelFactory());
            return aniloxLookupTableReturn;
        }
    }
}
