/*
 * Describes one logged user action as a data contract: a module name, an interaction name, a user
 * id and a UTC timestamp. GetForType is the factory. It maps each Types value to a fixed pair of
 * display names, fills in the user id, and stamps the current UTC time. The enum is not a data
 * member; only the two strings travel, so a receiver sees names such as "Press" and "Save Job"
 * rather than enum values.
 */
using System;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class UserInteraction
    {
        /// <summary>
        /// Each value needs a matching case in GetForType, or requesting it throws. Values are
        /// numbered from 0 in declaration order, so inserting one in the middle renumbers every
        /// value after it.
        /// </summary>
        public enum Types
        {
            STANDARDS_GLOBAL_SEARCH,
            STANDARDS_BOOK_SEARCH,
            STANDARDS_CREATE_COLOR,
            STANDARDS_CREATE_SAMPLE,
            STANDARDS_RUN_SMARTINK,
            SPEC_CREATE_TEMPLATE,
            PRESS_SAVE_JOB,
            PRESS_CREATE_SCAN,
            PRESS_RUN_SMARTINK,
            REPORTS_OPEN_JOB,
            QUERY_RUN_SEARCH,
            TRAINING_OPEN_VIDEO,
            ANALYTICS_CREATE_CHART,
            ANALYTICS_CREATE_DASHBOARD,
            MATCH_SAVE_JOB,
            MATCH_START_MEASUREMENT_SET,
            MATCH_RUN_SMARTINK
        }
        /// <summary>
        /// Display name of the action within its module, for example "Create Chart".
        /// </summary>
        [DataMember]
        public string InteractionName { get; set; }
        /// <summary>
        /// Display name of the application area, for example "Analytics".
        /// </summary>
        [DataMember]
        public string ModuleName { get; set; }
        [DataMember]
        public int UserId { get; set; }
        /// <summary>
        /// Creation time. GetForType sets it from DateTime.UtcNow, which converts to a
        /// DateTimeOffset with an offset of zero.
        /// </summary>
        [DataMember]
        public DateTimeOffset UtcCreatedAt { get; set; }

        /// <summary>
        /// Returns a new object on each call, with the timestamp taken at the moment of the call.
        /// Example: PRESS_RUN_SMARTINK with user 7 yields module "Press", interaction "Run
        /// SmartInk" and UserId 7.
        /// </summary>
        public static UserInteraction GetForType(Types type, int userId)
        {
            switch (type)
            {
                case Types.STANDARDS_GLOBAL_SEARCH:
                    return new UserInteraction()
                    {
                        ModuleName = "Standards",
                        InteractionName = "Global Search",
                        UserId = userId,
                        UtcCreatedAt = DateTime.UtcNow
                    };
                case Types.STANDARDS_BOOK_SEARCH:
                    return new UserInteraction()
                    {
                        ModuleName = "Standards",
                        InteractionName = "Book Search",
                        UserId = userId,
                        UtcCreatedAt = DateTime.UtcNow
                    };
                case Types.STANDARDS_CREATE_COLOR:
                    return new UserInteraction()
                    {
                        ModuleName = "Standards",
                        InteractionName = "Create Color",
                        UserId = userId,
                        UtcCreatedAt = DateTime.UtcNow
                    };
                case Types.STANDARDS_CREATE_SAMPLE:
                    return new UserInteraction()
                    {
                        ModuleName = "Standards",
                        InteractionName = "Create Sample",
                        UserId = userId,
                        UtcCreatedAt = DateTime.UtcNow
                    };
                // "Run SmartInk" also appears under Press and Match, and "Save Job" under both
                // Press and Match. Only the module and interaction name together identify an
                // action.
                case Types.STANDARDS_RUN_SMARTINK:
                    return new UserInteraction()
                    {
                        ModuleName = "Standards",
                        InteractionName = "Run SmartInk",
                        UserId = userId,
                        UtcCreatedAt = DateTime.UtcNow
                    };
                case Types.SPEC_CREATE_TEMPLATE:
                    return new UserInteraction()
                    {
                        ModuleName = "Spec",
                        InteractionName = "Create Template",
                        UserId = userId,
                        UtcCreatedAt = DateTime.UtcNow
                    };
                case Types.PRESS_SAVE_JOB:
                    return new UserInteraction()
                    {
                        ModuleName = "Press",
                        InteractionName = "Save Job",
                        UserId = userId,
                        UtcCreatedAt = DateTime.UtcNow
                    };
                case Types.PRESS_CREATE_SCAN:
                    return new UserInteraction()
                    {
                        ModuleName = "Press",
                        InteractionName = "Create Scan",
                        UserId = userId,
                        UtcCreatedAt = DateTime.UtcNow
                    };
                case Types.PRESS_RUN_SMARTINK:
                    return new UserInteraction()
                    {
                        ModuleName = "Press",
                        InteractionName = "Run SmartInk",
                        UserId = userId,
                        UtcCreatedAt = DateTime.UtcNow
                    };
                case Types.REPORTS_OPEN_JOB:
                    return new UserInteraction()
                    {
                        ModuleName = "Reports",
                        InteractionName = "Open Job",
                        UserId = userId,
                        UtcCreatedAt = DateTime.UtcNow
                    };
                case Types.QUERY_RUN_SEARCH:
                    return new UserInteraction()
                    {
                        ModuleName = "Query",
                        InteractionName = "Run Search",
                        UserId = userId,
                        UtcCreatedAt = DateTime.UtcNow
                    };
                case Types.TRAINING_OPEN_VIDEO:
                    return new UserInteraction()
                    {
                        ModuleName = "Training",
                        InteractionName = "Open Video",
                        UserId = userId,
                        UtcCreatedAt = DateTime.UtcNow
                    };
                case Types.ANALYTICS_CREATE_CHART:
                    return new UserInteraction()
                    {
                        ModuleName = "Analytics",
                        InteractionName = "Create Chart",
                        UserId = userId,
                        UtcCreatedAt = DateTime.UtcNow
                    };
                case Types.ANALYTICS_CREATE_DASHBOARD:
                    return new UserInteraction()
                    {
                        ModuleName = "Analytics",
                        InteractionName = "Create Dashboard",
                        UserId = userId,
                        UtcCreatedAt = DateTime.UtcNow
                    };
                case Types.MATCH_SAVE_JOB:
                    return new UserInteraction()
                    {
                        ModuleName = "Match",
                        InteractionName = "Save Job",
                        UserId = userId,
                        UtcCreatedAt = DateTime.UtcNow
                    };
                case Types.MATCH_START_MEASUREMENT_SET:
                    return new UserInteraction()
                    {
                        ModuleName = "Match",
                        InteractionName = "Start Measurement Set",
                        UserId = userId,
                        UtcCreatedAt = DateTime.UtcNow
                    };
                case Types.MATCH_RUN_SMARTINK:
                    return new UserInteraction()
                    {
                        ModuleName = "Match",
                        InteractionName = "Run SmartInk",
                        UserId = userId,
                        UtcCreatedAt = DateTime.UtcNow
                    };
            }

            // Reached only by an integer cast to Types that matches no case, or by an enum value
            // added without a case above.
            throw new Exception("Invalid interaction");
        }
    }
}
