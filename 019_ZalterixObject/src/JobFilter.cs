/*
 * Carries the search, filter, sort and paging state for a job list across the service boundary.
 * Most criteria come as paired two-element arrays: a Range array with the full low and high
 * bounds, and a Selected array with the current choice, with index 0 as low and index 1 as high.
 * The Clear methods copy a Range back into its Selected array, and the matching ShowingAll methods
 * report whether the two still agree. Groups use the AllGroups sentinel instead of bounds, and job
 * types use JobType.None.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class JobFilter
    {
        /// <summary>
        /// AllGroups and MaxDays are static, so every instance shares them and neither is
        /// serialized; AllGroups is the marker placed first in GroupsSelected to mean every group.
        /// </summary>
        public static string AllGroups = "<ALL>";
        public static int MaxDays = 365;


        [DataMember]
        public string SearchText { get; set; }
        [DataMember]
        public int[] IdRange { get; set; }
        [DataMember]
        public JobType[] JobTypeAll { get; set; }
        [DataMember]
        public int[] ColorRange { get; set; }
        [DataMember]
        public int[] ScanRange { get; set; }
        [DataMember]
        public string[] GroupsAll { get; set; }
        [DataMember]
        public DateTime[] LastModRange { get; set; }

        [DataMember]
        public int[] IdSelected { get; set; }
        [DataMember]
        public JobType JobTypeSelected { get; set; }
        [DataMember]
        public int[] ColorSelected { get; set; }
        [DataMember]
        public int[] ScanSelected { get; set; }
        [DataMember]
        public string[] GroupsSelected { get; set; }
        [DataMember]
        public DateTime[] LastModSelected { get; set; }

        [DataMember]
        public string JobNameQuery { get; set; }
        [DataMember]
        public JobNameCompareType JobNameCompare { get; set; }

        [DataMember]
        public string OrderByField { get; set; }
        [DataMember]
        public OrderByDirectionType OrderByDirection { get; set; }

        [DataMember]
        public bool IncludeRunJobs { get; set; }

        /// <summary>
        /// The constructor later overwrites this initializer with 40, so a new JobFilter starts
        /// with PageSize 40.
        /// </summary>
        [DataMember]
        public int PageSize { get; set; } = 20;

        [DataMember]
        public int PageIndex { get; set; } = 1;

        public JobFilter()
        {
            SearchText = "";

            // All three numeric ranges start as {0, 0}, so until a caller fills them, the Clear
            // methods reset selections to 0 and the ShowingAll checks compare against 0.
            IdRange = new int[2];

            ColorRange = new int[2];

            ScanRange = new int[2];

            GroupsAll = new string[] { JobFilter.AllGroups };

            // The date range starts as the widest possible span, so a fresh filter counts as
            // showing all dates.
            LastModRange = new DateTime[2];
            LastModRange[0] = DateTime.MinValue;
            LastModRange[1] = DateTime.MaxValue;

            IdSelected = new int[2];

            ColorSelected = new int[2];

            ScanSelected = new int[2];

            GroupsSelected = new string[] { JobFilter.AllGroups };

            LastModSelected = new DateTime[2];
            LastModSelected[0] = DateTime.MinValue;
            LastModSelected[1] = DateTime.MaxValue;

            JobTypeSelected = JobType.None;

            JobNameQuery = "";
            JobNameCompare = JobNameCompareType.Equals;

            OrderByField = "UtcClientLastModified";
            OrderByDirection = OrderByDirectionType.Descending;

            PageSize = 40;

            PageIndex = 1;
            IncludeRunJobs = true;
        }

        /// <summary>
        /// Resets the text, every range selection, the groups, the job type, the name query and the
        /// sort; it leaves JobNameCompare, IncludeRunJobs, PageSize and PageIndex unchanged.
        /// </summary>
        public void ClearAll()
        {
            this.ClearText();
            this.ClearIDs();
            this.ClearColors();
            this.ClearScans();
            this.ClearGroups();
            this.ClearLastModified();
            this.ClearJobTypes();
            this.ClearJobNameQuery();
            this.ClearOrderByField();
        }

        public void ClearText()
        {
            this.SearchText = "";
        }

        /// <summary>
        /// This method and the other range Clear methods need both arrays to have at least two
        /// elements, or they throw. They write into the existing Selected array rather than
        /// replacing it.
        /// </summary>
        public void ClearIDs()
        {
            this.IdSelected[0] = this.IdRange[0];
            this.IdSelected[1] = this.IdRange[1];
        }

        public void ClearColors()
        {
            this.ColorSelected[0] = this.ColorRange[0];
            this.ColorSelected[1] = this.ColorRange[1];
        }

        public void ClearScans()
        {
            this.ScanSelected[0] = this.ScanRange[0];
            this.ScanSelected[1] = this.ScanRange[1];
        }

        public void ClearGroups()
        {
            this.GroupsSelected = new string[] { JobFilter.AllGroups };
        }

        public void ClearLastModified()
        {
            this.LastModSelected[0] = this.LastModRange[0];
            this.LastModSelected[1] = this.LastModRange[1];
        }

        public void ClearJobNameQuery()
        {
            this.JobNameQuery = String.Empty;
        }

        public void ClearOrderByField()
        {
            this.OrderByField = "UtcClientLastModified";
            // Keeps the same sort field but sets Ascending, whereas the constructor starts with
            // Descending.
            this.OrderByDirection = OrderByDirectionType.Ascending;
        }

        /// <summary>
        /// With exactly one job type available, that type becomes the selection; with a null list,
        /// an empty list or several types, the selection falls back to JobType.None.
        /// </summary>
        public void ClearJobTypes()
        {
            if (this.JobTypeAll != null && this.JobTypeAll.Length == 1)
            {
                this.JobTypeSelected = this.JobTypeAll[0];
            }
            else
            {
                this.JobTypeSelected = JobType.None;
            }
        }

        public bool ShowingJobNameQuery()
        {
            // A null, empty or whitespace-only query counts as not showing.
            if (String.IsNullOrWhiteSpace(JobNameQuery))
            {
                return false; //empty query string so we are not really showing it         
            }
            return true;
        }

        public bool ShowingOrderByField()
        {
            if (String.IsNullOrWhiteSpace(OrderByField))
            {
                return false; //empty query string so we are not really showing it         
            }
            return true;
        }

        public bool ShowingAllIDs()
        {
            return ((this.IdRange[0] == this.IdSelected[0]) && (this.IdRange[1] == this.IdSelected[1]));
        }

        public bool ShowingAllJobTypes()
        {
            // After ClearJobTypes with a single available type, the selection is that type, yet
            // this still returns true because the list length is 1.
            return ((this.JobTypeAll == null) || (this.JobTypeAll.Length <= 1) || (this.JobTypeSelected == JobType.None));
        }

        public bool ShowingAllColors()
        {
            return ((this.ColorRange[0] == this.ColorSelected[0]) && (this.ColorRange[1] == this.ColorSelected[1]));
        }

        public bool ShowingAllScans()
        {
            return ((this.ScanRange[0] == this.ScanSelected[0]) && (this.ScanRange[1] == this.ScanSelected[1]));
        }

        /// <summary>
        /// Reads GroupsSelected[0] directly, so a null or empty GroupsSelected throws. Example:
        /// GroupsAll {A, B} with GroupsSelected {B, A} returns true; {A, A} has the same length but
        /// lacks B, so it returns false.
        /// </summary>
        public bool ShowingAllGroups()
        {
            if (this.GroupsSelected[0] == JobFilter.AllGroups)
            {
                return true;
            }

            //otherwise all are selected only if the count of items are equal, and the select items
            //are contained in all items
            if (this.GroupsAll.Length != this.GroupsSelected.Length)
            {
                return false;
            }

            for (int i = 0; i < this.GroupsAll.Length; i++)
            {
                if (!this.GroupsSelected.Contains(this.GroupsAll[i]))
                {
                    return false;
                }
            }
            return true;
        }

        public bool ShowingAllLastModified()
        {
            // Looks only at the selected span, not LastModRange, and is true only when the span is
            // strictly longer than MaxDays; the default MinValue to MaxValue span gives true, and
            // exactly 365 days gives false.
            return ((this.LastModSelected[1] - this.LastModSelected[0]) > TimeSpan.FromDays(JobFilter.MaxDays));
        }

        /// <summary>
        /// Maps the selected span to the smallest inclusive bucket of 1, 7, 30, 60, 90, 180 or 365
        /// days. Example: a 10-day span returns 30, and exactly 7 days returns 7. A span over 365
        /// days, including the default one, returns -1. Fewer than two entries returns
        /// Int32.MaxValue. An end before the start gives a negative span, which returns 1.
        /// </summary>
        public int GetLastModDateAsNumDays()
        {
            int numdays = -1;
            if (this.LastModSelected.Length < 2)
            {
                return Int32.MaxValue;
            }
            if ((this.LastModSelected[1] - this.LastModSelected[0]) <= TimeSpan.FromHours(24))
            {
                numdays = 1;
            }
            else if ((this.LastModSelected[1] - this.LastModSelected[0]) <= TimeSpan.FromDays(7))
            {
                numdays = 7;
            }
            else if ((this.LastModSelected[1] - this.LastModSelected[0]) <= TimeSpan.FromDays(30))
            {
                numdays = 30;
            }
            else if ((this.LastModSelected[1] - this.LastModSelected[0]) <= TimeSpan.FromDays(60))
            {
                numdays = 60;
            }
            else if ((this.LastModSelected[1] - this.LastModSelected[0]) <= TimeSpan.FromDays(90))
            {
                numdays = 90;
            }
            else if ((this.LastModSelected[1] - this.LastModSelected[0]) <= TimeSpan.FromDays(180))
            {
                numdays = 180;
            }
            else if ((this.LastModSelected[1] - this.LastModSelected[0]) <= TimeSpan.FromDays(365))
            {
                numdays = 365;
            }
            return numdays;
        }

        /// <summary>
        /// Values start at 1, so the enum's default value 0 names no member; the constructor sets
        /// Equals explicitly.
        /// </summary>
        public enum JobNameCompareType : int
        {
            Equals = 1,
            Contains = 2,
            StartsWith = 3
        }

        public enum OrderByDirectionType : int
        {
            Ascending = 1,
            Descending = 2
        }

    }
}
