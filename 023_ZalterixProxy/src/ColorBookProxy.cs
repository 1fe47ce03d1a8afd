using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Data;
using System.ServiceModel.Channels;
using Zalterix.Object;
using Zalterix.Utility;
using DaldaVex.QueryTools.Extensions;
using Zalterix.Proxy.Tools;

namespace Zalterix.Proxy
{
    /// <summary>
    /// Each service method below repeats the same sequence: it starts the global time logger,
    /// builds a new ProxyFactory, and creates a client for the address in myChromaQa.Location. It
    /// then runs the service call inside pf.Invoke with ProxyTools.Globals.Headers, passing a
    /// second delegate that stops the logger. Across calls, the methods share only the global
    /// logger and the global headers.
    /// </summary>
    public static class ColorBookProxy
    {



        /// <summary>
        /// Creates the book on the service without its colors, writes the returned id back into the
        /// caller's book, and then uploads the colors in batches through the same client. It
        /// returns the new id.
        /// </summary>
        public static int AddToColorLibrary(ChromaQA myChromaQa, ColorBook myColorBook, int colorLibraryId)
        {
            TimeLogger.GlobalTimeLogger.Start();

            var pf = new ProxyTools.ProxyFactory<ColorBookService.ColorBookServiceClient, ColorBookService.IColorBookService>();
            var serviceClient = pf.CreateClient(myChromaQa.Location);
            return pf.Invoke(delegate () 
            {
                // ToEmptyBook is what the service receives here, so the colors travel separately
                // in AddColors below.
                int colorBookId = serviceClient.AddToColorLibrary(myChromaQa, myColorBook.ToEmptyBook(), colorLibraryId); 
                ((Base)myColorBook).Id = colorBookId;
                AddColors(myChromaQa, serviceClient, myColorBook);
                return colorBookId;
            },
            ProxyTools.Globals.Headers,
            delegate ()
            {
                TimeLogger.GlobalTimeLogger.Stop();
            });
        }

        public static void Delete(ChromaQA myChromaQa, int colorBookId)
        {
            TimeLogger.GlobalTimeLogger.Start();

            // A fresh factory and client are built for this single call, as in every method of
            // this class.
            var pf = new ProxyTools.ProxyFactory<ColorBookService.ColorBookServiceClient, ColorBookService.IColorBookService>();
            var serviceClient = pf.CreateClient(myChromaQa.Location);
            pf.Invoke(delegate () 
            {
                serviceClient.Delete(myChromaQa, colorBookId); 
            },
            ProxyTools.Globals.Headers,
            delegate ()
            {
                TimeLogger.GlobalTimeLogger.Stop();
            });
        }

        /// <summary>
        /// The service's answer is returned unchanged as a string.
        /// </summary>
        public static string LockedBy(ChromaQA myChromaQa, int colorBookId, LockProperty options)
        {
            TimeLogger.GlobalTimeLogger.Start();

            var pf = new ProxyTools.ProxyFactory<ColorBookService.ColorBookServiceClient, ColorBookService.IColorBookService>();
            var serviceClient = pf.CreateClient(myChromaQa.Location);
            return pf.Invoke(delegate () 
            {
                return serviceClient.LockedBy(myChromaQa, colorBookId, options); 
            },
            ProxyTools.Globals.Headers,
            delegate ()
            {
                TimeLogger.GlobalTimeLogger.Stop();
            });
        }

        /// <summary>
        /// timeoutSecs is passed straight to the service. The bool result is the service's and is
        /// not interpreted here.
        /// </summary>
        public static bool LockWhenAvailable(ChromaQA myChromaQa, int colorBookId, int timeoutSecs)
        {
            TimeLogger.GlobalTimeLogger.Start();

            var pf = new ProxyTools.ProxyFactory<ColorBookService.ColorBookServiceClient, ColorBookService.IColorBookService>();
            var serviceClient = pf.CreateClient(myChromaQa.Location);
            return pf.Invoke(delegate () 
            {
                return serviceClient.LockWhenAvailable(myChromaQa, colorBookId, timeoutSecs); 
            },
            ProxyTools.Globals.Headers,
            delegate ()
            {
                TimeLogger.GlobalTimeLogger.Stop();
            });
        }

