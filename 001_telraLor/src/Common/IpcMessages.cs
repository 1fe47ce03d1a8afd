using System;

namespace telraLor.Common
{
    /// <summary>
    /// Abstract with a protected constructor so it cannot be created, yet nested types can still
    /// derive from it; the nested classes only build message names such as
    /// IpcMessages.SmartInk.GetCurrentWeight.ByColorName.Request.
    /// </summary>
    public abstract class IpcMessages //this is a non instantiable class to house the namespaces
    {
        protected IpcMessages() { }

        public abstract class SmartInk
        {
            protected SmartInk() { }

            public abstract class GetCurrentWeight
            {
                protected GetCurrentWeight() { }

                public abstract class ByColorName
                {
                    /// <summary>
                    /// Gets the current weight (in kg) of the smart ink hopper for a colorant
                    /// </summary>
                    public const String Command = "/smartink/get-current-weight/by-color-name";

                    protected ByColorName() { }

                    /// <summary>
                    /// The parameterless constructor and settable properties let a serializer build
                    /// the payload and fill it by property name, so renaming a property changes the
                    /// message shape.
                    /// </summary>
                    public class Request
                    {
                        public String Name { get; set; }

                        public Request() { }
                    }

                    public class Response
                    {
                        public decimal WeightKg { get; set; }

                        public Response() { }
                    }
                }
            }

            public abstract class GetCurrentAniloxId {
                protected GetCurrentAniloxId() { }

                public abstract class ByColorName
                {
                    /// <summary>
                    /// Gets the current anilox sleeve id of the smart ink hopper for a colorant
                    /// </summary>
                    public const String Command = "/smartink/get-current-anilox-id/by-color-name";

                    protected ByColorName() { }

                    public class Request
                    {
                        public String Name { get; set; }

                        public Request() { }
                    }

                    public class Response
                    {
                        /// <summary>
                        /// The sleeve id travels as text, not a number.
                        /// </summary>
                        public string AniloxId { get; set; }

                        public Response() { }
                    }
                }
            }

            public abstract class AlertJobColorantNames {
                protected AlertJobColorantNames() { }

                public abstract class All
                {
                    /// <summary>
                    /// Sends the the colorant names for the next job.
                    /// </summary>
                    public const String Command = "/smartink/send-job-color-names/all";

                    protected All() { }

                    /// <summary>
                    /// This is a one-way notice with no Response type, so the sender gets no reply.
                    /// </summary>
                    public class Event
                    {
                        public String[] Names { get; set; }

                        public Event() { }
                    }
                }
            }

        }
    }
}
