// Stand-in for the colour database server: colour books (with their colours), colour libraries
// and colour bars.
namespace ColorDatabaseServer
{
    using System;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Threading;
    using Zalterix.Object;
    using Utility = Zalterix.Utility.Utility;

    /// <summary>
    /// A colour book that belongs to a colour library.
    /// </summary>
    [DataContract]
    internal sealed class LibraryBook
    {
        [DataMember] public int Id { get; set; }
        [DataMember] public int LibraryId { get; set; }
        [DataMember] public int BookId { get; set; }
    }

    internal sealed class ColorBookService : ServiceBase, Zalterix.Proxy.ColorBookService.IColorBookService
    {
        private const string LockKind = "ColorBook";

        public ColorBookService(Database db) : base(db)
        {
        }

        /// <summary>
        /// A stored book as handed out: its header, with its colours when asked for.
        /// </summary>
        internal static ColorBook Out(Database db, ColorBook stored, bool withColors)
        {
            ColorBook book = Database.Copy(stored);
            MainColor[] colors = db.Colors.All.Where(c => c.BookId == stored.Id).ToArray();
            book.Colors = withColors ? MainColor.MainColorsToColorObjects(colors) : new ColorObject[0];
            book.ColorCount = withColors ? book.Colors.Length : MainColor.MainColorsToColorObjects(colors).Length;
            book.IsFullyLoaded = withColors;
            return book;
        }