        /// <summary>
        /// Only forwards to SelectXml, so both names give the same result.
        /// </summary>
        public static ColorBook Select(ChromaQA myChromaQa, int colorBookId)
        {
            return SelectXml(myChromaQa, colorBookId);
        }

        public static ColorBook SelectXml(ChromaQA myChromaQa, int colorBookId)
        {
            TimeLogger.GlobalTimeLogger.Start();

            var pf = new ProxyTools.ProxyFactory<ColorBookService.ColorBookServiceClient, ColorBookService.IColorBookService>();
            var serviceClient = pf.CreateClient(myChromaQa.Location);
            return pf.Invoke(delegate () 
            {
                // The service returns the book in compressed form. It is decompressed to XML text
                // first and then deserialized into a ColorBook.
                string xml = Utility.Utility.Decompress(serviceClient.SelectXml(myChromaQa, colorBookId));
                ColorBook ret = Utility.Utility.FromXml<ColorBook>(xml);
                // The calls below run before the null fallback. FixLineEndingsInNotes reads
                // book.Colors directly, so it only runs on a book, while ValidateAniloxData
                // accepts null.
                if (ret != null)
                {
                    FixLineEndingsInNotes(ref ret);
                }
                // Anilox values are cleared here for colorant sets that are not flexo, on the book
                // just read.
                ValidateAniloxData(ref ret);
                // A null book from deserialization becomes a new empty ColorBook, so this path
                // hands callers an object instead of null.
                return ret ?? new ColorBook();
            }, 
            ProxyTools.Globals.Headers,
            delegate ()
            {
                TimeLogger.GlobalTimeLogger.Stop();
            });
        }

        /// <summary>
        /// Converts bare LF line breaks in each color's Notes to CRLF. For example, "a\nb" becomes
        /// "a\r\nb". Notes that already hold any CR are left as they are, even if they also contain
        /// bare LFs, so "a\r\nb\nc" stays unchanged. A null Colors collection makes the loop throw.
        /// </summary>
        public static void FixLineEndingsInNotes(ref ColorBook book)
        {
            foreach (var color in book.Colors)
            {
                if (!String.IsNullOrEmpty(color.Notes))
                {
                    // only covert LF to CRLF if we have an LF and no CR
                    if (color.Notes.Contains("\n") && !color.Notes.Contains("\r"))
                    {
                        // Replace changes every LF in the note. This is safe from doubling only
                        // because the check above has already ruled out any CR.
                        var notes = color.Notes.Replace("\n", "\r\n");
                        color.Notes = notes;
                    }
                }
            }
        }

        /// <summary>
        /// Does the same as the overload above, but on the Note property of a MainColor array. A
        /// null array throws.
        /// </summary>
        public static void FixLineEndingsInNotes(ref MainColor[] colors)
        {
            foreach (var color in colors)
            {
                if (!String.IsNullOrEmpty(color.Note))
                {
                    // only covert LF to CRLF if we have an LF and no CR
                    if (color.Note.Contains("\n") && !color.Note.Contains("\r"))
                    {
                        var notes = color.Note.Replace("\n", "\r\n");
                        color.Note = notes;
                    }
                }
            }
        }

        public static DateTime? SelectUtcClientLastModified(ChromaQA myChromaQa, int colorBookId)
        {
            TimeLogger.GlobalTimeLogger.Start();

            var pf = new ProxyTools.ProxyFactory<ColorBookService.ColorBookServiceClient, ColorBookService.IColorBookService>();
            var serviceClient = pf.CreateClient(myChromaQa.Location);
            return pf.Invoke(delegate ()
            {
                var res = serviceClient.SelectUtcClientLastModified(myChromaQa, colorBookId);
                DateTime date;
                // The service's string is parsed with en-US rules, so month-first text parses the
                // same way on any machine culture. Text that does not parse gives null rather than
                // an exception.
                if (DateTime.TryParse(res, System.Globalization.CultureInfo.GetCultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out date))
                {
                    return date;
                }
                // The cast gives both branches the type DateTime?, so the lambda returns a
                // nullable date.
                return (DateTime?)null;
            },
            ProxyTools.Globals.Headers,
            delegate ()
            {
                TimeLogger.GlobalTimeLogger.Stop();
            });
        }

