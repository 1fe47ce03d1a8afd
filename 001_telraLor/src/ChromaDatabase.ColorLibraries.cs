/*
 * Keeps a client-side cache of color libraries, books and ink corrections in step with the server,
 * and provides static set helpers for Group arrays that match groups by id. LoadColorLibraryList
 * downloads libraries, empty books, a compressed color dataset and standards ink corrections one
 * after another, then AssembleColorLibraryList puts colors into books and books into libraries
 * inside ColorLibraryList. The add, update and delete methods call a proxy first and change
 * ColorLibraryList, or a library's ColorBooks array, only after that call returns without
 * throwing. Server methods call UserProxy.Online before their proxy requests. They catch
 * exceptions into LastError and report failure as false, -1 or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalterix.Object;
using Zalterix.Utility;
using Zalterix.Proxy;
using Zalterix.ColorLibrary;
using System.Windows.Forms;
using DaldaVex.QueryTools;
using DaldaVex.QueryTools.Extensions;
using System.Data;
using telraLor.Strings;
using System.Drawing;

namespace telraLor
{
    public partial class ChromaDatabase
    {
        /// <summary>
        /// Takes the global groups whose Id is in inGroupIds. removedGroups gets those the current
        /// user does not belong to. The result is the union of the selected groups with all of the
        /// user's groups, so user groups that were not requested are included. Example: ids {1,2},
        /// user groups {2,3}, so removed is {1} and the result is {1,2,3}.
        /// </summary>
        public static Group[] FilterGroupsForUser(int[] inGroupIds, out Group[] removedGroups)
        {
            Group[] groupsInList = (from g in GlobalChromaDatabase.Groups
                                    where inGroupIds.Contains(g.Id)
                                    select g).ToArray<Group>();

            // Except matches by Id and drops duplicates, so a group listed twice appears once in
            // removedGroups.
            removedGroups = (from g in groupsInList.Except(GlobalChromaDatabase.User.Groups, Group.IdEqualityComparer.Default)
                             select g).ToArray<Group>();

            return (from g in groupsInList.Union(GlobalChromaDatabase.User.Groups, Group.IdEqualityComparer.Default)
                    select g).ToArray<Group>();
        }

        /// <summary>
        /// Unlike the id overload, this returns the intersection, so the result only holds
        /// requested groups the user belongs to. Example: inGroups {1,2}, user groups {2,3}, so
        /// removed is {1} and the result is {2}.
        /// </summary>
        public static Group[] FilterGroupsForUser(Group[] inGroups, out Group[] removedGroups)
        {
            removedGroups = (from g in inGroups.Except(GlobalChromaDatabase.User.Groups, Group.IdEqualityComparer.Default)
                             select g).ToArray<Group>();

            return (from g in inGroups.Intersect(GlobalChromaDatabase.User.Groups, Group.IdEqualityComparer.Default)
                    select g).ToArray<Group>();
        }

        /// <summary>
        /// Matches by Id through IdEqualityComparer, so a different Group instance with the same Id
        /// counts as contained.
        /// </summary>
        public static bool ContainsGroup(Group[] inGroups, Group group)
        {
            return (inGroups.Contains(group, Group.IdEqualityComparer.Default));
        }

        /// <summary>
        /// Matches by exact, case-sensitive Name rather than by Id.
        /// </summary>
        public static bool ContainsGroupJobList(Group[] userGroups, string jobGroupName)
        {
            return userGroups.Any(g => g.Name == jobGroupName);                                    
        }

        /// <summary>
        /// Keeps groups1's order and drops groups whose Id is not also in groups2. Duplicate ids
        /// collapse to one entry.
        /// </summary>
        public static Group[] ANDGroups(Group[] groups1, Group[] groups2)
        {
            return groups1.Intersect(groups2, Group.IdEqualityComparer.Default).ToArray<Group>();
        }

        /// <summary>
        /// Returns the user's group names that also appear in the comma-separated string. Split
        /// does not trim, so entries must match names exactly, including any spaces. Example: names
        /// {A,B,C} and "B,C,D" give {B,C}.
        /// </summary>
        public static string[] ANDGroupsJobList(Group[] userGroups, string jobGroupsNameString)
        {
            return (from g in userGroups.Select(new Func<Group, string>(g => g.Name)).Intersect((jobGroupsNameString.Split(',')))
                    select g).ToArray<string>();
        }

        /// <summary>
        /// Union by Id. Entries from groups1 come first, then groups2 entries whose Id was not
        /// already seen.
        /// </summary>
        public static Group[] ORGroups(Group[] groups1, Group[] groups2)
        {
            return groups1.Union(groups2, Group.IdEqualityComparer.Default).ToArray<Group>();
        }

        /// <summary>
        /// FindAll returns a new list, but its items are the same InkCorrection objects held in the
        /// standards cache, so editing them changes the cache.
        /// </summary>
        public List<InkCorrection> InkCorrectionsForBook(int bookId)
        {     
            return m_stdInkCorrections.FindAll(ic => ic.BookId == bookId);
        }

        /// <summary>
        /// Sends the whole set of corrections for one book, then mirrors it into the cached
        /// standards list. It returns false and leaves the cache unchanged if the server call
        /// throws.
        /// </summary>
        public bool UpdateInkCorrectionsForBook(int bookId, List<InkCorrection> inkCorrections)
        {
            bool success = false;

            try 
            {
                UserProxy.Online(m_chromaQA, "UpdateInkCorrectionsForBook");

                // Stamps the target book on every correction, so the server receives consistent
                // ids and InkCorrectionsForBook finds these entries in the cache later. This
                // changes the caller's objects.
                for (int i = 0; i < inkCorrections.Count; i++) inkCorrections[i].BookId = bookId;

                InkCorrectionProxy.UpdateForBook(m_chromaQA, bookId, inkCorrections.ToArray<InkCorrection>());
                success = true;
            }
            catch (System.TimeoutException) {LastError = TIMEOUT_MESSAGE;}
            catch (Exception ex) {LastError = ERROR_MESSAGE + ex.Message;}

            if (success)
            {
                // Updating Standards Ink Correction will update for all the users. 
                // Method to filter the Standards Ink Correction after user used the app and logged back in.
                // So we must update the loaded corrections as well.
                m_stdInkCorrections.RemoveAll(ic => ic.BookId == bookId);
                // The caller's own instances go into the cache. Later edits to them through the
                // caller's list also change the cached corrections.
                m_stdInkCorrections.AddRange(inkCorrections);
            }

            return success;
        }

        /// <summary>
        /// Unlike the book version, this does not stamp jobId onto the corrections and touches no
        /// local cache. Job corrections are not kept in m_stdInkCorrections.
        /// </summary>
        public bool UpdateInkCorrectionsForJob(int jobId, List<InkCorrection> inkCorrections)
        {
            bool success = false;

            try
            {
                UserProxy.Online(m_chromaQA, "UpdateInkCorrectionsForJob");

                InkCorrectionProxy.UpdateForJob(m_chromaQA, jobId, inkCorrections.ToArray<InkCorrection>());

                success = true;
            }
            catch (System.TimeoutException) { LastError = TIMEOUT_MESSAGE; }
            catch (Exception ex) { LastError = ERROR_MESSAGE + ex.Message; }

            return success;
        }

        /// <summary>
        /// Progress goes to one of two places. If a static wait message is showing, it goes through
        /// WaitDlg.SetWaitMessage. Otherwise it goes to an open form named "WaitDlg" or to a new
        /// dialog. Only a dialog created here is closed at the end. The steps report 10, 20, 40,
        /// 60, 80, 90, 90 and 100 percent.
        /// </summary>
        public bool LoadColorLibraryList(bool includePantoneLive)
        {
            WaitDlg wd = null; // In case some outside window has the ability to call this method, use its WaitDlg instead.
            bool newWd = false;
            if (!WaitDlg.ShowingStaticWaitMessage)
            {
                // First see if its already open for the critical check
                Form form = Zalterix.Utilities.FindForm("WaitDlg");
                // A form found under that name is reused, so nested callers share one dialog
                // instead of stacking several.
                if (form != null) wd = (WaitDlg)form;

                // Else, create a new one.
                if (wd == null)
                {
                    wd = new WaitDlg();
                    wd.Show();
                    newWd = true;
                }

                // Continuous style is needed for the percentage updates below to show as a filling
                // bar.
                wd.ProgressBar.Style = ProgressBarStyle.Continuous;
                wd.ProgressBar.Show();
            }

            // Cleared first because the return value is only a check that LastError is still
            // empty, so an old error would otherwise make this run look failed.
            LastError = string.Empty;

            try
            {
                System.Diagnostics.Stopwatch timer = new System.Diagnostics.Stopwatch();
                timer.Start();

                if (WaitDlg.ShowingStaticWaitMessage) WaitDlg.SetWaitMessage(WaitMessageStrings.DownloadingLibraries, 10);
                else if (wd != null) { wd.SetProgressPercentage(10); wd.Message = WaitMessageStrings.DownloadingLibraries; }
                // UserProxy.Online comes before each of the four server requests. The unpack and
                // load steps in between run locally and do not call it.
                UserProxy.Online(m_chromaQA, "LoadColorLibraryList");
                // Libraries and books arrive without their children. The books are fetched
                // "AsEmpty", and their colors come separately as one compressed dataset that
                // AssembleColorLibraryList later spreads into them.
                ColorLibrary[] clibs = ColorLibraryProxy.SelectAllToBooks(m_chromaQA);
                Console.WriteLine("SECONDS to download libraries: " + timer.Elapsed.TotalSeconds.ToString());

                timer.Restart();
                if (WaitDlg.ShowingStaticWaitMessage) WaitDlg.SetWaitMessage(WaitMessageStrings.DownloadingBooks, 20);
                else if (wd != null) { wd.SetProgressPercentage(20); wd.Message = WaitMessageStrings.DownloadingBooks; }
                UserProxy.Online(m_chromaQA, "LoadColorLibraryList");
                ColorBook[] allBooks = ColorBookProxy.SelectAllAsEmpty(m_chromaQA);
                Console.WriteLine("SECONDS to download books: " + timer.Elapsed.TotalSeconds.ToString());

                timer.Restart();
                if (WaitDlg.ShowingStaticWaitMessage) WaitDlg.SetWaitMessage(WaitMessageStrings.DownloadingColors, 40);
                else if (wd != null) { wd.SetProgressPercentage(40); wd.Message = WaitMessageStrings.DownloadingColors; }
                UserProxy.Online(m_chromaQA, "LoadColorLibraryList");
                byte[] compressedResult = ColorBookProxy.SelectAllColorsAsCompressedDataSet(m_chromaQA);
                Console.WriteLine("SECONDS to download colors: " + timer.Elapsed.TotalSeconds.ToString());

                timer.Restart();
                if (WaitDlg.ShowingStaticWaitMessage) WaitDlg.SetWaitMessage(WaitMessageStrings.UnpackingColors, 60);
                else if (wd != null) { wd.SetProgressPercentage(60); wd.Message = WaitMessageStrings.UnpackingColors; }
                // Decompression is local CPU work on the downloaded bytes, which is why it gets
                // its own progress step and timer reading.
                DataSet ds = Utility.DecompressDataSet(compressedResult);
                Console.WriteLine("SECONDS to unpack colors: " + timer.Elapsed.TotalSeconds.ToString());

                timer.Restart();
                if (WaitDlg.ShowingStaticWaitMessage) WaitDlg.SetWaitMessage(WaitMessageStrings.LoadingColors, 80);
                else if (wd != null) { wd.SetProgressPercentage(80); wd.Message = WaitMessageStrings.LoadingColors; }
                // The DataSet rows become MainColor objects through the loader factory.
                // FixLineEndingsInNotes takes the array by ref, so the variable may refer to a
                // different array afterwards.
                MainColor[] allColors = ds.LoadObjects<MainColor>(MainColor.ObjectLoaderFactory(m_chromaQA));
                ColorBookProxy.FixLineEndingsInNotes(ref allColors);
                Console.WriteLine("SECONDS to load colors: " + timer.Elapsed.TotalSeconds.ToString());

                timer.Restart();
                if (WaitDlg.ShowingStaticWaitMessage) WaitDlg.SetWaitMessage(WaitMessageStrings.DownloadingInkCorrections, 90);
                else if (wd != null) { wd.SetProgressPercentage(90); wd.Message = WaitMessageStrings.DownloadingInkCorrections; }
                UserProxy.Online(m_chromaQA, "LoadColorLibraryList");
                // The downloaded list is replaced by whatever validateInkCorrections returns. Both
                // assignments run before assembly, so ink corrections are refreshed even if
                // assembly later throws.
                m_stdInkCorrections = InkCorrectionProxy.SelectForStandards(m_chromaQA).ToList();
                m_stdInkCorrections = validateInkCorrections(m_stdInkCorrections);
                Console.WriteLine("SECONDS to download ink corrections: " + timer.Elapsed.TotalSeconds.ToString());

                timer.Restart();
                if (WaitDlg.ShowingStaticWaitMessage) WaitDlg.SetWaitMessage(WaitMessageStrings.BuildingStandardsTree, 90);
                else if (wd != null) { wd.SetProgressPercentage(Math.Max(wd.ProgressBar.Value, 90)); wd.Message = WaitMessageStrings.BuildingStandardsTree; }
                // An exception in any earlier step skips this call, so ColorLibraryList keeps its
                // previous contents. Assembly clears the list only once every download has
                // finished.
                AssembleColorLibraryList(clibs, allBooks, allColors, includePantoneLive);
                Console.WriteLine("SECONDS to assemble libraries: " + timer.Elapsed.TotalSeconds.ToString());
                if (WaitDlg.ShowingStaticWaitMessage) WaitDlg.SetWaitMessage(WaitMessageStrings.BuildingStandardsTree, 100);
                else if (wd != null) wd.SetProgressPercentage(100);
            }
            catch (System.TimeoutException) { LastError = TIMEOUT_MESSAGE; }
            catch (Exception ex) {LastError = ERROR_MESSAGE + ex.Message;}

            // A dialog that was found and reused belongs to whoever opened it, so only one created
            // by this call is closed.
            if (newWd && wd != null) wd.Close();

            // Both catch blocks set LastError, so true means every step finished without an
            // exception.
            return LastError == string.Empty;
        }

        // Kept here to allow old versions to load the ChromaDatabase with the two calls.
        // More efficient methods are available, but this was kept in the interest of time.
        public bool LoadColorLibraryList(bool avoidFullyLoadingBooks = false, bool includePantoneLive = false, bool avoidGettingLockStatus = false, bool fromSearchByDETree = false)
        {
            // Only includePantoneLive is passed on, and the other flags have no effect. A call
            // with a single bool argument binds to the one-parameter overload, because C# prefers
            // the overload that needs no default values. A call with no arguments lands here with
            // includePantoneLive false.
            return LoadColorLibraryList(includePantoneLive);
        }

        /// <summary>
        /// Adds the PantoneLIVE library to ColorLibraryList at most once. If a library with that
        /// name is already listed, it returns true at once. Otherwise it uses m_plIib if that is
        /// already held, and downloads it behind a wait dialog only when it is not.
        /// </summary>
        public bool AddPLToColorLibraryList()
        {
            bool success = true;
            WaitDlg wd = null;
            try
            {
                ColorLibrary plLib = ColorLibraryList == null ? null : ColorLibraryList.FirstOrDefault(l => l.Name == "PantoneLIVE Library");
                if (plLib != null) return true;
                // m_plIib is set either by AssembleColorLibraryList when PantoneLIVE was included,
                // or by an earlier call here. Re-adding after RemovePlFromColorLibraryList
                // therefore needs no download.
                if (m_plIib == null)
                {
                    wd = new WaitDlg();
                    wd.Show();
                    wd.Message = WaitMessageStrings.LoadingPantoneLiveSamples;
                    m_plIib = ColorLibraryProxy.SelectPantoneLiveLib(m_chromaQA);   
                }
                // If the proxy returned null, nothing is added, yet success stays true.
                if (m_plIib != null)
                {
                    ColorLibraryList.Add(m_plIib);
                }

            }
            catch (System.TimeoutException) { LastError = TIMEOUT_MESSAGE; success = false; }
            catch (Exception ex) { LastError = ERROR_MESSAGE + ex.Message; success = false; }

            if (wd != null) wd.Close();

            return success;
        }

        /// <summary>
        /// Removes only the first library with the PantoneLIVE name and keeps m_plIib. A later
        /// AddPLToColorLibraryList can restore it without going to the server.
        /// </summary>
        public void RemovePlFromColorLibraryList()
        {
            ColorLibrary plLib = ColorLibraryList == null ? null : ColorLibraryList.FirstOrDefault(l => l.Name == "PantoneLIVE Library");
            if (plLib == null) return;
            ColorLibraryList.Remove(plLib);
        }

        public ColorLibrary GetColorLibrary(int id)
        {
            ColorLibrary clib = null;

            try
            {            
                UserProxy.Online(m_chromaQA, "GetColorLibrary");
                // Reads straight from the server and does not touch ColorLibraryList. The next
                // statement replaces a missing ClientLastModified, or one before 2010 (for example
                // 2005), with a copy of CreateDate. If the proxy returns null, that check throws,
                // the error goes to LastError and null is returned.
                clib = ColorLibraryProxy.Select(m_chromaQA, id);

                // Required because the DE viewers crash our app when given a null value.
                if (!clib.ClientLastModified.HasValue || clib.ClientLastModified.Value.Year < 2010) clib.ClientLastModified = new DateTime(clib.CreateDate.Ticks);
            }
            catch (System.TimeoutException) { LastError = TIMEOUT_MESSAGE; }
            catch (Exception ex) { LastError = ERROR_MESSAGE + ex.Message; }

            return clib;
        }

        /// <summary>        
        /// Saves a new color library to the database and returns the new ID of the color library.
        /// Also sets the object's ID to the new ID number.
        /// Returns -1 if it fails.
        /// </summary>
        /// <param name="clib"></param>
        /// <returns></returns>
        public int AddColorLibrary(ColorLibrary clib)
        {
            // Stays -1 if the proxy throws or itself returns -1. In either case the library is not
            // added to the cache.
            int libId = -1;
            try
            {
                UserProxy.Online(m_chromaQA, "AddColorLibrary");
                // The timestamp is set on the caller's object before sending, so the server record
                // and the local copy carry the same value with Kind Unspecified.
                clib.ClientLastModified = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
                libId = ColorLibraryProxy.Add(m_chromaQA, clib);
                if (libId != -1)
                {
                    clib.Id = libId;
                    // The new library is appended at the end. Unlike assembly, which sorts with
                    // ColorLibraryComparer, this leaves the list order as is.
                    if (ColorLibraryList != null) ColorLibraryList.Add(clib);
                }
            }
            catch (System.TimeoutException) { LastError = TIMEOUT_MESSAGE; }
            catch (Exception ex) { LastError = ERROR_MESSAGE + ex.Message; }

            return libId;
        }

        public bool UpdateColorLibrary(ColorLibrary clib)
        {
            bool success = false;

            try
            {
                UserProxy.Online(m_chromaQA, "UpdateColorLibrary");
                clib.ClientLastModified = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
                ColorLibraryProxy.Update(m_chromaQA, clib);
                success = true;
                // The caller's instance replaces the first cached library with the same Id. If
                // none matches, the cache is left as is while the method still reports success.
                if (ColorLibraryList != null)
                {
                    for (int i = 0; i < ColorLibraryList.Count; i++)
                    {
                        if (ColorLibraryList[i].Id == clib.Id)
                        {
                            ColorLibraryList[i] = clib;
                            break;
                        }
                    }
                }
            }
            catch (System.TimeoutException) { LastError = TIMEOUT_MESSAGE; }
            catch (Exception ex)
            {
                // When the exception message is exactly the literal text {0:S}, a hint about
                // unique names is shown instead. Unlike the other catch blocks, ERROR_MESSAGE is
                // not prefixed here.
                string s = ex.Message;
                if (s == "{0:S}") s = "Error updating color library. Make sure you give it a unique name.";
                LastError = s;
            }

            return success;
        }

        public bool DeleteColorLibrary(int id)
        {
            bool success = false;
            try
            {
                UserProxy.Online(m_chromaQA, "DeleteColorLibrary");
                ColorLibraryProxy.Delete(m_chromaQA, id);
                success = true;
                // Only the first cached library with this Id is removed, and only after the server
                // delete returned.
                if (ColorLibraryList != null)
                {
                    for (int i = 0; i < ColorLibraryList.Count; i++)
                    {
                        if (ColorLibraryList[i].Id == id)
                        {
                            ColorLibraryList.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            catch (System.TimeoutException) { LastError = TIMEOUT_MESSAGE; }
            catch (Exception ex) { LastError = ERROR_MESSAGE + ex.Message; }

            return success;
        }

        /// <summary>
        /// Saves a new color book to the database and returns the new ID of the color book.
        /// The object's ID is also set to the new ID number.
        /// Returns -1 if it fails.
        /// </summary>
        /// <param name="clibId"></param>
        /// <param name="cbook"></param>
        /// <returns></returns>
        public int AddColorBook(int clibId, ColorBook cbook)
        {
            // Returned as -1 if the proxy throws.
            int cbookId = -1;
            try
            {
                UserProxy.Online(m_chromaQA, "AddColorBook");
                cbook.ClientLastModified = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
                // The proxy's result is written into cbook.Id before the -1 check, and the book is
                // flagged fully loaded. This happens even when the result is -1.
                cbook.Id = ColorBookProxy.AddToColorLibrary(m_chromaQA, cbook, clibId);
                cbook.IsFullyLoaded = true;
                cbookId = cbook.Id;
                if (cbookId != -1)
                {
                    if (ColorLibraryList != null)
                    {
                        for (int i = 0; i < ColorLibraryList.Count; i++)
                        {
                            if (ColorLibraryList[i].Id == clibId)
                            {
                                // ColorBooks is a fixed array, so adding means copying into an
                                // array one longer. Example: 3 books become a new array of 4 with
                                // cbook at index 3.
                                if (ColorLibraryList[i].ColorBooks == null)
                                {
                                    ColorLibraryList[i].ColorBooks = new ColorBook[1];
                                    ColorLibraryList[i].ColorBooks[0] = cbook;
                                }
                                else
                                {
                                    ColorBook[] books = new ColorBook[ColorLibraryList[i].ColorBooks.Length + 1];
                                    for (int j = 0; j < ColorLibraryList[i].ColorBooks.Length; j++)
                                    {
                                        books[j] = ColorLibraryList[i].ColorBooks[j];
                                    }
                                    books[ColorLibraryList[i].ColorBooks.Length] = cbook;
                                    ColorLibraryList[i].ColorBooks = books;
                                }
                                break;
                            }
                        }
                    }
                }
            }
            catch (System.TimeoutException) { LastError = TIMEOUT_MESSAGE; }
            catch (Exception ex) { LastError = ERROR_MESSAGE + ex.Message; }

            return cbookId;
        }

        /// <summary>
        /// Update the color book in the database.
        /// reload should be false when new pantone samples are added to the collection
        /// as we already have the required data in memory.
        /// </summary>
        /// <param name="cbook"></param>
        /// <param name="reloadFromDb"></param>
        /// <returns></returns>
        public bool UpdateColorBook(ColorBook cbook, bool reloadFromDb = true)
        {
            // plBook becomes true if any color has a PantoneColorID. Only such colors can be
            // dropped before saving.
            bool success = false;
            bool plBook = false;
            try
            {
                UserProxy.Online(m_chromaQA, "UpdateColorBook");
                cbook.ClientLastModified = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
                List<ColorObject> colors = new List<ColorObject>();
                // cbook.Colors must be non-null. Every kept color has its RGB recomputed from
                // GetColor before the save.
                for (int i = 0; i < cbook.Colors.Length; i++)
                {
                    // plBook is never reset once a color with a PantoneColorID is found. Every
                    // color that is kept is collected into the list.
                    if (!string.IsNullOrEmpty(cbook.Colors[i].PantoneColorID))
                    {
                        plBook = true;
                        if (cbook.Colors[i].DrawDownValues.Length == 0) continue; // means it wasn't found on pantone live so don't store it
                    }
                    // Example: 5 colors, 2 of them with a PantoneColorID and no DrawDownValues.
                    // Those 2 are skipped, and the other 3 each get RGB refreshed and are
                    // collected.
                    Color clr = cbook.Colors[i].GetColor();
                    cbook.Colors[i].RGB = new RGB(clr.R, clr.G, clr.B);
                    colors.Add(cbook.Colors[i]);
                }
                // if it was a pantone live pull that then found none on the updated list, it means
                // all colors have been deleted, so we can just delete the library
                if (plBook && colors.Count == 0)
                {
                    // DeleteColorBook catches its own errors and removes the book from its
                    // library. UpdateColorBook returns true here whatever that delete reports.
                    DeleteColorBook(cbook.Id);
                    return true;
                }
                // The array is replaced only for PantoneLIVE books. For other books no color is
                // skipped, so the list would match the existing array.
                if (plBook && colors.Count > 0)
                {
                    ColorObject[] objs = colors.ToArray();
                    cbook.Colors = objs;
                }

                ColorBookProxy.Update(m_chromaQA, cbook);

                // Runs after the server update, so any new custom field values in the book are
                // merged into the admin field lists.
                updateCustomColorFieldsFromColorBook(cbook);

                // Reloading replaces only the local variable. The object stored in the cache below
                // is then the server copy, not the caller's instance.
                if (reloadFromDb)
                {
                    cbook = ColorBookProxy.Select(m_chromaQA, cbook.Id);
                }
                success = true;

                // If no loaded library holds this book, the cache is left unchanged while the
                // method still returns true.
                ColorLibrary clib = FindColorLibraryContainingColorBook(cbook.Id);
                if (clib != null)
                {
                    for (int i = 0; i < clib.ColorBooks.Length; i++)
                    {
                        if (clib.ColorBooks[i].Id == cbook.Id)
                        {
                            Console.WriteLine("Local copy color book to be replaced. ColorCount = {0}", clib.ColorBooks[i].ColorCount.ToString());
                            clib.ColorBooks[i] = cbook;
                            break;
                        }
                    }
                }
            }
            catch (System.TimeoutException) { LastError = TIMEOUT_MESSAGE; }
            catch (Exception ex) { LastError = ERROR_MESSAGE + ex.Message; }
            
            return success;
        }
        /// <summary>
        /// For each admin custom field that the book also uses (matched by Name), appends book
        /// values not yet present and saves the field only if something was added. Example: admin
        /// {Red,Blue} and book {Blue,Green} become {Red,Blue,Green} with one UpdateCustomColorField
        /// call. Book fields without an admin field are ignored.
        /// </summary>
        private void updateCustomColorFieldsFromColorBook(ColorBook cbook)
        {
            // Refresh the list of custom fields
            List<FieldType> adminCustomFields = GetCustomColorFields(false /* without updating from the DB */).ToList();

            // Get the list of used custom fields in the book
            List<ColorField> bookFields = cbook.GetAllUniqueFieldValues();

            foreach (FieldType adminField in adminCustomFields)
            {
                ColorField bookField = bookFields.Find(cf => cf.Name == adminField.Name);
                if (bookField != null)
                {
                    // Check if the values the book had has anything new added
                    List<string> adminValues = adminField.Values.ToList();
                    bool updateValues = false;
                    foreach (string value in bookField.Values)
                    {
                        // Contains compares strings exactly, so "red" and "Red" count as different
                        // values.
                        if (!adminValues.Contains(value))
                        {
                            adminValues.Add(value);
                            updateValues = true;
                        }
                    }
                    // If there was any added, update the admin tables with the new values
                    if (updateValues)
                    {
                        adminField.Values = adminValues.ToArray();
                        UpdateCustomColorField(adminField);
                    }
                }
            }
        }

        /// <summary>
        /// Sends only the Id, the name and the new timestamp, so colors are not saved. The caller's
        /// instance then replaces the cached book with the same Id.
        /// </summary>
        public bool UpdateColorBookName(ColorBook cbook)
        {
            bool success = false;
            try
            {
                UserProxy.Online(m_chromaQA, "UpdateColorBookName");
                cbook.ClientLastModified = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
                ColorBookProxy.UpdateName(m_chromaQA, cbook.Id, cbook.Name, cbook.ClientLastModified.Value);
                success = true;
                ColorLibrary clib = FindColorLibraryContainingColorBook(cbook.Id);
                for (int i = 0; i < clib.ColorBooks.Length; i++)
                {
                    if (clib.ColorBooks[i].Id == cbook.Id)
                    {
                        clib.ColorBooks[i] = cbook;
                        break;
                    }
                }
            }
            catch (System.TimeoutException) { LastError = TIMEOUT_MESSAGE; }
            catch (Exception ex) { LastError = ERROR_MESSAGE + ex.Message; }

            return success;
        }

        private void AssembleColorLibraryList(ColorLibrary[] clibs, ColorBook[] allBooks, MainColor[] allColors, bool includePantoneLive)
        {
            // Both fills take arrays by ref. Colors are placed into books first, and then the
            // filled books into libraries.
            ColorBookProxy.FillFromAllColors(ref allBooks, allColors);
            ColorLibraryProxy.FillFromAllBooks(ref clibs, allBooks);

            // Clearing instead of replacing keeps the same list instance, so anything that holds a
            // reference to ColorLibraryList sees the rebuilt contents.
            if (ColorLibraryList == null) ColorLibraryList = new List<ColorLibrary>();
            else ColorLibraryList.Clear();
            for (int i = 0; i < clibs.Length; i++)
            {
                // The PantoneLIVE library is kept, and stored in m_plIib, only when requested.
                // When it is excluded, m_plIib keeps whatever it held before.
                if (clibs[i].Name == "PantoneLIVE Library")
                {
                    if (includePantoneLive)
                    {
                        m_plIib = clibs[i];
                        ColorLibraryList.Add(clibs[i]);
                    } 
                }
                else
                {
                    ColorLibraryList.Add(clibs[i]);
                }
            }
            // Only the full rebuild sorts. Libraries added later by AddColorLibrary or
            // AddPLToColorLibraryList are appended unsorted.
            ColorLibraryList.Sort(new ColorLibraryComparer());
        }

        /// <summary>
        /// Decides from array state alone, not from IsFullyLoaded. Colors must be non-null. When
        /// ColorCount is positive, the array must be at least that long and slot 0 filled. Example:
        /// ColorCount 10 with a 10-slot array whose first entry is set gives true. A non-null empty
        /// array with ColorCount 0 also gives true. Only slot 0 is checked for null.
        /// </summary>
        public bool IsColorBookLoaded(ColorBook cbook)
        {
            if (cbook.Colors == null) return false;
            if (cbook.ColorCount > 0)
            {
                if (cbook.Colors.Length < cbook.ColorCount) return false;
                if (cbook.Colors[0] == null) return false;
            }
            return true;
        }

        /// <summary>
        /// Gets a book through the cache if answered yet, otherwise calls for a new one.
        /// If showWaitDlg is set then a wait dialog is shown first and closed when the task
        /// is completed.
        /// </summary>
        /// <param name="colorBookID"></param>
        /// <param name="colorBookName"></param>
        /// <param name="toBook"></param>
        /// <param name="getFresh"></param>
        /// <param name="showWaitDlg"></param>
        /// <returns></returns>
        public ColorBook RetrieveColorBook(int colorBookID, string colorBookName = "", bool toBook = false, bool getFresh = false, bool showWaitDlg = false)
        {
            DateTime start = DateTime.Now;

            // The library is looked up even when getFresh is set, so the fetched book can replace
            // its cached copy below.
            ColorLibrary clib = FindColorLibraryContainingColorBook(colorBookID);
            if (!getFresh)
            {
                if (clib != null)
                {
                    foreach (ColorBook book in clib.ColorBooks)
                    {
                        if (book.Id == colorBookID)
                        {
                            // A cached book counts only when IsFullyLoaded. A partly loaded copy
                            // falls through to a full server fetch.
                            if (book.IsFullyLoaded) return book;
                        }
                    }
                }
            }

            WaitDlg wd = null;
            if (showWaitDlg)
            {
                wd = new WaitDlg();
                wd.ProgressBar.Hide();
                wd.Show();
                if (colorBookName.Length > 0) wd.Message = WaitMessageStrings.Loading + " " + colorBookName + "...";
                else wd.Message = WaitMessageStrings.LoadingColorBook;
            }

            ColorBook cbook = null;
            try
            {
                UserProxy.Online(m_chromaQA, "RetrieveColorBook");
                cbook = ColorBookProxy.SelectXml(m_chromaQA, colorBookID);
                // The fetched book replaces the cached entry with the same Id. If the proxy
                // returns null, reading cbook.Id throws, the error goes to LastError and null is
                // returned.
                if (clib != null)
                {
                    for (int i = 0; i < clib.ColorBooks.Length; i++)
                    {
                        if (clib.ColorBooks[i].Id == cbook.Id)
                        {
                            clib.ColorBooks[i] = cbook;
                            break;
                        }
                    }
                }
            }
            catch (System.TimeoutException) { LastError = TIMEOUT_MESSAGE; }
            catch (Exception ex) { LastError = ERROR_MESSAGE + ex.Message; }

            // Closed after both success and failure, because the catch blocks do not rethrow.
            if (wd != null) wd.Close();

            return cbook;
        }

        /// <summary>
        /// Unlike RetrieveColorBook, a cached book counts as usable through IsColorBookLoaded
        /// rather than IsFullyLoaded. The wait dialog is shown on every fetch.
        /// </summary>
        public ColorBook RetrieveColorBookLite(int colorBookId, string colorBookName, bool getFresh = false)
        {
            ColorLibrary clib = FindColorLibraryContainingColorBook(colorBookId);
            if (!getFresh)
            {
                if (clib != null)
                {
                    foreach (ColorBook book in clib.ColorBooks)
                    {
                        if (book.Id == colorBookId)
                        {
                            if (IsColorBookLoaded(book)) return book;
                            // Ids are unique within a library's books here, so the search stops at
                            // the first match even when that book is not loaded.
                            break;
                        }
                    }
                }
            }
            WaitDlg wd = new WaitDlg();
            wd.ProgressBar.Hide();
            wd.Show();
            if (colorBookName.Length > 0) wd.Message = WaitMessageStrings.Loading + " " + colorBookName + "...";
            else wd.Message = WaitMessageStrings.LoadingColorBook;
            ColorBook cbook = null;
            try
            {
                UserProxy.Online(m_chromaQA, "RetrieveColorBookLite");
                // Fetches through SelectLite and puts the result into the cache the same way as
                // the full retrieve.
                cbook = ColorBookProxy.SelectLite(m_chromaQA, colorBookId);
                if (clib != null)
                {
                    for (int i = 0; i < clib.ColorBooks.Length; i++)
                    {
                        if (clib.ColorBooks[i].Id == cbook.Id)
                        {
                            clib.ColorBooks[i] = cbook;
                            break;
                        }
                    }
                }
            }
            catch (System.TimeoutException) { LastError = TIMEOUT_MESSAGE; }
            catch (Exception ex) { LastError = ERROR_MESSAGE + ex.Message; }
            wd.Close();
            return cbook;
        }

        public bool DeleteColorBook(int id)
        {
            bool success = false;
            try
            {
                UserProxy.Online(m_chromaQA, "DeleteColorBook");
                // The local lookup happens before the server delete and does not depend on it. The
                // cache is changed only if the delete returned.
                ColorLibrary clib = FindColorLibraryContainingColorBook(id);
                ColorBookProxy.Delete(m_chromaQA, id);
                success = true;

                if (clib != null)
                {
                    // The new array is one shorter. Example: books with ids {4,7,9}, deleting 7,
                    // give {4,9}.
                    ColorBook[] books = new ColorBook[clib.ColorBooks.Length - 1];
                    int i = 0;
                    foreach (ColorBook book in clib.ColorBooks)
                    {
                        if (book.Id == id) continue;
                        // Stops copying once the shorter array is full, so the index never runs
                        // past its end.
                        if (i >= books.Length) break;
                        books[i++] = book;
                    }
                    clib.ColorBooks = books;
                }
            }
            catch (System.TimeoutException) { LastError = TIMEOUT_MESSAGE; }
            catch (Exception ex) { LastError = ERROR_MESSAGE + ex.Message; }

            return success;
        }
    }
}
