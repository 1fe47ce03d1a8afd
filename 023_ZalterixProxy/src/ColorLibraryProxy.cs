/*
 * Wraps each remote color library operation in a WCF call through ProxyFactory. Every service
 * method starts the global time logger under its operation name, builds a new factory and client
 * for the ChromaQA's Location, and passes the call to factory.Invoke with Globals.Headers and a
 * callback that stops the logger. The Xml variants receive a compressed payload, which is
 * decompressed and deserialized into a ColorLibraryArray before its libraries are returned.
 * FillFromAllBooks works separately on libraries already fetched: it swaps each library's book
 * references for the matching entries in a full book list and sorts them by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Zalterix.Object;
using Zalterix.Proxy.ProxyTools;
using static Zalterix.Proxy.Tools.TimeLogger;
using Zalterix.Utility;

namespace Zalterix.Proxy
{
    using ColorLibrary = Zalterix.Object.ColorLibrary;

    public static class ColorLibraryProxy
    {
        #region Public Functions

        /// <summary>
        /// Start runs before the factory is built, so the logged span includes client creation; the
        /// operation name goes to both CreateClient and Invoke.
        /// </summary>
        public static int Add(ChromaQA myChromaQa, ColorLibrary myColorLibrary)
        {
            GlobalTimeLogger.Start("Add");

            var factory = new ProxyFactory<ColorLibraryService.ColorLibraryServiceClient, ColorLibraryService.IColorLibraryService>();
            var client = factory.CreateClient(myChromaQa.Location, null, "Add");

            return factory.Invoke(() => client.Add(myChromaQa, myColorLibrary), Globals.Headers, (() => { GlobalTimeLogger.Stop(); }), "Add");
        }

        public static void Delete(ChromaQA myChromaQa, int colorLibraryId)
        {
            GlobalTimeLogger.Start("Delete");

            var factory = new ProxyFactory<ColorLibraryService.ColorLibraryServiceClient, ColorLibraryService.IColorLibraryService>();
            var client = factory.CreateClient(myChromaQa.Location, null, "Delete");

            // Unlike the value-returning methods, this Invoke call passes no operation name.
            factory.Invoke(() => client.Delete(myChromaQa, colorLibraryId), Globals.Headers, (() => { GlobalTimeLogger.Stop(); }));
        }

        /// <summary>
        /// Returns the service's string for the given library id and LockProperty options
        /// unchanged.
        /// </summary>
        public static string LockedBy(ChromaQA myChromaQa, int colorLibraryId, LockProperty options)
        {
            GlobalTimeLogger.Start("LockedBy");

            var factory = new ProxyFactory<ColorLibraryService.ColorLibraryServiceClient, ColorLibraryService.IColorLibraryService>();
            var client = factory.CreateClient(myChromaQa.Location, null, "LockedBy");

            return factory.Invoke(() => client.LockedBy(myChromaQa, colorLibraryId, options), Globals.Headers, (() => { GlobalTimeLogger.Stop();}), "LockedBy");
        }

        public static ColorLibrary Select(ChromaQA myChromaQa, int colorLibraryId)
        {
            GlobalTimeLogger.Start("Select");

            var factory = new ProxyFactory<ColorLibraryService.ColorLibraryServiceClient, ColorLibraryService.IColorLibraryService>();
            var client = factory.CreateClient(myChromaQa.Location, null, "Select");

            return factory.Invoke(() => client.Select(myChromaQa, colorLibraryId), Globals.Headers, (() => { GlobalTimeLogger.Stop(); }), "Select");
        }

        public static ColorLibrary SelectPantoneLiveLib(ChromaQA myChromaQa)
        {
            GlobalTimeLogger.Start("SelectPantoneLiveLib");

            var factory = new ProxyFactory<ColorLibraryService.ColorLibraryServiceClient, ColorLibraryService.IColorLibraryService>();
            var client = factory.CreateClient(myChromaQa.Location, null, "SelectPantoneLiveLib");

            return factory.Invoke(() => client.SelectPantoneLiveLib(myChromaQa), Globals.Headers, (() => { GlobalTimeLogger.Stop(); }), "SelectPantoneLiveLib");
        }
        
        /// <summary>
        /// SelectAll goes through the compressed XML path rather than a plain array call.
        /// </summary>
        public static ColorLibrary[] SelectAll(ChromaQA myChromaQa)
        {
            return SelectAllXml(myChromaQa);
        }

        public static ColorLibrary[] SelectAllXml(ChromaQA myChromaQa)
        {
            GlobalTimeLogger.Start("SelectAllXml");

            var factory = new ProxyFactory<ColorLibraryService.ColorLibraryServiceClient, ColorLibraryService.IColorLibraryService>();
            var client = factory.CreateClient(myChromaQa.Location, null, "SelectAllXml");

            // Decompress and FromXml run inside the delegate given to Invoke, so their failures
            // happen within that call; the null-conditional returns a null array instead of
            // throwing when deserialization yields null.
            return factory.Invoke(() => Zalterix.Utility.Utility.FromXml<ColorLibraryArray>(Zalterix.Utility.Utility.Decompress(client.SelectAllXml(myChromaQa)))?.ColorLibraries, Globals.Headers, (() => { GlobalTimeLogger.Stop(); }), "SelectAllXml");
        }

        public static ColorLibrary[] SelectAllToBooks(ChromaQA myChromaQa)
        {
            GlobalTimeLogger.Start("SelectAllToBooks");

            var factory = new ProxyFactory<ColorLibraryService.ColorLibraryServiceClient, ColorLibraryService.IColorLibraryService>();
            var client = factory.CreateClient(myChromaQa.Location, null, "SelectAllToBooks");

            // The client member is spelled SelectAllTobooks, with a lowercase b, unlike this
            // method's name.
            return factory.Invoke(() => client.SelectAllTobooks(myChromaQa), Globals.Headers, (() => { GlobalTimeLogger.Stop(); }), "SelectAllToBooks");
        }

        public static ColorLibrary[] SelectAllToBooksXml(ChromaQA myChromaQa)
        {
            GlobalTimeLogger.Start("SelectAllToBooksXml");

            var factory = new ProxyFactory<ColorLibraryService.ColorLibraryServiceClient, ColorLibraryService.IColorLibraryService>();
            var client = factory.CreateClient(myChromaQa.Location, null, "SelectAllToBooksXml");

            return factory.Invoke(() => Zalterix.Utility.Utility.FromXml<ColorLibraryArray>(Zalterix.Utility.Utility.Decompress(client.SelectAllTobooksXml(myChromaQa)))?.ColorLibraries, Globals.Headers, (() => { GlobalTimeLogger.Stop(); }), "SelectAllToBooksXml");
        }

        public static void Update(ChromaQA myChromaQa, ColorLibrary myColorLibrary)
        {
            GlobalTimeLogger.Start("Update");

            var factory = new ProxyFactory<ColorLibraryService.ColorLibraryServiceClient, ColorLibraryService.IColorLibraryService>();
            var client = factory.CreateClient(myChromaQa.Location, null, "Update");
            // Sends a new ColorLibrary carrying only Id, ModifiedDate, CreateDate, Name and
            // Groups, so other properties of the caller's object, such as ColorBooks and
            // ClientLastModified, are not part of the update.
            factory.Invoke(() => client.Update(myChromaQa, new Object.ColorLibrary
            {
                Id                 = myColorLibrary.Id,
                ModifiedDate       = myColorLibrary.ModifiedDate,
                CreateDate         = myColorLibrary.CreateDate,
                Name               = myColorLibrary.Name,
                Groups             = myColorLibrary.Groups,
            }), Globals.Headers, (() => { GlobalTimeLogger.Stop(); }));
        }
        #endregion

        /// <summary>
        /// Null and any year before 2010 count as unset; for example, a default DateTime (year 1)
        /// or a year-2009 date fails, while any year-2010 date passes.
        /// </summary>
        private static bool DateIsValid(DateTime? date)
        {
            if (date == null)
                return false;
            return date.Value.Year >= 2010;
        }

        /// <summary>
        /// The array reference is never reassigned; only the fields of the libraries and books it
        /// holds are changed. clibs and each non-null library's ColorBooks must not be null, or the
        /// loops throw.
        /// </summary>
        public static void FillFromAllBooks(ref ColorLibrary[] clibs, ColorBook[] cbooks)
        {
            foreach (var clib in clibs)
            {
                if (clib == null) continue;
                if (DateIsValid(clib.ClientLastModified) == false)
                {
                    // Rebuilding from ticks gives the new value Unspecified kind, whatever Kind
                    // CreateDate had.
                    clib.ClientLastModified = new DateTime(clib.CreateDate.Ticks);
                }

                List<ColorBook> lbooks = new List<ColorBook>();

                foreach ( var book in clib.ColorBooks)
                {
                    if (book == null) continue;
                    // Books with no match by Id in cbooks are dropped from the library, not kept
                    // as partial references.
                    var bk = FindBookInAllBooks(cbooks, book.Id);
                    if (bk == null) continue;

                    // Marks and date-fixes the shared instance from cbooks, so a book listed by
                    // several libraries ends up as the same object in each.
                    bk.IsFullyLoaded = true;
                    if ( DateIsValid(bk.ClientLastModified) == false)
                    {
                        bk.ClientLastModified = new DateTime(bk.CreateDate.Ticks);
                    }

                    lbooks.Add(bk);
                }

                ColorBookComparer cComparer = new ColorBookComparer();

                // List.Sort is unstable, so books with equal names may end up in any order.
                lbooks.Sort(cComparer);

                clib.ColorBooks = lbooks.ToArray();
            }
        }

        private static ColorBook FindBookInAllBooks(ColorBook[] allBooks, int bookId)
        {
            // Linear search returning the first book with the Id, or null when none matches; a
            // null entry reached before a match throws when its Id is read.
            return allBooks.FirstOrDefault(book => book.Id == bookId);
        }
    }

    public class ColorBookComparer : IComparer<ColorBook>
    {
        public int Compare(ColorBook book1, ColorBook book2)
        {
            // Uses culture-sensitive string comparison; a null book1.Name throws, while a null
            // book2.Name with a non-null book1.Name returns a positive value.
            var bkReturn = book1.Name.CompareTo(book2.Name);
            return bkReturn;
        }
    }
}