        /// <summary>
        /// Only forwards to SelectLiteXml.
        /// </summary>
        public static ColorBook SelectLite(ChromaQA myChromaQa, int colorBookId)
        {
            return SelectLiteXml(myChromaQa, colorBookId);
        }

        /// <summary>
        /// Unlike SelectXml, this does not fix note line endings and does not replace a null book
        /// with an empty one, so it can return null. Anilox validation runs after Invoke, outside
        /// the delegate passed to it.
        /// </summary>
        public static ColorBook SelectLiteXml(ChromaQA myChromaQa, int colorBookId)
        {
            TimeLogger.GlobalTimeLogger.Start();

            var pf = new ProxyTools.ProxyFactory<ColorBookService.ColorBookServiceClient, ColorBookService.IColorBookService>();
            var serviceClient = pf.CreateClient(myChromaQa.Location);
            var book = pf.Invoke(delegate () 
            {
                string xml = Utility.Utility.Decompress(serviceClient.SelectLiteXml(myChromaQa, colorBookId));
                
                ColorBook ret = Utility.Utility.FromXml<ColorBook>(xml);
                return ret;
            }, 
            ProxyTools.Globals.Headers,
            delegate ()
            {
                TimeLogger.GlobalTimeLogger.Stop();
            });
            ValidateAniloxData(ref book);
            return book; 
        }


        /// <summary>
        /// Returns the service's array as received after clearing anilox values on each element. A
        /// null array is returned as null.
        /// </summary>
        public static ColorBook[] SelectAllAsEmpty(ChromaQA myChromaQa)
        {
            TimeLogger.GlobalTimeLogger.Start();

            var pf = new ProxyTools.ProxyFactory<ColorBookService.ColorBookServiceClient, ColorBookService.IColorBookService>();
            var serviceClient = pf.CreateClient(myChromaQa.Location);
            var books = pf.Invoke(delegate () 
            {
                ColorBook[] ret = serviceClient.SelectAll(myChromaQa);
                return ret; 
            }, 
            ProxyTools.Globals.Headers,
            delegate ()
            {
                TimeLogger.GlobalTimeLogger.Stop();
            });
            if (books != null)
            {
                for (int i = 0; i < books.Length; i++)
                {
                    // Each element is passed by ref, so the validation works on the array's own
                    // entry.
                    ValidateAniloxData(ref books[i]);
                }
            }
            return books;
        }

        /// <summary>
        /// Fetches all colors as a compressed DataSet, decompresses it, and loads MainColor objects
        /// through a loader factory built for myChromaQa. PerfTimer times each of the three steps
        /// under its own label.
        /// </summary>
        public static MainColor[] SelectAllColors(ChromaQA myChromaQa)
        {
            TimeLogger.GlobalTimeLogger.Start();

            var pf = new ProxyTools.ProxyFactory<ColorBookService.ColorBookServiceClient, ColorBookService.IColorBookService>();
            var serviceClient = pf.CreateClient(myChromaQa.Location);
            var colors = pf.Invoke(delegate () 
            {
                Byte[] compressedDs = PerfTimer.Time("SelectAllColorsAsCompressedDataSet", () => { return serviceClient.SelectAllColorsAsCompressedDataSet(myChromaQa); });
                DataSet ds = PerfTimer.Time("DecompressDataSet", ()  => { return Utility.Utility.DecompressDataSet(compressedDs); });
                MainColor[] ret = PerfTimer.Time("LoadObjects", () => { return ds.LoadObjects<MainColor>(MainColor.ObjectLoaderFactory(myChromaQa)); });
                return ret; 
            }, 
            ProxyTools.Globals.Headers,
            delegate ()
            {
                TimeLogger.GlobalTimeLogger.Stop();
            });
            return colors;
        }
        
        /// <summary>
        /// Returns the compressed DataSet bytes exactly as the service sends them, without
        /// decompressing or loading them. SelectAllColors does that work.
        /// </summary>
        public static byte[] SelectAllColorsAsCompressedDataSet(ChromaQA myChromaQa)
        {
            TimeLogger.GlobalTimeLogger.Start();

            var pf = new ProxyTools.ProxyFactory<ColorBookService.ColorBookServiceClient, ColorBookService.IColorBookService>();
            var serviceClient = pf.CreateClient(myChromaQa.Location);
            var colors = pf.Invoke(delegate () 
            {
                byte[] ret = serviceClient.SelectAllColorsAsCompressedDataSet(myChromaQa); 
                 return ret; 
            }, 
            ProxyTools.Globals.Headers,
            delegate ()
            {
                TimeLogger.GlobalTimeLogger.Stop();
            });
            return colors;
        }

