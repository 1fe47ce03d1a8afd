/*
 * Answers yes-or-no permission questions for a User. It scans the user's Roles array, or its
 * Groups array for group checks, and skips null entries. Each role carries numeric access levels
 * per area, and a check generally passes when at least one role holds an accepted level, so grants
 * add up across roles. Many checks first read the ChromaProductType setting and refuse listed
 * product types before looking at roles. Some checks build on others, such as CanRunPressJob
 * through CanEditPressBranch to CanAddPressBranch, and CanEnterBranchCount summing entry checks.
 */
namespace telraLor
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using System.Data;
    using Zalterix.Object;
    using Zalterix.CommonControls;

    /// <summary>
    /// Keeps no state, and its methods only read their arguments and, for some, the product-type
    /// setting. That setting is read at each call, so a change to it takes effect on the next
    /// check.
    /// </summary>
    public static class UserUtils
    {
        /// <summary>
        /// Passes only when the user may edit the press branch and at least one of the user's
        /// groups shares a Name with one of the job's groups. Names are compared with string
        /// equality, so matching is exact and case-sensitive. Example: user groups "A" and "B", job
        /// groups "B" and "C", and a role with PressAccess 4 give true. The same user with
        /// PressAccess 0 in every role gives false before any group is looked at.
        /// </summary>
        public static bool CanRunPressJob(User user, Job job)
        {
            // A null Roles, user.Groups or job.Groups gives false, and null group entries are
            // skipped.
            if (user?.Roles == null || user.Groups == null || job?.Groups == null) return false;
            
            // The role check runs first, so a user without an accepted PressAccess level is
            // refused no matter how the groups overlap.
            if(!CanEditPressBranch(user)) return false;
            // For each non-null user group, Array.Find scans job.Groups for a non-null entry with
            // the same Name. Any stops at the first hit, so the work is at most the product of the
            // two group counts.
            return user.Groups.Where(t => t is not null).Any(t => Array.Find(job.Groups, g => g is not null && g.Name == t.Name) != null);
        }
        
        /// <summary>
        /// Compares roleName exactly, case-sensitively, against each non-null role's Name. An empty
        /// or all-null Roles array gives false.
        /// </summary>
        public static bool UserHasRole(User user, string roleName)
        {
            if (user?.Roles == null) return false;
            
            return user.Roles.Where(t => t is not null).Any(t => t.Name == roleName);
        }        
        
        /// <summary>
        /// Same matching rule as UserHasRole, applied to the user's Groups instead of its Roles.
        /// </summary>
        public static bool UserInGroup(User user, string groupName)
        {
            if (user?.Groups == null) return false;
            
            return user.Groups.Where(t => t is not null).Any(t => t.Name == groupName);
        }
        
        /// <summary>
        /// Same rule as UserInGroup, taking a WebAnalyticsUser instead of a User.
        /// </summary>
        public static bool WebAnalyticsUserInGroup(WebAnalyticsUser user, string groupName)
        {
            if (user?.Groups == null) return false;
            
            return user.Groups.Where(t => t is not null).Any(t => t.Name == groupName);
        }

        /// <summary>
        /// Refuses product types 3 and 4 regardless of roles. Otherwise any non-null role with a
        /// nonzero AdminAccess grants entry.
        /// </summary>
        public static bool CanEnterAdminBranch(User user)
        {
            if (user?.Roles == null) return false;
            
            switch (Properties.Settings.UserSettings.ChromaProductType)
            {
                case 3:
                case 4:
                    return false;
            }            
            
            // Any level other than 0 counts here, including 2 and 3, which are the levels the
            // admin edit checks below accept.
            return user.Roles.Where(t => t is not null).Any(t => t.AdminAccess != 0);
        }
        
        /// <summary>
        /// Passes for any nonzero MatchAccess, the widest of the match checks. Level 2 also passes
        /// every match edit and create check, while level 5 passes only the template edit.
        /// </summary>
        public static bool CanDuplicateRenameMatchTemplateAndJobs(User user)
        {
            if (user?.Roles == null) return false;
            
            return user.Roles.Where(t => t is not null).Any(t => t.MatchAccess != 0);
        }        
        
        /// <summary>
        /// Accepts MatchAccess 2 or 5, whereas the two checks below accept only 2. So a role at
        /// level 5 can edit templates but not jobs holding measurements.
        /// </summary>
        public static bool CanEditMatchTemplates(User user)
        {
            if (user?.Roles == null) return false;
             
            return user.Roles.Where(t => t is not null).Any(t => t.MatchAccess == 2 || t.MatchAccess == 5);
        }        
        
        public static bool CanEditMatchJobsContainingMeasurements(User user)
        {
            if (user?.Roles == null) return false;
             
            return user.Roles.Where(t => t is not null).Any(t => t.MatchAccess is 2);
        }        
        
        public static bool CanCreateNewColorStandardsMatchBranch(User user)
        {
            if(user?.Roles == null) return false;
             
            return user.Roles.Where(t => t is not null).Any(t => t.MatchAccess is 2);
        }        
        
        /// <summary>
        /// Uses an allow list unlike the other entry checks: only product type 1 can pass, and
        /// every other value is refused before roles are looked at.
        /// </summary>
        public static bool CanEnterMatchBranch(User user)
        {
            if(user?.Roles == null) return false;
            
            if(Properties.Settings.UserSettings.ChromaProductType != 1) return false;
             
            return user.Roles.Where(t => t is not null).Any(t => t.MatchAccess != 0);
        }        
        
        /// <summary>
        /// Product types 1 through 4 are all refused, so only other values reach the SpecAccess
        /// test.
        /// </summary>
        public static bool CanEnterSpecBranch(User user)
        {
            if (user?.Roles == null) return false;
            
            switch (Properties.Settings.UserSettings.ChromaProductType)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    return false;
            }
            
            return user.Roles.Where(t => t is not null).Any(t => t.SpecAccess != 0);
        }
        
        /// <summary>
        /// Product types 1, 2 and 3 are refused, while type 4 reaches the PressAccess test.
        /// </summary>
        public static bool CanEnterPressBranch(User user)
        {
            if (user?.Roles == null) return false;
            
            switch (Properties.Settings.UserSettings.ChromaProductType)
            {
                case 1:
                case 2:
                case 3:
                    return false;
            }
            
            return user.Roles.Where(t => t is not null).Any(t => t.PressAccess != 0);
        }        
        
        /// <summary>
        /// Uses the same product-type gate as CanEnterPressBranch: types 1, 2 and 3 are refused.
        /// </summary>
        public static bool CanEnterReportsBranch(User user)
        {
            if (user?.Roles == null) return false;
            
            switch (Properties.Settings.UserSettings.ChromaProductType)
            {
                case 1:
                case 2:
                case 3:
                    return false;
            }
            
            return user.Roles.Where(t => t is not null).Any(t => t.ReportsAccess != 0);
        }        
        
        /// <summary>
        /// Refuses only product type 4. Type 3 may enter, but StandardsBranchViewOnly then reports
        /// view-only and the standards edit, add and delete checks refuse it.
        /// </summary>
        public static bool CanEnterStandardsBranch(User user)
        {
            if (user?.Roles == null) return false;
            
            switch (Properties.Settings.UserSettings.ChromaProductType)
            {
                case 4:
                    return false;
            }
            
            return user.Roles.Where(t => t is not null).Any(t => t.StandardsAccess != 0);
        }        
        
        /// <summary>
        /// Returns true when every non-null role is at StandardsAccess 1, so one role at any other
        /// level lifts the view-only state. Example: levels 1 and 1 give true, while levels 1 and 2
        /// give false.
        /// </summary>
        public static bool StandardsBranchViewOnly(User user)
        {
            // Product type 3 returns true before the user is examined, so even a null user counts
            // as view-only under that product type.
            if (Properties.Settings.UserSettings.ChromaProductType == 3) return true;
            // The Length test keeps an empty array from reaching All, which returns true for an
            // empty sequence.
            if (user?.Roles == null || user.Roles.Length < 1) return false;
            
            // An array holding only null roles still passes the Length test, filters down to
            // nothing, and All then yields true.
            return user.Roles.Where(t => t is not null).All(t => t.StandardsAccess == 1);
        }
       
        /// <summary>
        /// Refuses the same four product types as the spec branch entry check.
        /// </summary>
        public static bool CanEnterQueryBranch(User user)
        {
            if (user?.Roles == null) return false;
            
            switch (Properties.Settings.UserSettings.ChromaProductType)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    return false;
            }
            
            return user.Roles.Where(t => t is not null).Any(t => t.QueriesAccess != 0);
        }
        
        public static bool CanViewAdminGroups(User user)
        {
            if (user?.Roles == null) return false;
            
            return user.Roles.Where(t => t is not null).Any(t => t.AdminGroupsAccess != 0);
        }

        public static bool CanViewAdminRoles(User user)
        {
            if (user?.Roles == null) return false;
            
            return user.Roles.Where(t => t is not null).Any(t => t.AdminRolesAccess != 0);
        }
        
        public static bool CanViewAdminUsers(User user)
        {
            if (user?.Roles == null) return false;
            
            return user.Roles.Where(t => t is not null).Any(t => t.AdminUsersAccess != 0);
        }

        /// <summary>
        /// Product types 2 and 3 are tested before the null check, and a null user still gives
        /// false. The loop applies the same rule the other checks express with Any: a non-null role
        /// with a nonzero level grants access.
        /// </summary>
        public static bool CanViewAdminJobFields(User user)
        {            
            if(Properties.Settings.UserSettings.ChromaProductType == 2) return false;
            if(Properties.Settings.UserSettings.ChromaProductType == 3) return false;
            if(user?.Roles == null) return false;

            for (int idx=0; idx<user.Roles.Length; idx++)
            {
                if(user.Roles[idx] is null) continue;
                     
                if(user.Roles[idx].AdminJobInfoAccess != 0) return true;
            }
            return false;
        }
        
        public static bool CanViewAdminColorTags(User user)
        {
            if (user?.Roles == null) return false;
            
            return user.Roles.Where(t => t is not null).Any(t => t.AdminColorFieldsAccess != 0);
        }
        
        public static bool CanViewAdminGlobalPrefs(User user)
        {
            if (user?.Roles == null) return false;
            
            return user.Roles.Where(t => t is not null).Any(t => t.AdminPrefsAccess != 0);
        }
        
        /// <summary>
        /// The tolerances, score cards and open color view checks share one gate that refuses
        /// product types 1, 2 and 3.
        /// </summary>
        public static bool CanViewAdminTolerances(User user)
        {
            if (user?.Roles == null) return false;
            
            switch (Properties.Settings.UserSettings.ChromaProductType)
            {
                case 1:
                case 2:
                case 3:
                    return false;
            }
            
            return user.Roles.Where(t => t is not null).Any(t => t.AdminTolerancesAccess != 0);
        }
        
        public static bool CanViewAdminScoreCards(User user)
        {
            if (user?.Roles == null) return false;
            
            switch (Properties.Settings.UserSettings.ChromaProductType)
            {
                case 1:
                case 2:
                case 3:
                    return false;
            }
            
            return user.Roles.Where(t => t is not null).Any(t => t.AdminScoreCardsAccess != 0);
        }
        
        /// <summary>
        /// Keys on AdminAccess rather than a dedicated field, so this view follows the general
        /// admin level.
        /// </summary>
        public static bool CanViewAdminOpenColor(User user)
        {
            if (user?.Roles == null) return false;
            
            switch (Properties.Settings.UserSettings.ChromaProductType)
            {
                case 1:
                case 2:
                case 3:
                    return false;
            }
            
            return user.Roles.Where(t => t is not null).Any(t => t.AdminAccess != 0);
        }

        /// <summary>
        /// The anilox and smart ink view checks refuse only product type 3 and otherwise follow
        /// AdminAccess like CanViewAdminOpenColor.
        /// </summary>
        public static bool CanViewAdminAniloxInfo(User user)
        {
            if (user?.Roles == null) return false;

            if (Properties.Settings.UserSettings.ChromaProductType == 3)
                return false;

            return user.Roles.Where(t => t is not null).Any(t => t.AdminAccess != 0);
        }

        public static bool CanViewAdminSmartInkOptions(User user)
        {
            if (user?.Roles == null) return false;

            if (Properties.Settings.UserSettings.ChromaProductType == 3)
                return false;

            return user.Roles.Where(t => t is not null).Any(t => t.AdminAccess != 0);
        }

		/// <summary>
		/// The admin edit checks accept only level 2 of their matching field and apply no
		/// product-type gate. So the product restrictions seen in the view checks do not limit
		/// them.
		/// </summary>
		public static bool CanEditAdminGroups(User user)
        {
            if (user?.Roles == null) return false;
             
            return user.Roles.Where(t => t is not null).Any(t => t.AdminGroupsAccess is 2);
        }
        
        public static bool CanEditAdminRoles(User user)
        {
            if (user?.Roles == null) return false;
             
            return user.Roles.Where(t => t is not null).Any(t => t.AdminRolesAccess is 2);
        }
        
        public static bool CanEditAdminUsers(User user)
        {
            if (user?.Roles == null) return false;
             
            return user.Roles.Where(t => t is not null).Any(t => t.AdminUsersAccess is 2);
        }
        
        public static bool CanEditAdminJobFields(User user)
        {
            if (user?.Roles == null) return false;
             
            return user.Roles.Where(t => t is not null).Any(t => t.AdminJobInfoAccess is 2);
        }
        
        public static bool CanEditAdminColorTags(User user)
        {
            if (user?.Roles == null) return false;
             
            return user.Roles.Where(t => t is not null).Any(t => t.AdminColorFieldsAccess is 2);
        }
        
        public static bool CanEditAdminGlobalPrefs(User user)
        {
            if (user?.Roles == null) return false;
             
            return user.Roles.Where(t => t is not null).Any(t => t.AdminPrefsAccess is 2);
        }
        
        public static bool CanEditAdminTolerances(User user)
        {
            if (user?.Roles == null) return false;
             
            return user.Roles.Where(t => t is not null).Any(t => t.AdminTolerancesAccess is 2);
        }
        
        public static bool CanEditAdminScoreCards(User user)
        {
            if (user?.Roles == null) return false;
             
            return user.Roles.Where(t => t is not null).Any(t => t.AdminScoreCardsAccess is 2);
        }
        
        /// <summary>
        /// The color drive, open color, anilox and smart ink edit checks accept AdminAccess 2 or 3,
        /// while HasFullAdminAccess accepts only 2. So a role at level 3 can edit these areas
        /// without counting as full admin.
        /// </summary>
        public static bool CanEditAdminColorDrive(User user)
        {
            if (user?.Roles == null) return false;
             
            return user.Roles.Where(t => t is not null).Any(t => t.AdminAccess is 2 or 3);
        }
        
        public static bool CanEditAdminOpenColor(User user)
        {
            if (user?.Roles == null) return false;
             
            return user.Roles.Where(t => t is not null).Any(t => t.AdminAccess is 2 or 3);
        }

        public static bool CanEditAdminAniloxInfo(User user)
        {
            if (user?.Roles == null) return false;

            return user.Roles.Where(t => t is not null).Any(t => t.AdminAccess is 2 or 3);
        }

        public static bool CanEditAdminSmartInkOptions(User user)
        {
            if (user?.Roles == null) return false;

            return user.Roles.Where(t => t is not null).Any(t => t.AdminAccess is 2 or 3);
        }

        /// <summary>
        /// Spec and query access follow a common ladder: edit accepts 2 or 5, add also accepts 4,
        /// and delete accepts only 2. Example: SpecAccess 4 may add but can neither edit nor
        /// delete.
        /// </summary>
        public static bool CanEditSpecBranch(User user)
        {
            if (user?.Roles == null) return false;
             
            return user.Roles.Where(t => t is not null).Any(t => t.SpecAccess is 2 or 5);
        }
        
        public static bool CanEditQueryBranch(User user)
        {
            if (user?.Roles == null) return false;
             
            return user.Roles.Where(t => t is not null).Any(t => t.QueriesAccess is 2 or 5);
        }
        
        public static bool CanAddSpecBranch(User user)
        {
            if (user?.Roles == null) return false;
             
            return user.Roles.Where(t => t is not null).Any(t => t.SpecAccess is 2 or 5 or 4);
        }
        
        public static bool CanAddQueryBranch(User user)
        {
            if (user?.Roles == null) return false;
             
            return user.Roles.Where(t => t is not null).Any(t => t.QueriesAccess is 2 or 5 or 4);
        }
        
        public static bool CanDeleteQueryBranch(User user)
        {
            if (user?.Roles == null) return false;
             
            return user.Roles.Where(t => t is not null).Any(t => t.QueriesAccess is 2);
        }
        
        public static bool CanDeleteSpecBranch(User user)
        {
            if (user?.Roles == null) return false;
             
            return user.Roles.Where(t => t is not null).Any(t => t.SpecAccess is 2);
        }
        
		/// <summary>
		/// The standards edit, add, tag and delete checks all refuse product type 3. Each accepts a
		/// different set of levels, and 2 is in all of them.
		/// </summary>
		public static bool CanEditStandardsBranch(User user)
        {
            if (user?.Roles == null) return false;
            
            switch (Properties.Settings.UserSettings.ChromaProductType)
            {
                case 3:
                    return false;
            }
            
            return user.Roles.Where(t => t is not null).Any(t => t.StandardsAccess is 2 or 5);
        }
        
        /// <summary>
        /// Adds level 6 to the edit set. SamplesOnly singles out users whose only standards edit
        /// grant is this level 6.
        /// </summary>
        public static bool CanEditStandardsBranchSamples(User user)
        {
            if (user?.Roles == null) return false;
            
            switch (Properties.Settings.UserSettings.ChromaProductType)
            {
                case 3:
                    return false;
            }
            
            return user.Roles.Where(t => t is not null).Any(t => t.StandardsAccess is 6 or 5 or 2);
        }

        /// <summary>
        /// Any role at 2 or 5 returns false at once, whatever the role order. Otherwise the result
        /// is true if some role is at 6. Example: levels 6 and 3 give true, 6 and 5 give false, and
        /// 3 alone gives false. No product-type gate applies.
        /// </summary>
        public static bool SamplesOnly(User user)
        {
            if(user?.Roles == null) return false;

            // Stays false until a level-6 role appears. It is returned only after the whole array
            // is scanned, so a later 2 or 5 can still decide the result.
            bool Result = false;

            foreach(var userRole in user.Roles)
            {
                if(userRole is null) continue;

                switch(userRole.StandardsAccess)
                {
					case 2:
					case 5:
						return false;
					
					case 6:
						Result = true;
                        break;
				}
            }
            return Result;
        }

        /// <summary>
        /// Level 12 is accepted for add and tag but not for edit or delete, and level 4 for add
        /// only. Example: StandardsAccess 12 may add and tag, but CanEditStandardsBranch refuses
        /// it.
        /// </summary>
        public static bool CanAddStandardsBranch(User user)
        {
            if (user?.Roles == null) return false;
            
            switch (Properties.Settings.UserSettings.ChromaProductType)
            {
                case 3:
                    return false;
            }

            return user.Roles.Where(t => t is not null).Any(t => t.StandardsAccess is 2 or 5 or 4 or 12);
        }
        
        public static bool CanAddTagsStandardsBranch(User user)
        {
            if (user?.Roles == null) return false;
            
            switch (Properties.Settings.UserSettings.ChromaProductType)
            {
                case 3:
                    return false;
            }
            
            return user.Roles.Where(t => t is not null).Any(t => t.StandardsAccess is 2 or 5 or 12);
        }
        
        public static bool CanDeleteStandardsBranch(User user)
        {
            if (user?.Roles == null) return false;
            
             switch (Properties.Settings.UserSettings.ChromaProductType)
            {
                case 3:
                    return false;
            }
            
            return user.Roles.Where(t => t is not null).Any(t => t.StandardsAccess is 2);
        }

        /// <summary>
        /// Applies no product-type gate: any non-null role at PressAccess 2, 4, 5, 8 or 10 passes.
        /// This set is also the edit set through CanEditPressBranch and the role precondition of
        /// CanRunPressJob, so changing it changes all three.
        /// </summary>
        public static bool CanAddPressBranch(User user)
        {
            if (user?.Roles == null) return false;
             
            return user.Roles.Where(t => t is not null).Any(t => t.PressAccess is 2 or 4 or 8 or 5 or 10);
        }
        
        /// <summary>
        /// Delegates, so add and edit of the press branch always give the same answer.
        /// </summary>
        public static bool CanEditPressBranch(User user)
        {
            return CanAddPressBranch(user);
        }
        
        /// <summary>
        /// Accepts MatchAccess 2 or 11. Apart from this check, level 11 passes only the nonzero
        /// tests for match entry and for duplicate or rename.
        /// </summary>
        public static bool CanDeleteMatchBranch(User user)
        {
            if (user?.Roles == null) return false;
             
            return user.Roles.Where(t => t is not null).Any(t => (t.MatchAccess is 2 or 11));
        }
        
        /// <summary>
        /// Uses the same set as CanAddPressBranch minus level 4, so a level-4 role may add and edit
        /// but not delete.
        /// </summary>
        public static bool CanDeletePressBranch(User user)
        {
            if (user?.Roles == null) return false;

            return user.Roles.Where(t => t is not null).Any(t => (t.PressAccess is 2 or 8 or 5) || t.PressAccess is 10);              
        }
        
        /// <summary>
        /// The two conditions may come from different roles: a role at PressAccess 10 or another at
        /// AdminAccess 2 is enough. The loop returns at the first role meeting either one.
        /// </summary>
        public static bool CanRunMakeOkPressBranch(User user)
        {
            if (user?.Roles is null) return false;
            
            foreach(Role role in user.Roles)
            {                
                if (role is null) continue;
                if (role.PressAccess == 10) return true;
                if (role.AdminAccess == 2) return true;
            }
            
            return false;
        }
        
        /// <summary>
        /// Extends the make-OK rule by also accepting PressAccess 2.
        /// </summary>
        public static bool CanConvertJobToTemplateInPressBranch(User user)
        {
            if (user?.Roles is null) return false;
            
            foreach(Role role in user.Roles)
            {                
                if (role is null) continue;
                if (role.PressAccess == 10) return true;
                if (role.AdminAccess == 2) return true;
                if (role.PressAccess == 2) return true;  // Full Access Pressroom permission.
            }
            
            return false;
        }
        
        /// <summary>
        /// Mixes two areas: PressAccess 2 or SpecAccess 2 in any non-null role passes. So a role at
        /// SpecAccess 2 passes here even though CanDeletePressBranch does not look at SpecAccess.
        /// </summary>
        public static bool CanDeleteJobsPressBranch(User user)
        {
            if (user?.Roles is null) return false;
            
            foreach(Role role in user.Roles)
            {                
                if (role is null) continue;
                
                if (role.PressAccess == 2) return true;
                if (role.SpecAccess == 2) return true;
            }
            
            return false;
        }
        
        /// <summary>
        /// True when at least one non-null role has PressAccess 0, even if another role grants
        /// press access. A null user or null Roles gives false.
        /// </summary>
        public static bool NoPressAccess(User user)
        {
            if (user?.Roles is null) return false;
            
            return user.Roles.Where(t => t is not null).Any(t => t.PressAccess == 0);
        }
        
        /// <summary>
        /// Only level 2 passes, while entry to the reports branch accepts any nonzero
        /// ReportsAccess.
        /// </summary>
        public static bool CanEditReportTemplates(User user)
        {
            if(user?.Roles == null) return false;
            
            return user.Roles.Where(t => t is not null).Any( t => t.ReportsAccess is 2);
        }
        
        /// <summary>
        /// Counts six entry checks, each applying its own product-type gate, so the result ranges
        /// from 0 to 6. The match branch check is not among them. Example: product type 4, with
        /// roles nonzero in every field, counts only press and reports, giving 2. A null user gives
        /// 0.
        /// </summary>
        static public int CanEnterBranchCount(User user)
        {
            int Count=0;
            if (CanEnterAdminBranch(user)) Count++;
            if (CanEnterSpecBranch(user)) Count++;
            if (CanEnterPressBranch(user)) Count++;
            if (CanEnterReportsBranch(user)) Count++;
            if (CanEnterStandardsBranch(user)) Count++;
            if (CanEnterQueryBranch(user)) Count++;
            return Count;
        }

        /// <summary>
        /// Only AdminAccess 2 counts, which is narrower than the 2-or-3 admin edit checks above.
        /// </summary>
        public static bool HasFullAdminAccess(User user)
        {
            if(user?.Roles == null) return false;
            return user.Roles.Where(t => t is not null).Any(t => t.AdminAccess is 2);
        }

        /// <summary>
        /// Delegates, so control over press alerts follows the full-admin rule exactly.
        /// </summary>
        public static bool CanDisableAlertsInPressBranch(User user)
        {
            return HasFullAdminAccess(user);
        }
    }
}