        /// <summary>
        /// Stores the book's header (the proxy sends it without colours; AddColors follows) in the
        /// library, and returns the book's new id.
        /// </summary>
        public int AddToColorLibrary(ChromaQA myChromaQa, ColorBook myColorBook, int colorLibraryId)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                myColorBook.Colors = new ColorObject[0];
                myColorBook.CreateDate = DateTime.Now;
                int id = Db.ColorBooks.Add(myColorBook);
                Db.LibraryBooks.Add(new LibraryBook { LibraryId = colorLibraryId, BookId = id });
                return id;
            }
        }

        /// <summary>
        /// A batch of a book's colours: compressed XML of MainColor rows, each naming its book.
        /// </summary>
        public void AddColors(ChromaQA myChromaQa, string compressedXml)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                MainColor[] colors = Utility.FromXml<MainColor[]>(Utility.Decompress(compressedXml));
                if (colors == null)
                    throw new System.ServiceModel.FaultException("The colours could not be read");
                foreach (MainColor color in colors)
                {
                    if (color.BookId == null || Db.ColorBooks.Get(color.BookId.Value) == null)
                        throw NotFound("Colour book", color.BookId ?? 0);
                    Db.Colors.Add(color);
                }
            }
        }

        /// <summary>
        /// Replaces the book's header and drops its colours: the proxy sends all of them again in
        /// AddColors batches right after.
        /// </summary>
        public void UpdateEmptyBook(ChromaQA myChromaQa, ColorBook myColorBook)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                if (Db.ColorBooks.Get(myColorBook.Id) == null)
                    throw NotFound("Colour book", myColorBook.Id);
                myColorBook.Colors = new ColorObject[0];
                myColorBook.ModifiedDate = DateTime.Now;
                Db.ColorBooks.Put(myColorBook);
                Db.Colors.DeleteWhere(c => c.BookId == myColorBook.Id);
            }
        }

        public void UpdateName(ChromaQA myChromaQa, int colorBookId, string name, DateTime clientLastModified)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                ColorBook book = Db.ColorBooks.Get(colorBookId);
                if (book == null)
                    throw NotFound("Colour book", colorBookId);
                book.Name = name;
                book.ClientLastModified = clientLastModified;
                Db.ColorBooks.Save();
            }
        }

        public void Delete(ChromaQA myChromaQa, int colorBookId)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                Db.ColorBooks.Delete(colorBookId);
                Db.Colors.DeleteWhere(c => c.BookId == colorBookId);
                Db.LibraryBooks.DeleteWhere(l => l.BookId == colorBookId);
                Db.Owned.DeleteWhere(r => r.Kind == "InkCorrection.Book" && r.OwnerId == colorBookId);
                Locks.Release(Db, LockKind, colorBookId);
            }
        }

        public string LockedBy(ChromaQA myChromaQa, int colorBookId, LockProperty options)
        {
            lock (Db.Sync)
            {
                User caller = Caller(myChromaQa);
                return Locks.Apply(Db, LockKind, colorBookId, options, caller);
            }
        }

        /// <summary>
        /// Waits up to timeoutSecs for no other user to hold the book's lock, then takes it.
        /// False when the time ran out.
        /// </summary>
        public bool LockWhenAvailable(ChromaQA myChromaQa, int colorBookId, int timeoutSecs)
        {
            lock (Db.Sync)
            {
                User caller = Caller(myChromaQa);
                DateTime until = DateTime.UtcNow.AddSeconds(Math.Max(timeoutSecs, 0));
                while (true)
                {
                    LockEntry holder = Locks.Holder(Db, LockKind, colorBookId);
                    if (holder == null || holder.UserName == caller.Name)
                    {
                        Locks.Apply(Db, LockKind, colorBookId, LockProperty.Lock, caller);
                        return true;
                    }
                    TimeSpan left = until - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                        return false;
                    Monitor.Wait(Db.Sync, left);
                }
            }
        }

        /// <summary>
        /// The whole book, as compressed XML.
        /// </summary>
        public string SelectXml(ChromaQA myChromaQa, int colorBookId)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                ColorBook stored = Db.ColorBooks.Get(colorBookId);
                if (stored == null)
                    throw NotFound("Colour book", colorBookId);
                return Utility.Compress(Utility.SerializeObjectToXml(Out(Db, stored, true)));
            }
        }

        /// <summary>
        /// The book's header (with its colour count, without the colours), as compressed XML.
        /// </summary>
        public string SelectLiteXml(ChromaQA myChromaQa, int colorBookId)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                ColorBook stored = Db.ColorBooks.Get(colorBookId);
                if (stored == null)
                    throw NotFound("Colour book", colorBookId);
                return Utility.Compress(Utility.SerializeObjectToXml(Out(Db, stored, false)));
            }
        }

        /// <summary>
        /// Every book's header, without colours.
        /// </summary>
        public ColorBook[] SelectAll(ChromaQA myChromaQa)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                return Db.ColorBooks.All.Select(b => Out(Db, b, false)).ToArray();
            }
        }

        public ColorBook[] SelectColorantSets(ChromaQA myChromaQa)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                return Db.ColorBooks.All.Where(b => b.IsColorantSet).Select(b => Out(Db, b, true)).ToArray();
            }
        }

        /// <summary>
        /// The colours of every book, one row per MainColor (the columns MainColor's loader
        /// reads), as a compressed DataSet.
        /// </summary>
        public byte[] SelectAllColorsAsCompressedDataSet(ChromaQA myChromaQa)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                var ds = new DataSet();
                ds.Tables.Add(DataSets.Table("Table", Db.Colors.All));
                return Utility.CompressDataSet(ds);
            }
        }

        /// <summary>
        /// The book's client time of last change, as en-US text (the proxy parses it so).
        /// </summary>
        public string SelectUtcClientLastModified(ChromaQA myChromaQa, int colorBookId)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                ColorBook book = Db.ColorBooks.Get(colorBookId);
                if (book == null)
                    throw NotFound("Colour book", colorBookId);
                DateTime time = book.ClientLastModified ?? book.ModifiedDate ?? book.CreateDate;
                return time.ToString(CultureInfo.GetCultureInfo("en-US"));
            }
        }

        public ColorBook Select(ChromaQA myChromaQa, int colorBookId, bool toBook) { throw new NotImplementedException(); }
        public ColorBook SelectLite(ChromaQA myChromaQa, int colorBookId) { throw new NotImplementedException(); }
        public MainColor[] SelectAllColors(ChromaQA myChromaQa) { throw new NotImplementedException(); }
        public string SelectAllColorsAsCompressedXml(ChromaQA myChromaQa) { throw new NotImplementedException(); }
        public string SelectAllXml(ChromaQA myChromaQa) { throw new NotImplementedException(); }
        public ColorBook[] SelectByColorLibraryId(ChromaQA myChromaQa, int colorLibraryId) { throw new NotImplementedException(); }
        public void Update(ChromaQA myChromaQa, ColorBook myColorBook) { throw new NotImplementedException(); }
        public void UpdateXml(ChromaQA myChromaQa, string cbDcprs) { throw new NotImplementedException(); }
        public void UpdateColorBookXml(ChromaQA myChromaQa, string cbDcprs) { throw new NotImplementedException(); }
        public void RemoveColorBookColors(ChromaQA myChromaQa, ColorBook myColorBook) { throw new NotImplementedException(); }
        public void UpdateColorsBatch(ChromaQA myChromaQa, ColorBook myColorBook) { throw new NotImplementedException(); }
    }

    internal sealed class ColorLibraryService : ServiceBase, Zalterix.Proxy.ColorLibraryService.IColorLibraryService
    {
        public ColorLibraryService(Database db) : base(db)
        {
        }

        /// <summary>
        /// A library as handed out, with the headers of its books.
        /// </summary>
        private ColorLibrary Out(ColorLibrary stored)
        {
            ColorLibrary library = Database.Copy(stored);
            library.ColorBooks = Db.LibraryBooks.All.Where(l => l.LibraryId == stored.Id)
                .Select(l => Db.ColorBooks.Get(l.BookId)).Where(b => b != null)
                .Select(b => ColorBookService.Out(Db, b, false)).ToArray();
            return library;
        }

        public int Add(ChromaQA myChromaQa, ColorLibrary myColorLibrary)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                myColorLibrary.ColorBooks = new ColorBook[0];
                myColorLibrary.CreateDate = DateTime.Now;
                myColorLibrary.ClientLastModified = myColorLibrary.ClientLastModified ?? myColorLibrary.CreateDate;
                return Db.ColorLibraries.Add(myColorLibrary);
            }
        }

        /// <summary>
        /// Replaces the library's name and groups (the proxy sends only those); its books stay.
        /// </summary>
        public void Update(ChromaQA myChromaQa, ColorLibrary myColorLibrary)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                ColorLibrary stored = Db.ColorLibraries.Get(myColorLibrary.Id);
                if (stored == null)
                    throw NotFound("Colour library", myColorLibrary.Id);
                stored.Name = myColorLibrary.Name;
                stored.Groups = myColorLibrary.Groups;
                stored.ModifiedDate = DateTime.Now;
                stored.ClientLastModified = DateTime.Now;
                Db.ColorLibraries.Save();
            }
        }

        /// <summary>
        /// Deletes the library with its books and their colours.
        /// </summary>
        public void Delete(ChromaQA myChromaQa, int colorLibraryId)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                int[] books = Db.LibraryBooks.All.Where(l => l.LibraryId == colorLibraryId).Select(l => l.BookId).ToArray();
                Db.ColorLibraries.Delete(colorLibraryId);
                Db.LibraryBooks.DeleteWhere(l => l.LibraryId == colorLibraryId);
                Db.ColorBooks.DeleteWhere(b => books.Contains(b.Id));
                Db.Colors.DeleteWhere(c => c.BookId != null && books.Contains(c.BookId.Value));
            }
        }

        public ColorLibrary Select(ChromaQA myChromaQa, int colorLibraryId)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                ColorLibrary stored = Db.ColorLibraries.Get(colorLibraryId);
                if (stored == null)
                    throw NotFound("Colour library", colorLibraryId);
                return Out(stored);
            }
        }

        /// <summary>
        /// The libraries with their books' headers (the program fills in the colours itself).
        /// </summary>
        public ColorLibrary[] SelectAllTobooks(ChromaQA myChromaQa)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                return Db.ColorLibraries.All.Select(Out).ToArray();
            }
        }

        /// <summary>
        /// PantoneLIVE's libraries come from its own cloud service, which the stand-in does not
        /// reach: there is none.
        /// </summary>
        public ColorLibrary SelectPantoneLiveLib(ChromaQA myChromaQa)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                return null;
            }
        }

        public string LockedBy(ChromaQA myChromaQa, int colorLibraryId, LockProperty options) { throw new NotImplementedException(); }
        public ColorLibrary[] SelectAll(ChromaQA myChromaQa) { throw new NotImplementedException(); }
        public string SelectAllXml(ChromaQA myChromaQa) { throw new NotImplementedException(); }
        public string SelectAllTobooksXml(ChromaQA myChromaQa) { throw new NotImplementedException(); }
    }

    internal sealed class ColorBarService : ServiceBase, Zalterix.Proxy.ColorBarService.IColorBarService
    {
        private const string LockKind = "ColorBar";

        public ColorBarService(Database db) : base(db)
        {
        }

        public int Add(ChromaQA myChromaQa, ColorBar myColorBar)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                myColorBar.CreateDate = DateTime.Now;
                return Db.ColorBars.Add(myColorBar);
            }
        }

        public void Update(ChromaQA myChromaQa, ColorBar myColorBar)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                if (Db.ColorBars.Get(myColorBar.Id) == null)
                    throw NotFound("Colour bar", myColorBar.Id);
                myColorBar.ModifiedDate = DateTime.Now;
                Db.ColorBars.Put(myColorBar);
            }
        }

        public void Delete(ChromaQA myChromaQa, int colorBarId)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                Db.ColorBars.Delete(colorBarId);
                Locks.Release(Db, LockKind, colorBarId);
            }
        }

        public string LockedBy(ChromaQA myChromaQa, int colorBarId, LockProperty options)
        {
            lock (Db.Sync)
            {
                User caller = Caller(myChromaQa);
                return Locks.Apply(Db, LockKind, colorBarId, options, caller);
            }
        }

        public string SelectXml(ChromaQA myChromaQa, int colorBarId)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                ColorBar bar = Db.ColorBars.Get(colorBarId);
                if (bar == null)
                    throw NotFound("Colour bar", colorBarId);
                return Utility.Compress(Utility.SerializeObjectToXml(bar));
            }
        }

        public string SelectAllXml(ChromaQA myChromaQa)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                return Utility.Compress(Utility.SerializeObjectToXml(new ColorBarArray { ColorBars = Db.ColorBars.All.ToArray() }));
            }
        }

        public int GetJobCount(ChromaQA myChromaQa, int colorBarId) { throw new NotImplementedException(); }
        public ColorBar Select(ChromaQA myChromaQa, int colorBarId) { throw new NotImplementedException(); }
        public ColorBar[] SelectAll(ChromaQA myChromaQa) { throw new NotImplementedException(); }
        public ColorBar[] SelectAllLite(ChromaQA myChromaQa) { throw new NotImplementedException(); }
        public string SelectAllLiteXml(ChromaQA myChromaQa) { throw new NotImplementedException(); }
    }
}
