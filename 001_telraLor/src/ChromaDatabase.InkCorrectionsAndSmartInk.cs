/*
 * Adds routines to the database class for tag-set matching, admin settings, colorant sets, a
 * per-job cache of ink corrections, delta E tolerances, default colour objects, machine licensing,
 * and wrappers for ink cup sizes and anilox lookup tables. Most server calls first mark the user
 * online through the proxy and then call a proxy. On a timeout or other exception they set
 * LastError and return null, -1 or false instead of throwing. DownloadJobInkCorrectionsToCache
 * fills m_jobInkCorrectionList after clearing it and drops entries whose colorant set is unknown,
 * and UploadJobInkCorrectionsFromCache writes it back, clearing JobInkCorrectionCacheIsDirty only
 * on success. GetColorantSets and the correction filter share the colorant sets held in
 * m_colorantSets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.ColorLibrary;
using Zalterix.Object;
using Zalterix.ProductRegistration.Data;
using Zalterix.Proxy;
using Zalterix.Utility;
using SelmeRia;
using PelvaNix;
using telraLor.Properties;
using ColorTagSet = SelmeRia.ColorTagSet;
using Job = Zalterix.Object.Job;
using Tolerance = Zalterix.Object.Tolerance;

namespace telraLor
{
    public partial class ChromaDatabase
    {
        /// <summary>
        /// Returns true as soon as any field set matches the tag set; an empty array gives false.
        /// </summary>
        private bool ColorFieldSetArrayContainsTagSet(ColorFieldSet[] fieldSets, ColorTagSet tagSet)
        {
            foreach (ColorFieldSet fieldSet in fieldSets)
            {
                if (FieldSetContainsTagSet(fieldSet, tagSet))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A tag with an empty name or value is skipped, so a tag set with no tags, or only such
        /// tags, matches every field set. Example: tags {A=1, B=""} need only the pair A=1 in the
        /// field set.
        /// </summary>
        public bool FieldSetContainsTagSet(ColorFieldSet fieldSet, ColorTagSet tagSet)
        {
            for (int x = 0; x < tagSet.Tags.Length; x++)
            {
                if (!string.IsNullOrEmpty(tagSet.Tags[x].Name) && !string.IsNullOrEmpty(tagSet.Tags[x].Value))
                {
                    if (!fieldSet.ContainsNameValuePair(tagSet.Tags[x].Name, tagSet.Tags[x].Value))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds one field per tag, each holding that tag's single value, stamps the set with the
        /// current UTC time and user name, and returns a new array with the new set last. A null or
        /// tagless tag set returns the input array itself, which is then not filtered for empty
        /// sets.
        /// </summary>
        public ColorFieldSet[] AddTagSetToColorFieldSetArray(ColorFieldSet[] fieldSets, ColorTagSet tagSet)
        {
            if (tagSet == null || tagSet.Tags == null || tagSet.Tags.Length == 0)
                return fieldSets;

            // Tags with empty names or values are copied here too, although the matching check
            // skips them.
            ColorFieldSet fieldSet = new ColorFieldSet() {
                ColorFields = new ColorField[tagSet.Tags.Length],
                CreatedAt = DateTime.UtcNow, CreatedBy = User.Name
            };

            for (int x = 0; x < tagSet.Tags.Length; x++)
            {
                ColorField cf = new ColorField();
                cf.Name = tagSet.Tags[x].Name;
                cf.Values = new string[] { tagSet.Tags[x].Value };
                fieldSet.ColorFields[x] = cf;
            }

            // Because filtering runs before the copy, the result can be shorter than the input
            // plus one; three sets, one of them empty, give a result of length three.
            fieldSets = removeEmptyFieldSets(fieldSets);

            ColorFieldSet[] newFieldSets = new ColorFieldSet[fieldSets.Length + 1];
            // CopyTo fills every slot but the last, which is left for the new set.
            fieldSets.CopyTo(newFieldSets, 0);
            newFieldSets[newFieldSets.Length - 1] = fieldSet;
            return newFieldSets;
        }

        private ColorFieldSet[] removeEmptyFieldSets(ColorFieldSet[] fieldSets)
        {
            List<ColorFieldSet> newFieldSets = new List<ColorFieldSet>();
            foreach (ColorFieldSet fieldSet in fieldSets)
            {
                if (!isEmptyFieldSet(fieldSet))
                    newFieldSets.Add(fieldSet);
            }
            return newFieldSets.ToArray();
        }

        /// <summary>
        /// A set counts as non-empty once one field has a non-blank name and a non-blank first
        /// value; later values are not looked at, and a set with no fields is empty.
        /// </summary>
        private bool isEmptyFieldSet(ColorFieldSet fieldSet)
        {
            foreach (ColorField colorField in fieldSet.ColorFields)
            {
                if (!string.IsNullOrWhiteSpace(colorField.Name) && colorField.Values.Length > 0 && !string.IsNullOrWhiteSpace(colorField.Values[0]))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// An exception after the proxy call still returns the settings object, partly processed,
        /// with LastError set.
        /// </summary>
        public AdminSettings SelectAdminSettings()
        {
            AdminSettings adminSettings = null;
            try
            {
                UserProxy.Online(m_chromaQA, "SelectAdminSettings");
                adminSettings = AccountProxy.SelectAdminSettings(m_chromaQA);
                // Runs before the null check on ColorFields, so a null result from the proxy ends
                // in the general catch with LastError set and null returned. Fields that it adds or
                // renames on the server are read again into the ColorDrive data too.
                FieldType[] jobFields = adminSettings.JobFields;
                adminSettings.JobFields = validateCustomJobFields(jobFields);
                // The comparison is by reference, so the reload happens only when validation hands
                // back a different array object.
                if (adminSettings.JobFields != jobFields)
                    adminSettings.ColorDriveData = SelectJobCustomFieldData(false, 0);
                // The cached job fields are updated whether or not color fields came back.
                m_customJobFields = adminSettings.JobFields;
                if (adminSettings.ColorFields != null)
                {
                    // Only colour standard fields are kept, ordered by position, then name, then
                    // id, so ties get a fixed order; two fields at position 1 named B and A come
                    // out A, B.
                    adminSettings.ColorFields = adminSettings.ColorFields
                        .Where(f => f.JobFieldType == JobFieldType.COLORSTANDARD_FIELD)
                        .OrderBy(f => f.Position).ThenBy(f => f.Name).ThenBy(f => f.Id).ToArray();

                    // When the server sends no color fields, m_customColorFields keeps its earlier
                    // value.
                    m_customColorFields = adminSettings.ColorFields;
                }

            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception ex)
            {
                LastError = ERROR_MESSAGE + ex.Message;
            }
            return adminSettings;
        }

        // if non-empty ColorantSet name is given, that set will be omitted from the return
        public ColorBook[] GetColorantSets(string omitColorantSetName = "")
        {
            // With a library list loaded, colorant sets come from libraries shared with any of the
            // user's groups, keeping books that pass IsValidColorantSet and hold at least two
            // colours. The cache is rebuilt on every call, and only this path applies the omitted
            // name.
            if (ColorLibraryList != null)
            {
                var groupIds = new HashSet<int>(User.Groups.Select(g => g.Id));
                m_colorantSets = ColorLibraryList
                    .Where(colorLibrary => colorLibrary.Groups.Any(group => groupIds.Contains(group.Id)))
                    .SelectMany(colorLibrary => colorLibrary.ColorBooks.Where(colorBook => colorBook.IsValidColorantSet() && colorBook.Colors.Length >= 2))
                    .ToArray();
                // Filtering makes a new array, so the cached list still holds the omitted set;
                // with the default empty name, only books whose name is empty are dropped.
                return m_colorantSets.Where(colorBook => colorBook.Name != omitColorantSetName).ToArray();
            }
            else if (m_colorantSets == null)
            {
                // Without a library list, the server is asked once and later calls reuse the
                // cache; a failed load stays null, so the next call tries again.
                m_colorantSets = SelectColorantSets();
            }

            // Callers get an empty array rather than null when loading failed.
            if (m_colorantSets == null) return new ColorBook[] { };
            return m_colorantSets;
        }

        /// <summary>
        /// Applies the same two-colour minimum as the library path, and returns null with LastError
        /// set on any failure.
        /// </summary>
        public ColorBook[] SelectColorantSets()
        {
            ColorBook[] colorantSets = null;
            try
            {
                UserProxy.Online(m_chromaQA, "SelectColorantSets");
                var colorBooks = ColorBookProxy.SelectColorantSets(m_chromaQA);
                colorantSets = colorBooks
                .Where(colorBook => colorBook.IsValidColorantSet() && !(colorBook.Colors.Length < 2)).ToArray();
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception ex)
            {
                LastError = ERROR_MESSAGE + ex.Message;
            }
            return colorantSets;
        }

        /// <summary>
        /// Always marks the cache dirty. No duplicate check is made, so adding the same correction
        /// twice keeps both.
        /// </summary>
        public void AddJobInkCorrectionToCache(InkCorrection inkCorr)
        {
            m_jobInkCorrectionList.Add(inkCorr);
            JobInkCorrectionCacheIsDirty = true;
        }

        /// <summary>
        /// A correction is matched in one of two ways. If its job set index is not -1, it is
        /// matched by job, set index, standard index and create date. If it is -1, it is matched by
        /// job, colour type, scan index, press side and create date. Every match is removed, so
        /// duplicates go together, and the dirty flag is set only if something was removed.
        /// </summary>
        public void RemoveJobInkCorrectionFromCache(InkCorrection inkCorr)
        {
            int numRemoved = 0;
            if (inkCorr.JobSetIndex != -1)
            {
                numRemoved = m_jobInkCorrectionList.RemoveAll(
                    (ic) => ic.JobId == inkCorr.JobId &&
                    ic.JobSetIndex == inkCorr.JobSetIndex &&
                    ic.JobSetStandardIndex == inkCorr.JobSetStandardIndex &&
                        ic.CreateDate == inkCorr.CreateDate);
            }
            else
            {
                numRemoved = m_jobInkCorrectionList.RemoveAll(
                    (ic) => ic.JobId == inkCorr.JobId &&
                    ic.JobColorType == inkCorr.JobColorType &&
                    ic.JobScanIndex == inkCorr.JobScanIndex &&
                    ic.JobPressSide == inkCorr.JobPressSide &&
                    ic.CreateDate == inkCorr.CreateDate);
            }
            if (numRemoved > 0)
                JobInkCorrectionCacheIsDirty = true;
        }

        /// <summary>
        /// Drops every cached correction of the job; the dirty flag is set only when at least one
        /// existed.
        /// </summary>
        public void RemoveJobInkCorrectionsFromCache(int jobId)
        {
            int numRemoved = m_jobInkCorrectionList.RemoveAll((ic) => ic.JobId == jobId);
            if (numRemoved > 0)
                JobInkCorrectionCacheIsDirty = true;
        }

        /// <summary>
        /// Searches only the cached list, so it reflects unsaved adds and removes rather than the
        /// server.
        /// </summary>
        public bool JobHasInkCorrections(int jobId)
        {
            return m_jobInkCorrectionList.FindIndex((ic) => ic.JobId == jobId) != -1;
        }

        /// <summary>
        /// Looks up by the scan-based key; set indexes are not compared.
        /// </summary>
        public InkCorrection[] GetJobInkCorrectionsFromCache(int jobId, ColorCMYKPlusN.ColorType colorType,
            int scanIndex, PressSideType pressSide)
        {
            List<InkCorrection> inkCorrs = m_jobInkCorrectionList.FindAll(
            (ic) => ic.JobId == jobId && ic.JobColorType == colorType && ic.JobScanIndex == scanIndex && ic.JobPressSide == pressSide);

            return inkCorrs.ToArray();
        }

        /// <summary>
        /// Looks up by the set-based key; sample indexes must match in length and order, with null
        /// and empty counted as equal.
        /// </summary>
        public InkCorrection[] GetJobInkCorrectionsFromCache(int jobId, int setIndex, int standardIndex, int[] sampleIndexes)
        {
            return m_jobInkCorrectionList.FindAll(
                (ic) => ic.JobId == jobId && ic.JobSetIndex == setIndex && ic.JobSetStandardIndex == standardIndex &&
                    arraysAreEqual(ic.SampleHistoryIndexes, sampleIndexes)).ToArray();
        }

        /// <summary>
        /// Returns all cached corrections of the job, in cache order.
        /// </summary>
        public InkCorrection[] GetJobInkCorrectionsFromCache(int jobId)
        {
            List<InkCorrection> inkCorrs = m_jobInkCorrectionList.FindAll(
                (ic) => ic.JobId == jobId);

            return inkCorrs.ToArray();
        }

        private bool arraysAreEqual(int[] array1, int[] array2)
        {
            // Examples: null vs {} gives true, {1,2} vs {2,1} gives false, and null vs {1} gives
            // false.
            if (isNullOrEmpty(array1) && isNullOrEmpty(array2))
                return true;
            else if (isNullOrEmpty(array1) || isNullOrEmpty(array2))
                return false;

            if (array1.Length != array2.Length)
                return false;
            for (int x = 0; x < array1.Length; x++)
            {
                if (array1[x] != array2[x])
                    return false;
            }
            return true;
        }

        private bool isNullOrEmpty(int[] array)
        {
            return array == null || array.Length == 0;
        }


        /// <summary>
        /// Replaces the whole cache, discarding corrections of other jobs and unsaved edits, then
        /// clears the dirty flag even when the filter has dropped entries.
        /// </summary>
        private void DownloadJobInkCorrectionsToCache(int jobId)
        {
            m_jobInkCorrectionList.Clear();
            // If the proxy throws, the cache is already empty and the dirty flag keeps its earlier
            // value.
            InkCorrection[] inkCorrs = InkCorrectionProxy.SelectForJob(m_chromaQA, jobId);
            m_jobInkCorrectionList.AddRange(inkCorrs);

            m_jobInkCorrectionList = validateInkCorrections(m_jobInkCorrectionList);

            JobInkCorrectionCacheIsDirty = false;
        }

        /// <summary>
        /// Drops each correction whose colorant set id is not in m_colorantSets. The loop walks
        /// backwards so that RemoveAt does not shift entries still to be checked.
        /// </summary>
        private List<InkCorrection> validateInkCorrections(List<InkCorrection> inkCorrs)
        {
            // GetColorantSets fills m_colorantSets as a side effect; on the library path that list
            // depends on the user's groups.
            if (m_colorantSets == null)
                GetColorantSets();
            // When loading failed, nothing can be checked and the corrections are kept.
            if (m_colorantSets == null)
                return inkCorrs;
            for (int x = inkCorrs.Count - 1; x >= 0; x--)
            {
                if (Array.FindIndex(m_colorantSets, (cs) => cs.Id == inkCorrs[x].ColorantSetBookId) == -1)
                    inkCorrs.RemoveAt(x);
            }
            return inkCorrs;
        }

        /// <summary>
        /// Sends only this job's corrections, yet a success clears the flag for the whole cache.
        /// </summary>
        private bool UploadJobInkCorrectionsFromCache(Job job)
        {
            List<InkCorrection> inkCorrs = m_jobInkCorrectionList.FindAll((ic) => ic.JobId == job.Id);

            bool success = UpdateInkCorrectionsForJob(job.Id, inkCorrs);

            if (success)
            {
                JobInkCorrectionCacheIsDirty = false;
            }

            return success;
        }

        /// <summary>
        /// Entries are changed in place, so references handed out earlier see the new id; the dirty
        /// flag is left unchanged.
        /// </summary>
        private void updateJobIdInInkCorrectionsCache(int oldId, int newId)
        {
            for (int x = 0; x < m_jobInkCorrectionList.Count; x++)
            {
                if (m_jobInkCorrectionList[x].JobId == oldId)
                    m_jobInkCorrectionList[x].JobId = newId;
            }
        }



        /// <summary>
        /// Set by cache changes that alter the list, and cleared by a download or a successful
        /// upload.
        /// </summary>
        public bool JobInkCorrectionCacheIsDirty { get; private set; }

        /// <summary>
        /// A job-level delta E tolerance for the colour type wins. Without a job or such a
        /// tolerance, the global value is used, and 0 is returned when neither exists.
        /// </summary>
        public double FindDeltaETolerance(ColorCMYKPlusN.ColorType ctype, Job job = null)
        {
            double dE = 0;
            Tolerance dETolerance = job?.FindToleranceByColorTypeAndDifferenceType(ctype, ColorDifferenceValueType.DeltaE);
            if (dETolerance != null)
            {
                dE = dETolerance.ColorObject.GetDeltaE();
            }
            else
            {
                // check Global Tolerance to see if DeltaE is defined
                GlobalTolerance globalTolerance = GetTolerance();
                if (globalTolerance != null)
                    dE = globalTolerance.DeltaEForColorType(ctype);
            }
            return dE;
        }

        /// <summary>
        /// Built lazily once and shared: every caller gets the same array instance, so changing its
        /// elements changes the defaults for all callers.
        /// </summary>
        public static ColorObject[] DefaultProcessColors
        {
            get
            {
                if (s_defaultProcessColors == null)
                {
                    // Order is K, C, M, Y, then process channels 5 to 8.
                    s_defaultProcessColors = new ColorObject[8];
                    var cspec = new ColorSpecification();
                    s_defaultProcessColors[0] = CreateColorObject(ColorCMYKPlusN.ColorType.K, Color.Black, cspec);
                    s_defaultProcessColors[1] = CreateColorObject(ColorCMYKPlusN.ColorType.C, Color.Cyan, cspec);
                    s_defaultProcessColors[2] = CreateColorObject(ColorCMYKPlusN.ColorType.M, Color.Magenta, cspec);
                    s_defaultProcessColors[3] = CreateColorObject(ColorCMYKPlusN.ColorType.Y, Color.Yellow, cspec);
                    s_defaultProcessColors[4] = CreateColorObject(ColorCMYKPlusN.ColorType.P5, Color.Orange, cspec);
                    s_defaultProcessColors[5] = CreateColorObject(ColorCMYKPlusN.ColorType.P6, Color.Green, cspec);
                    s_defaultProcessColors[6] = CreateColorObject(ColorCMYKPlusN.ColorType.P7, Color.DarkViolet, cspec);
                    s_defaultProcessColors[7] = CreateColorObject(ColorCMYKPlusN.ColorType.P8, Color.Brown, cspec);
                }
                return s_defaultProcessColors;
            }
        }

        /// <summary>
        /// Uses the same lazy pattern for the eight spot colour types S1 to S8.
        /// </summary>
        public static ColorObject[] DefaultSpotColors
        {
            get
            {
                if (s_defaultSpotColors == null)
                {
                    s_defaultSpotColors = new ColorObject[8];
                    var cspec = new ColorSpecification();
                    s_defaultSpotColors[0] = CreateColorObject(ColorCMYKPlusN.ColorType.S1, Color.Salmon, cspec);
                    s_defaultSpotColors[1] = CreateColorObject(ColorCMYKPlusN.ColorType.S2, Color.Gray, cspec);
                    s_defaultSpotColors[2] = CreateColorObject(ColorCMYKPlusN.ColorType.S3, Color.Chocolate, cspec);
                    s_defaultSpotColors[3] = CreateColorObject(ColorCMYKPlusN.ColorType.S4, Color.Pink, cspec);
                    s_defaultSpotColors[4] = CreateColorObject(ColorCMYKPlusN.ColorType.S5, Color.LightGreen, cspec);
                    s_defaultSpotColors[5] = CreateColorObject(ColorCMYKPlusN.ColorType.S6, Color.GreenYellow, cspec);
                    s_defaultSpotColors[6] = CreateColorObject(ColorCMYKPlusN.ColorType.S7, Color.DarkRed, cspec);
                    s_defaultSpotColors[7] = CreateColorObject(ColorCMYKPlusN.ColorType.S8, Color.Olive, cspec);
                }
                return s_defaultSpotColors;
            }
        }

        /// <summary>
        /// Each object holds two values in the same specification: the screen colour first, then a
        /// CMYK-plus-N value of 100 on the given channel. The name comes from the colour, e.g.
        /// Cyan.
        /// </summary>
        public static ColorObject CreateColorObject(ColorCMYKPlusN.ColorType ctype,
            Color color, ColorSpecification cspec)
        {
            var co = new ColorObject();
            co.Name = color.Name;
            co.ObjectType = ColorObjectType.Standard;
            co.ColorValues = new ColorValue[2];
            co.ColorValues[0] = new ColorValue(cspec, color);
            var cmyk = new ColorCMYKPlusN(ctype, 100);
            co.ColorValues[1] = new ColorValue(cspec, cmyk);
            return co;
        }
        /// <summary>
        /// User is cleared only after polling stops and the logout has used its id. The proxy call
        /// comes last, and its exceptions are not caught here.
        /// </summary>
        public ProductAccountInfo DeactivateMachine(string machineToken, string productKey, int productId = 0)
        {
            AlertPoll.Stop();
            LogOut(User.Id);
            User = null;
            return AccountProxy.DeactivateMachine(m_chromaQA, machineToken, productKey, productId);
        }

        /// <summary>
        /// Uses a new connection built from saved settings and the given account id. It first reads
        /// the activation for the machine token and stored product key, then activates with the
        /// product key the server returned. activated becomes true only when the reply carries an
        /// activation; in that case the selected database is rebuilt with that key and the settings
        /// are saved.
        /// </summary>
        public ProductAccountInfo ActivateMachine(
            string accountId, out bool activated,
            string machineToken = null)
        {
            try
            {
                activated = false;
                ChromaQA chromaqa = new ChromaQA
                {
                    Location = Settings.UserSettings.ServerAddress,
                    AccountGUID = accountId
                };

                string computername = Utility.GetComputerName();
                string userdomain = Utility.GetComputerDomainName();
                string productkey = Settings.UserSettings.SelectedDatabase?.ProductKey;

                // A missing token is generated here, so both server calls use the same value.
                machineToken = machineToken ?? Utility.GenerateMachineToken();
                var ai = AccountProxy.GetAccountActivation(chromaqa, machineToken, productkey);
                // An error with code 4 does not stop the flow; any other error is returned as it
                // is.
                if (ai.IsError && ai.ErrorCode != 4)
                    return ai;

                var pai = AccountProxy.ActivateMachine(chromaqa, machineToken, computername, userdomain, ai.ProductAccount.ProductKey);
                // Likewise, an error with code 6 falls through to the activation check.
                if (pai.IsError && pai.ErrorCode != 6)
                {
                    return pai;
                }

                if (pai.AccountActivation != null)
                {
                    activated = true;
                    Settings.UserSettings.SelectedDatabase = new DatabaseConfig(Settings.UserSettings.SelectedDatabase?.CommonName ?? string.Empty, Settings.UserSettings.SelectedDatabase?.DatabaseGuid ?? string.Empty, ai.ProductAccount.ProductKey);
                    Settings.UserSettings.Save();
                }

                return pai;
            }
            catch (Exception e)
            {
                // Any exception becomes an error reply with code 5 and activated set to false, so
                // callers need not catch.
                ProductAccountInfo pai = new ProductAccountInfo
                {
                    IsError = true,
                    Message = e.Message,
                    ErrorCode = 5
                };
                activated = false;
                return pai;
            }
        }
        /// <summary>
        /// Static check that needs no signed-in user. It reports Deactivated without calling the
        /// server when the address, database id or product key is blank. Expiry is tested before
        /// the missing-activation check, so an expired key reports ProductKeyExpired even on a
        /// machine that is not activated.
        /// </summary>
        public static activationState GetLicenseInfo(out ProductAccountInfo accountInfo, out string networkError)
        {
            accountInfo = new ProductAccountInfo();
            networkError = string.Empty;
            var cq = new ChromaQA { Location = Settings.UserSettings.ServerAddress, AccountGUID = DataBaseIdFromUserSettings() };
            string productKey = Settings.UserSettings.SelectedDatabase?.ProductKey ?? string.Empty;

            #region Validation
            if (string.IsNullOrWhiteSpace(cq.Location) || string.IsNullOrWhiteSpace(cq.AccountGUID) || string.IsNullOrWhiteSpace(productKey))
            {
                // The product key is logged only as set or empty.
                Log.GlobalLog.WriteLine($"License.determineActivationState ActState={activationState.Deactivated}  Location={cq.Location:S}  DBId={cq.AccountGUID:S} PKey={(string.IsNullOrWhiteSpace(productKey) ? "<empty>" : "<set>")}");
                return activationState.Deactivated;
            }
            #endregion Validation

            try
            {
                var loginInfo = AccountProxy.GetAccountActivation(cq, Utility.GenerateMachineToken(), productKey);
                accountInfo = loginInfo;

                if (accountInfo.ProductAccount != null)
                {
                    // The database id is stamped onto the reply before any check, so callers see
                    // it whatever state is reported.
                    accountInfo.ProductAccount.DatabaseId = cq.AccountGUID;
                }
                if (accountInfo.AccountActivation != null)
                {
                    accountInfo.AccountActivation.DatabaseId = cq.AccountGUID;
                }

                if (loginInfo.ErrorCode == 3)
                    return activationState.ProductKeyExpired;

                // Compared with local time; an expiry equal to the current moment already counts
                // as expired.
                if (loginInfo.ProductAccount?.ExpirationDate != null && loginInfo.ProductAccount.ExpirationDate <= DateTime.Now)
                    return activationState.ProductKeyExpired;

                if (accountInfo.AccountActivation == null)
                {
                    Log.GlobalLog.WriteLine($"License.determineActivationState ActState={activationState.Deactivated}  pai.AccountActivation == null");
                    return activationState.Deactivated;
                }
                // Error code 6 is accepted like success once an activation is present.
                if (loginInfo.IsError && loginInfo.ErrorCode != 6)
                {
                    Log.GlobalLog.WriteLine($"License.determineActivationState ActState={activationState.Deactivated}  pai.ErrorCode={loginInfo.ErrorCode:D}");
                    return activationState.Deactivated;
                }

                // A reply that passed the earlier checks is rejected when the account disallows
                // virtual machines and the manufacturer check says it is one. The reply object is
                // the same one handed out as accountInfo, so the caller sees error code 7.
                if (!loginInfo.ProductAccount.AllowVm && loginInfo.IsVm(Utility.GetComputerManufacturer()))
                {
                    loginInfo.IsError = true;
                    loginInfo.ErrorCode = 7;
                    Log.GlobalLog.WriteLine($"License.determineActivationState ActState={activationState.Deactivated}  pai.ErrorCode={loginInfo.ErrorCode:D}");
                    return activationState.Deactivated;
                }

                Log.GlobalLog.WriteLine($"License.determineActivationState ActState={activationState.Activated}");

                return activationState.Activated;
            }
            catch (Exception ex)
            {
                // Any exception, including one from the checks above, becomes Deactivated with its
                // message in networkError; accountInfo may already hold the server reply.
                networkError = ex.Message;
                Log.GlobalLog.WriteLine($"License.determineActivationState ActState={activationState.Deactivated}  Could not connect to internet");
                return activationState.Deactivated;
            }
        }
        /// <summary>
        /// Returns an empty string when no database is selected, which the licence check treats as
        /// blank.
        /// </summary>
        public static string DataBaseIdFromUserSettings()
        {
            return Settings.UserSettings.SelectedDatabase?.DatabaseGuid ?? string.Empty;
        }
        /// <summary>
        /// Returns null on failure, with LastError set and the exception written to the console.
        /// </summary>
        public InkCupSize[] SelectSmartInkCupSizes()
        {
            try
            {
                UserProxy.Online(m_chromaQA, "SelectSmartInkCupSizes");
                return InkCupSizeProxy.SelectAll(m_chromaQA);
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                LastError = ERROR_MESSAGE + ex.Message;
            }
            return null;
        }

        /// <summary>
        /// Returns the id from the object the server sends back, or -1 on failure.
        /// </summary>
        public int AddSmartInkCupSize(InkCupSize inkCupSize)
        {
            try
            {
                UserProxy.Online(m_chromaQA, "AddSmartInkCupSize");
                return InkCupSizeProxy.Add(m_chromaQA, inkCupSize).Id;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                LastError = ERROR_MESSAGE + ex.Message;
            }
            return -1;
        }

        /// <summary>
        /// Returns false both for a null reply and for an exception.
        /// </summary>
        public bool UpdateSmartInkCupSize(InkCupSize inkCupSize)
        {
            try
            {
                UserProxy.Online(m_chromaQA, "UpdateSmartInkCupSize");
                return InkCupSizeProxy.Update(m_chromaQA, inkCupSize) != null;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                LastError = ERROR_MESSAGE + ex.Message;
            }
            return false;
        }

        /// <summary>
        /// Success means the proxy returned an object.
        /// </summary>
        public bool DeleteSmartInkCupSize(InkCupSize inkCupSize)
        {
            try
            {
                UserProxy.Online(m_chromaQA, "DeleteSmartInkCupSize");
                return InkCupSizeProxy.Delete(m_chromaQA, inkCupSize) != null;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                LastError = ERROR_MESSAGE + ex.Message;
            }
            return false;
        }

        /// <summary>
        /// Reads the units from GetGlobalPreference, passing refreshFromDb through as its second
        /// argument.
        /// </summary>
        public string SelectSmartInkStandardWeightUnits(bool refreshFromDb = false)
        {
            return GetGlobalPreference(false, refreshFromDb).SmartInkStandardWeightUnits;
        }

        /// <summary>
        /// m_globalPrefs is changed before the save, so when the save fails the cached preferences
        /// keep the new units.
        /// </summary>
        public bool UpdateSmartInkStandardWeightUnits(string units)
        {
            m_globalPrefs.SmartInkStandardWeightUnits = units;
            return UpdateGlobalPreference(m_globalPrefs);
        }



        /// <summary>
        /// Follows the same wrapper pattern as the ink cup sizes: null, -1 or false marks failure,
        /// with LastError set.
        /// </summary>
        public AniloxLookupTable[] SelectAniloxLookupTables()
        {
            try
            {
                UserProxy.Online(m_chromaQA, "SelectAniloxLookupTables");
                return AniloxProxy.SelectForUser(m_chromaQA);
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                LastError = ERROR_MESSAGE + ex.Message;
            }
            return null;
        }

        /// <summary>
        /// The id comes from the object the proxy returns.
        /// </summary>
        public int AddAniloxLookupTable(AniloxLookupTable lut)
        {
            try
            {
                UserProxy.Online(m_chromaQA, "AddAniloxLookupTable");
                return AniloxProxy.Add(m_chromaQA, lut).Id;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                LastError = ERROR_MESSAGE + ex.Message;
            }
            return -1;
        }

        public bool UpdateAniloxLookupTable(AniloxLookupTable lut)
        {
            try
            {
                UserProxy.Online(m_chromaQA, "UpdateAniloxLookupTable");
                return AniloxProxy.Update(m_chromaQA, lut) != null;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                LastError = ERROR_MESSAGE + ex.Message;
            }
            return false;
        }

        /// <summary>
        /// Success means the proxy returned an object; failures set LastError and give false.
        /// </summary>
        public bool DeleteAniloxLookupTable(AniloxLookupTable lut)
        {
            try
            {
                UserProxy.Online(m_chromaQA, "DeleteAniloxLookupTable");
                return AniloxProxy.Delete(m_chromaQA, lut) != null;
            }
            catch (System.TimeoutException)
            {
                LastError = TIMEOUT_MESSAGE;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                LastError = ERROR_MESSAGE + ex.Message;
            }
            return false;
        }
    }
}
