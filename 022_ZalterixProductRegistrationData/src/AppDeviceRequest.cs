/*
 * Describes one application and device request and rebuilds it from a DataRow in one of two
 * shapes. Load is for request rows and LoadClosed for closed-request rows. Both read the same
 * columns by name with the query-tools parsers, and LoadClosed additionally reads
 * AppDeviceRequestId, which Load leaves at 0. Modification, confirmation, closing and account-link
 * columns go through the nullable parsers into nullable properties, while names, comments and
 * DateRequested use the plain ones. A change to the column set must be made in both loaders to
 * keep them in step.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using DaldaVex.QueryTools.Extensions;
using Zalterix.ProductRegistration.Data;

namespace Zalterix.ProductRegistration.Data
{
    [DataContract()]
    public class AppDeviceRequest
    {
        [DataMember()]
        public int Id { get; set; }

        /// <summary>
        /// Set only by LoadClosed; objects built by Load keep the default 0 here.
        /// </summary>
        [DataMember()]
        public int AppDeviceRequestId { get; set; }

        [DataMember()]
        public string CompanyName { get; set; }

        [DataMember()]
        public string FirstName { get; set; }

        [DataMember()]
        public string LastName { get; set; }

        [DataMember()]
        public string PhoneNumber { get; set; }

        [DataMember()]
        public string Email { get; set; }

        [DataMember()]
        public string Title { get; set; }

        [DataMember()]
        public string Address { get; set; }

        [DataMember()]
        public string CustomerComments { get; set; }

        [DataMember()]
        public string ZalterixComments { get; set; }

        /// <summary>
        /// Application is read as a plain int and Devices as a plain string; neither loader
        /// interprets or validates them.
        /// </summary>
        [DataMember()]
        public int Application { get; set; }

        [DataMember()]
        public string Devices { get; set; }

        /// <summary>
        /// DateRequested is the only non-nullable date; ModifiedDate, DateClosed and ConfirmedDate
        /// are all nullable.
        /// </summary>
        [DataMember()]
        public DateTime DateRequested { get; set; }

        [DataMember()]
        public DateTime? ModifiedDate { get; set; }

        [DataMember()]
        public int? ModifiedUserId { get; set; }

        [DataMember()]
        public DateTime? DateClosed { get; set; }

        /// <summary>
        /// ConfirmedGuid is read with the nullable string parser, alongside the nullable
        /// ConfirmedDate.
        /// </summary>
        [DataMember()]
        public string ConfirmedGuid { get; set; }

        [DataMember()]
        public DateTime? ConfirmedDate { get; set; }

        /// <summary>
        /// Nullable int, read with the nullable parser, so it is not forced to a number when the
        /// row has no account link.
        /// </summary>
        [DataMember()]
        public int? ProductAccountId { get; set; }

        /// <summary>
        /// returns an AppDeviceRequest from a DataRow, making sure we get null values
        /// back to avoid InvalidCast exceptions.
        /// </summary>
        public static AppDeviceRequest Load(System.Data.DataRow dr)
        {
            // Maps nineteen columns in one initializer. AppDeviceRequestId is not among them,
            // which is what separates this loader from LoadClosed.
            return new AppDeviceRequest()
            {
                Id = dr.ParseAsInt("Id"),
                CompanyName = dr.ParseAsString("CompanyName"),
                FirstName = dr.ParseAsString("FirstName"),
                LastName = dr.ParseAsString("LastName"),
                PhoneNumber = dr.ParseAsString("PhoneNumber"),
                Email = dr.ParseAsString("Email"),
                Title = dr.ParseAsString("Title"),
                Address = dr.ParseAsString("Address"),
                CustomerComments = dr.ParseAsString("CustomerComments"),
                ZalterixComments = dr.ParseAsString("ZalterixComments"),
                Application = dr.ParseAsInt("Application"),
                Devices = dr.ParseAsString("Devices"),
                DateRequested = dr.ParseAsDateTime("DateRequested"),
                ModifiedDate = dr.ParseAsNullableDateTime("ModifiedDate"),
                ModifiedUserId = dr.ParseAsNullableInt("ModifiedUserId"),
                ConfirmedGuid = dr.ParseAsNullableString("ConfirmedGuid"),
                ConfirmedDate = dr.ParseAsNullableDateTime("ConfirmedDate"),
                DateClosed = dr.ParseAsNullableDateTime("DateClosed"),
                ProductAccountId = dr.ParseAsNullableInt("ProductAccountId")
            };
        }

        /// <summary>
        /// returns an AppDeviceRequest from a closed request row
        /// </summary>
        public static AppDeviceRequest LoadClosed(System.Data.DataRow dr)
        {
            // Same mapping as Load plus the AppDeviceRequestId column, so a closed row yields two
            // ids: its own Id and AppDeviceRequestId.
            return new AppDeviceRequest()
            {
                Id = dr.ParseAsInt("Id"),
                AppDeviceRequestId = dr.ParseAsInt("AppDeviceRequestId"),
                CompanyName = dr.ParseAsString("CompanyName"),
                FirstName = dr.ParseAsString("FirstName"),
                LastName = dr.ParseAsString("LastName"),
                PhoneNumber = dr.ParseAsString("PhoneNumber"),
                Email = dr.ParseAsString("Email"),
                Title = dr.ParseAsString("Title"),
                Address = dr.ParseAsString("Address"),
                CustomerComments = dr.ParseAsString("CustomerComments"),
                ZalterixComments = dr.ParseAsString("ZalterixComments"),
                Application = dr.ParseAsInt("Application"),
                Devices = dr.ParseAsString("Devices"),
                DateRequested = dr.ParseAsDateTime("DateRequested"),
                ModifiedDate = dr.ParseAsNullableDateTime("ModifiedDate"),
                ModifiedUserId = dr.ParseAsNullableInt("ModifiedUserId"),
                ConfirmedGuid = dr.ParseAsNullableString("ConfirmedGuid"),
                ConfirmedDate = dr.ParseAsNullableDateTime("ConfirmedDate"),
                DateClosed = dr.ParseAsNullableDateTime("DateClosed"),
                ProductAccountId = dr.ParseAsNullableInt("ProductAccountId")
            };

        }


    }
}
