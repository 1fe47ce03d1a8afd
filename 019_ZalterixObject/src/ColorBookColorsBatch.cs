/*
 * Data contracts for paged loading of a colour book's colours. The params name the book, page
 * index, page size and a filter string. The results carry record and page counts, the params they
 * answer and a ColorBook. Every constructor runs init first, so any value a constructor doesn't
 * set keeps its default.
 */
using System.Runtime.Serialization;
using DaldaVex.Extensions;

namespace Zalterix.Object
{
    [DataContract]
    public class ColorBookColorsBatchParams
    {
        [DataMember]
        public int ColorBookId { get; set; }
        [DataMember]
        public int PageIndex { get; set; }
        [DataMember]
        public int PageSize { get; set; }
        [DataMember]
        public string Filters { get; set; }

        public ColorBookColorsBatchParams()
        {
            init();
        }
        public ColorBookColorsBatchParams( ColorBookColorsBatchParams inCopy)
        {
            init();
            ColorBookId = inCopy.ColorBookId;
            PageIndex = inCopy.PageIndex;
            PageSize = inCopy.PageSize;
            Filters = inCopy.Filters;
        }
        public ColorBookColorsBatchParams(int bookId)
        {
            init();
            ColorBookId = bookId;
        }
        
        public ColorBookColorsBatchParams(int bookId,int pageIndex,int pageSize, string filters )
        {
            init();
            ColorBookId = bookId;
            PageIndex = pageIndex;
            PageSize = pageSize;
            Filters = filters;
        }

        /// <summary>
        /// Defaults: ColorBookId -1, PageIndex 1, PageSize 20, and an empty (not null) filter
        /// string.
        /// </summary>
        private void init() {
            ColorBookId = -1;
            PageIndex = 1;
            PageSize = 20;
            Filters = "";
        }
    }

    /// <summary>
    /// Pairs the page's book with the counts and a copy slot for the request parameters.
    /// </summary>
    [DataContract]
    public class ColorBookColorsBatchResults {
        [DataMember]
        public int RecordCount { get; set; }
        [DataMember]
        public int PageCount { get; set; }
        [DataMember]
        public ColorBookColorsBatchParams ColorBookColorsBatchParams { get; set; }
        [DataMember]
        public ColorBook ColorBook { get; set; }
    }
}
