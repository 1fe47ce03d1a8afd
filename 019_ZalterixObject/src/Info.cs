/*
 * Holds product activation data and free-form notes, and flattens them with a user id into a list
 * of labelled text lines between start and end time markers. The constructor creates an empty
 * ProductAccountInfo, so GetInfo can read it at once.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Zalterix.ProductRegistration.Data;

namespace Zalterix.Object
{
    [DataContract]
    public class Info
    {
        [DataMember]
        public ProductAccountInfo ProductAccountInfo { get; set; }

        [DataMember]
        public string Notes { get; set; }

        public Info()
        {
            ProductAccountInfo = new ProductAccountInfo();
        }

        public List<string> GetInfo(int userId)
        {
            var retVal = new List<string>();

            // The time is captured once and reused for the end line, so both markers show the same
            // moment.
            var time = DateTime.Now.ToString();
            var tyString = "Time:  " + time + " Start";
            retVal.Add(tyString);

            var userIdString = "UserId:  " + userId.ToString();
            retVal.Add(userIdString);

            // The five activation lines are added only when both objects exist. Otherwise the list
            // goes straight from the user id line to the StackTrace header.
            if (ProductAccountInfo != null && ProductAccountInfo.AccountActivation != null)
            {
                var aa = ProductAccountInfo.AccountActivation;

                var pkey = "ProductKey:  " + aa.ProductKey;
                retVal.Add(pkey);

                var dbnam = "DatabaseName:  " + aa.DatabaseName;
                retVal.Add(dbnam);

                var cdom = "ComputerDomainName:  " + aa.ComputerDomainName;
                retVal.Add(cdom);

                var cnam = "ComputerName:  " + aa.ComputerName;
                retVal.Add(cnam);

                var tket = "MachineToken:  " + aa.MachineToken;
                retVal.Add(tket);
            }

            var stak = "StackTrace:";
            retVal.Add(stak);

            // Notes is added as it is, so a null Notes puts a null element in the list.
            var note = this.Notes;
            retVal.Add(note);

            var endstr = "Time:  " + time + " End";
            retVal.Add(endstr);

            return retVal;
        }
    }
}