        /// <summary>
        /// Gives each book the colors whose BookId matches the book's Id, converted to color
        /// objects, and marks the book fully loaded. Every color is scanned once per book. For
        /// example, colors with BookIds 7, 7 and 9 send two colors to the book with Id 7 and one to
        /// the book with Id 9. ColorCount is taken from the converted array's length.
        /// </summary>
        public static void FillFromAllColors(ref ColorBook[] allBooks, MainColor[] allColors)
        {
            foreach (var book in allBooks)
            {
                book.Colors = MainColor.MainColorsToColorObjects(allColors.Where(mainColor => ((Base)book).Id == mainColor.BookId).ToArray());
                book.ColorCount = book.Colors.Length;
                book.IsFullyLoaded = true;
            }
        }

        /// <summary>
        /// The service's array is returned as is, with no anilox validation, unlike
        /// SelectAllAsEmpty.
        /// </summary>
        public static ColorBook[] SelectColorantSets(ChromaQA myChromaQa)
        {
            TimeLogger.GlobalTimeLogger.Start();

            var pf = new ProxyTools.ProxyFactory<ColorBookService.ColorBookServiceClient, ColorBookService.IColorBookService>();
            var serviceClient = pf.CreateClient(myChromaQa.Location);
            return pf.Invoke(delegate () 
            {
                ColorBook[] ret = serviceClient.SelectColorantSets(myChromaQa); 
                return ret; 
            }, 
            ProxyTools.Globals.Headers,
            delegate ()
            {
                TimeLogger.GlobalTimeLogger.Stop();
            });
        }

        /// <summary>
        /// Runs validation, then the empty-book update, then the color upload. Because validation
        /// comes before ToEmptyBook, cleared anilox values are what the service receives. They are
        /// also cleared on the caller's own book.
        /// </summary>
        public static void Update(ChromaQA myChromaQa, ColorBook myColorBook)
        {
            TimeLogger.GlobalTimeLogger.Start();

            var pf = new ProxyTools.ProxyFactory<ColorBookService.ColorBookServiceClient, ColorBookService.IColorBookService>();
            var serviceClient = pf.CreateClient(myChromaQa.Location);
            pf.Invoke(delegate () 
            { 
                ValidateAniloxData(ref myColorBook);
                serviceClient.UpdateEmptyBook(myChromaQa, myColorBook.ToEmptyBook());
                AddColors(myChromaQa, serviceClient, myColorBook);
            }, 
            ProxyTools.Globals.Headers,
            delegate ()
            {
                TimeLogger.GlobalTimeLogger.Stop();
            });
         }

        /// <summary>
        /// Uploads the book's colors in batches of at most 2000, one service call per batch. A book
        /// with no colors returns at once, and a null Colors collection throws.
        /// </summary>
        private static void AddColors(ChromaQA myChromaQa, ColorBookService.ColorBookServiceClient serviceClient, ColorBook myColorBook)
        {
            if (myColorBook.Colors.Length < 1)
            {
                return;
            }
 
            // update 2000 colors at the time (as XML file is getting to big and times out)
            MainColor[] colorsToUpdate = myColorBook.ToMainColors(0);
            int batchSize = 2000;
            // This is ceiling division. For example, 4500 colors give 4500 / 2000 = 2, and the
            // remainder of 500 adds a third batch, so the batches hold 2000, 2000 and 500 colors.
            int numBatches = colorsToUpdate.Length / batchSize;
            if (colorsToUpdate.Length % batchSize != 0)
            {
                numBatches++;
            }
            // i is the offset in colorsToUpdate where the next batch starts.
            int i = 0;
            for (int b = 0; b < numBatches; b++)
            {
                // Math.Min shortens the last batch to whatever colors are left, so Array.Copy
                // never reads past the end.
                int batchCount = Math.Min(batchSize, colorsToUpdate.Length - i);
                var colorsBatch = new MainColor[batchCount];
                Array.Copy(colorsToUpdate, i, colorsBatch, 0, batchCount);
                // Each batch is serialized to XML and compressed to a string before it is sent.
                string compressed = Utility.Utility.Compress(Utility.Utility.SerializeObjectToXml(colorsBatch));
                serviceClient.AddColors(myChromaQa, compressed);
                i += batchCount;
            }
        }

        public static bool FixOrigIds(ChromaQA myChromaQa, ColorBook myColorBook)
        {
            return false;
        }

        /// <summary>
        /// clientLastModified goes to the service together with the new name. This method does not
        /// read or check it.
        /// </summary>
        public static void UpdateName(ChromaQA myChromaQa, int colorbookId, string name, DateTime clientLastModified)
        {
            TimeLogger.GlobalTimeLogger.Start();

            var pf = new ProxyTools.ProxyFactory<ColorBookService.ColorBookServiceClient, ColorBookService.IColorBookService>();
            var serviceClient = pf.CreateClient(myChromaQa.Location);
            pf.Invoke(delegate () 
            { 
                serviceClient.UpdateName(myChromaQa, colorbookId, name, clientLastModified);
            }, 
            ProxyTools.Globals.Headers,
            delegate ()
            {
                TimeLogger.GlobalTimeLogger.Stop();
            });
        }

        public static void RemoveColorBookColors(ChromaQA myChromaQa, ColorBook myColorBook)
        {
            TimeLogger.GlobalTimeLogger.Start();

            var pf = new ProxyTools.ProxyFactory<ColorBookService.ColorBookServiceClient, ColorBookService.IColorBookService>();
            var serviceClient = pf.CreateClient(myChromaQa.Location);
            pf.Invoke(delegate () 
            { 
                // The whole book object is sent, not only its id.
                serviceClient.RemoveColorBookColors(myChromaQa, myColorBook);
            }, 
            ProxyTools.Globals.Headers,
            delegate ()
            {
                TimeLogger.GlobalTimeLogger.Stop();
            });
        }

        public static bool WriteBookToZipFile(ColorBook myColorBook, string filePath)
        {
            bool success = false;
            try
            {
                // The book is serialized to XML and compressed to a string, and that string is
                // what gets written to the file.
                string xml = Utility.Utility.Compress(Utility.Utility.SerializeObjectToXml<ColorBook>(myColorBook));
                // Only when no path is given does the file go to the user's Personal folder, named
                // after the book. A book name that is not valid in a file name makes this throw,
                // and the method then returns false.
                if (string.IsNullOrEmpty(filePath))
                    filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), myColorBook.Name + ".zip");
                // WriteAllText replaces any existing file at filePath.
                File.WriteAllText(filePath, xml);
                success = true;
            }
            catch (Exception ex)
            {
                // Any failure, whether in serialization, building the path or writing, is printed
                // to the console and turns into a false return.
                System.Console.WriteLine(ex);
            }
            return success;
        }

        /// <summary>
        /// Reverses WriteBookToZipFile: it reads the text, decompresses it, deserializes it and
        /// then validates the anilox values. Any failure is printed to the console and gives null.
        /// </summary>
        public static ColorBook ReadBookFromZipFile(string filePath)
        {
            ColorBook book = null;
            try
            {
                book = Utility.Utility.FromXml<ColorBook>(Utility.Utility.Decompress(File.ReadAllText(filePath)));
                ValidateAniloxData(ref book);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
            }
            return book;
        }

        /// <summary>
        /// Clears AniloxVolume and its units only on colorant sets whose print technology is not
        /// Flexo. Books that are not colorant sets, flexo colorant sets and a null book are all
        /// left untouched.
        /// </summary>
        public static void ValidateAniloxData(ref ColorBook book)
        {
            // Make sure Anilox data has not been set on a colorant set that is not flexo
            if (book != null && book.IsColorantSet)
            {
                if (book.PrintTechnology != PrintTechnologyType.Flexo)
                {
                    book.AniloxVolume = (decimal?)null;
                    book.AniloxVolumeUnits = (AniloxVolumeUnits?)null;
                }
            }
        }
    }
}
