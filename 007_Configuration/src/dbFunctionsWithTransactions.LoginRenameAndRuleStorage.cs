/*
 * Handles the database calls behind logging in, renaming tags, disks and folder shortcuts, storing
 * and reading file rules, and changing other users' licences and rights, plus the result types and
 * comparison helpers these calls use. Most calls go through sqlServerInterop.ccr with a function
 * over the entity context, or through ccrSp with scalar parameters, table-valued parameter fillers
 * and a selector for the result sets. ccrSp gives back the result together with its parameter
 * list; outInt reads @noAuth and @error from that list, and @noAuth is always checked before
 * @error is turned into an outcome. The only shared state is gRulesCache, which
 * getRulesOfUserCached fills and clearRulesCache empties. The comparison and hash helpers at the
 * end compare record fields one by one in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Media;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Db;
using static Tabbles_decl;

public static partial class dbFunctionsWithTransactions
{
    /// <summary>Login answer: ArOk with the user's id, name and password, or the name and password are not those of a user.</summary>
    [Serializable]
    public abstract class authResult
    {
        /// <summary>
        /// One shared instance, so every failed login yields the same object; ArOk values are
        /// created fresh by NewArOk.
        /// </summary>
        public static readonly authResult ArUserNotFound = new _ArUserNotFound();
        public static authResult NewArOk(int userId, string username, string pwd) { return new ArOk(userId, username, pwd); }
        [Serializable] internal class _ArUserNotFound : authResult { }
        [Serializable]
        public class ArOk : authResult
        {
            /// <summary>
            /// Keeps the id together with the name and password that passed the check, so a caller
            /// gets the whole identity from one value.
            /// </summary>
            internal readonly int _userId;
            internal readonly string _username, _pwd;
            internal ArOk(int userId, string username, string pwd) { _userId = userId; _username = username; _pwd = pwd; }
        }
    }

    /// <summary>Checks a name and password once, without the retry popup (the login window reports failures itself).</summary>
    public static Misc.ccNoRetryResult<authResult> getUserIdOfUserDataNoRetry(string username, string pwd)
    {
        // Errors are returned, not thrown, so the caller can report them itself and nothing
        // retries.
        try
        {
            // Opens its own context on the current connection string rather than going through
            // ccr, which would bring the retry behaviour with it.
            using (var dd = new tabblesEntities(sqlServerInterop.connectionString()))
            {
                int? idUser = null;
                // The stored procedure writes the matching id into idUser; it stays null when
                // nothing is written.
                dd.getUserIdOfNameAndPwd(username, pwd, ref idUser);
                // A null id or one that is zero or below means no match, so ArUserNotFound is
                // returned. For example, an id of 0 gives ArUserNotFound and an id of 12 gives
                // ArOk(12, username, pwd).
                return Misc.ccNoRetryResult<authResult>.NewCcnrOk(idUser.HasValue && idUser.Value > 0 ? authResult.NewArOk(idUser.Value, username, pwd) : authResult.ArUserNotFound);
            }
        }
        catch (Exception exc)
        {
            // Any failure, including a failed connection, is wrapped as CcnrException instead of
            // propagating.
            return Misc.ccNoRetryResult<authResult>.NewCcnrException(exc);
        }
    }

    public static FSharpOption<int> getLastColorUsedForNewTabble()
    {
        return sqlServerInterop.ccr(new LastColorQuery());
    }

    public static Color getColorOfLogicalTag(phTag ta)
    {
        return sqlServerInterop.ccr(new TagColorFunc(ta));
    }

    /// <summary>Renames a tag: (tabble not found, name already exists, "no permission" code) as the database answers.</summary>
    public static Tuple<bool?, bool?, int?> renameTag2(phTag ltOld, string newName)
    {
        // The current user is read when the call is made and passed to the operation along with
        // the old tag and the new name.
        return sqlServerInterop.ccr(new RenameTagOperation(ltOld, newName, Misc.getUid()));
    }

    /// <summary>Gives a disk its display name, creating its folder shortcut when there is none.</summary>
    public static void dbUpdateNameOfDiskOrCreateNewFshortcut(string name, string diskId, string path)
    {
        userData uid = Misc.getUid();
        // Declared outside the lambda so that the ref write made inside the database call can
        // still be read after ccr returns.
        bool? created = null;
        sqlServerInterop.ccr(FSharpFunc<tabblesEntities, Unit>.FromConverter(dd =>
        {
            int? noAuth = null;
            // The procedure sets noAuth when the credentials are refused, and sets created when it
            // had to add a new folder shortcut for the disk.
            dd.updateNameOfDiskOrCreateNewFshortcut(name, diskId, path, uid.udUserName, uid.udPassword, ref noAuth, ref created);
            // Throws inside the database call, so an unauthorised call never reaches the plugin
            // notification below.
            Misc.failIfNoAuth(noAuth);
            return null;
        }));
        // Plugins are told only when a shortcut was created; a plain rename, where created is null
        // or false, raises no event.
        if (created == true)
            Tabbles_logic.callPlugins<TabblesApi.IEventListener>("onAkCreated", l => l.onAkCreated(phTabble.NewPts(physicalTabbleSet.NewPtsFolder(new logicalFolderShortcut(diskId, path, uid.udUid, name)))));
    }

    /// <summary>Gives a folder tabble (its folder shortcut) a new name.</summary>
    public static void dbRenameFolderShortcut(logicalFolderShortcut f, string name)
    {
        userData uid = Misc.getUid();
        sqlServerInterop.ccr(FSharpFunc<tabblesEntities, Unit>.FromConverter(dd =>
        {
            int? noAuth = null;
            dd.renameFolderShortcut(f.lfPathInDbFormat, f.lfDiskId, name, uid.udUserName, uid.udPassword, ref noAuth);
            Misc.failIfNoAuth(noAuth);
            return null;
        }));
    }

    internal static FSharpList<SqlParameter> authParams(userData uid)
    {
        return ListModule.OfSeq(new[] {
            new SqlParameter("@uname", uid.udUserName), new SqlParameter("@pwd", uid.udPassword),
            sqlServerInterop.outParam("@noAuth", SqlDbType.Int), sqlServerInterop.outParam("@error", SqlDbType.Int) });
    }

    /// <summary>
    /// Returns the value of the first parameter that the predicate selects. List.Find throws when
    /// no parameter matches.
    /// </summary>
    static int outInt(FSharpList<SqlParameter> ps, FSharpFunc<SqlParameter, bool> which)
    {
        object v = ListModule.Find(which, ps).Value;
        // Any value that is not a boxed int, such as DBNull when the procedure never set the
        // output, counts as 0. An unset @error therefore reads as success.
        return v is int i ? i : 0;
    }

    /// <summary>
    /// Deactivates the licences of the given subordinate users, before they get new keys. The
    /// database answers @error 1 when a user is outside the supervisor's organisation, 2 when the
    /// caller is not a supervisor.
    /// </summary>
    public static resultDeactivateForUsers dbDeactivateTabblesForUsersSubordinate(FSharpList<string> usernames)
    {
        userData uid = Misc.getUid();
        // The usernames table is filled by SetUsernamesAction, and the empty results selector
        // means only the output parameters matter here.
        var r = sqlServerInterop.ccrSp("deactivateTabblesForUsersSubordinate", authParams(uid),
            ListModule.OfSeq(new[] { Tuple.Create("@usernames", (FSharpFunc<DataTable, Unit>)new SetUsernamesAction(usernames)) }), new EmptyResultsSelector());
        // The authorisation check comes before the error code, so refused credentials throw rather
        // than being turned into an outcome.
        Misc.failIfNoAuth(outInt(r.Item2, new NoAuthParameterFilter()));
        switch (outInt(r.Item2, new ErrorParameterFilter()))
        {
            case 0: return resultDeactivateForUsers._unique_RdfOk;
            case 1: return resultDeactivateForUsers._unique_RdfSomeUserIsNotInYourOrganiz;
            // Every code other than 0 and 1, not only 2, is reported as not being a supervisor.
            default: return resultDeactivateForUsers._unique_RdfYouAreNotSupervisor;
        }
    }

    /// <summary>Outcome of adding a rule: tag 0 when one of its tags no longer exists, tag 1 when added.</summary>
    [Serializable]
    public sealed class addRuleResult
    {
        /// <summary>
        /// The value is 0 for the missing-tag failure and 1 for success; the two static instances
        /// are the only values, because the constructor is private.
        /// </summary>
        public readonly int Tag;
        private addRuleResult(int tag) { Tag = tag; }
        public static readonly addRuleResult ArrCannotCreateRuleSomeTagDoesNotExistAnymore = new addRuleResult(0);
        public static readonly addRuleResult ArrOk = new addRuleResult(1);
    }

    /// <summary>The columns of a rule's content: its tags, and its patterns (neg marks the excluding ones).</summary>
    static FSharpList<Tuple<string, FSharpFunc<DataTable, Unit>>> ruleTables(IEnumerable<phTag> tags, IEnumerable<string> patterns, IEnumerable<string> patternsNeg)
    {
        // Each filler adds its columns and rows when ccrSp calls it, so the tags and patterns are
        // enumerated only then, once for every call of that filler.
        return ListModule.OfSeq(new[] {
            Tuple.Create("@tags", FSharpFunc<DataTable, Unit>.FromConverter(dt =>
            {
                dt.Columns.Add("tagName", typeof(string));
                dt.Columns.Add("tagIdOwner", typeof(int));
                // One row per tag, keyed by its name and owner id rather than by a database id.
                foreach (phTag t in tags) dt.Rows.Add(t.pgName, t.pgIdOwner);
                return null;
            })),
            Tuple.Create("@patterns", FSharpFunc<DataTable, Unit>.FromConverter(dt =>
            {
                dt.Columns.Add("pattern", typeof(string));
                dt.Columns.Add("neg", typeof(bool));
                // Included patterns are written first with neg false, then excluded ones with neg
                // true; for example, ["a"] and ["b"] give the rows ("a", false) and ("b", true).
                foreach (string p in patterns) dt.Rows.Add(p, false);
                foreach (string p in patternsNeg) dt.Rows.Add(p, true);
                return null;
            })) });
    }

    static FSharpList<SqlParameter> ruleParams(userData uid, FSharpOption<rulePath> path, FSharpOption<string> regexp, FSharpOption<string> patternEnd, bool showPopup, int idUserOwner, bool wholeWord, bool wholePath, bool wholeWordNeg, bool wholePathNeg)
    {
        // Appended after authParams, so the four auth parameters always come first.
        return ListModule.Append(authParams(uid), ListModule.OfSeq(new[] {
            new SqlParameter("@path", (object)path?.Value.rpPathInDbFormat ?? DBNull.Value),
            new SqlParameter("@diskId", (object)path?.Value.rpDiskId ?? DBNull.Value),
            new SqlParameter("@matchSubfolders", path != null && path.Value.rpSubfolders),
            new SqlParameter("@regexp", (object)regexp?.Value ?? DBNull.Value),
            new SqlParameter("@patternEnd", (object)patternEnd?.Value ?? DBNull.Value),
            new SqlParameter("@showPopup", showPopup),
            new SqlParameter("@idUserOwner", idUserOwner),
            new SqlParameter("@patternMatchWholeWord", wholeWord),
            new SqlParameter("@patternMatchWholePath", wholePath),
            new SqlParameter("@patternNegMatchWholeWord", wholeWordNeg),
            new SqlParameter("@patternNegWholePath", wholePathNeg) }));
    }

    public static addRuleResult addRule(FSharpOption<rulePath> path, FSharpOption<string> regexp, FSharpList<phTag> tags, IEnumerable<string> patterns, FSharpOption<string> patternEnd, IEnumerable<string> patternsNeg, bool showPopup, int idUserOwner, bool wholeWord, bool wholePath, bool wholeWordNeg, bool wholePathNeg, Unit unitVar)
    {
        // Uses the same parameters and tables as deleteLogicalRule, so one rule's content is
        // described the same way in both calls.
        var r = sqlServerInterop.ccrSp("addRule", ruleParams(Misc.getUid(), path, regexp, patternEnd, showPopup, idUserOwner, wholeWord, wholePath, wholeWordNeg, wholePathNeg),
            ruleTables(tags, patterns, patternsNeg), new EmptyResultsSelector());
        Misc.failIfNoAuth(outInt(r.Item2, new NoAuthParameterFilter()));
        // @error 0 means the rule was added; any other value is reported as a tag that no longer
        // exists.
        return outInt(r.Item2, new ErrorParameterFilter()) == 0 ? addRuleResult.ArrOk : addRuleResult.ArrCannotCreateRuleSomeTagDoesNotExistAnymore;
    }

    /// <summary>A rule has no id of its own: the database deletes the rule of the same owner with the same content.</summary>
    public static void deleteLogicalRule(logicalRule ru)
    {
        // The database keys rule tags by name and owner only, so the colours are dropped here.
        var tags = new List<phTag>();
        foreach (logicalTagWithColor t in ru.ruTags) tags.Add(t.ltcLt);
        // Every field of the rule is sent, because the database finds the rule to delete by
        // matching this whole content.
        var r = sqlServerInterop.ccrSp("deleteRule", ruleParams(Misc.getUid(), ru.ruPath, ru.ruRegExp, ru.ruPatternEnd, ru.ruShowPopup, ru.ruIdUserOwner, ru.ruPatterns.rpnWholeWord, ru.ruPatterns.rpnMatchWholePath, ru.ruPatternsNeg.rpnWholeWord, ru.ruPatternsNeg.rpnMatchWholePath),
            ruleTables(tags, ru.ruPatterns.rpnPatterns, ru.ruPatternsNeg.rpnPatterns), new EmptyResultsSelector());
        // Only authorisation is checked; an @error value, if set, is not read.
        Misc.failIfNoAuth(outInt(r.Item2, new NoAuthParameterFilter()));
    }

    /// <summary>
    /// Null means nothing has been read since start-up or since the last clearRulesCache. The cache
    /// is not keyed by user, so it must be cleared when the logged-in user changes.
    /// </summary>
    static FSharpOption<FSharpList<logicalRule>> gRulesCache;

    /// <summary>The logged-in user's rules, read once (four result sets: rules, paths, tags, patterns) and kept until clearRulesCache.</summary>
    public static FSharpList<logicalRule> getRulesOfUserCached()
    {
        // Read once into a local, so the test and the return use the same value even if
        // clearRulesCache runs in between.
        FSharpOption<FSharpList<logicalRule>> c = gRulesCache;
        if (c != null)
            return c.Value;
        // Take(3) leaves out @error. The selector builds the rules from the first four result
        // sets, in the order rules, paths, tags, patterns.
        var r = sqlServerInterop.ccrSp("getRulesOfUser", ListModule.Take(3, authParams(Misc.getUid())), FSharpList<Tuple<string, FSharpFunc<DataTable, Unit>>>.Empty,
            FSharpFunc<DataTable[], FSharpList<logicalRule>>.FromConverter(dts => SeqModule.ToList(new sqlServerInterop.LogicalRuleSequence(dts[0], dts[1], dts[2], dts[3], null, 0, null, 0, null))));
        Misc.failIfNoAuth(outInt(r.Item2, new NoAuthParameterFilter()));
        // Stored only after the authorisation check passes, so a refused call never fills the
        // cache.
        gRulesCache = FSharpOption<FSharpList<logicalRule>>.Some(r.Item1);
        return r.Item1;
    }

    /// <summary>
    /// A single function value that callers invoke with unit; setting the field to null makes the
    /// next getRulesOfUserCached read from the database again.
    /// </summary>
    public static FSharpFunc<Unit, Unit> clearRulesCache { get; } = FSharpFunc<Unit, Unit>.FromConverter(_ =>
    {
        gRulesCache = null;
        return null;
    });

    /// <summary>Whether each file is in the database with tags, for the overlay handlers.</summary>
    public static FSharpList<Misc.logicalFileWithTagInfo> getLogicalFilesWithTagInfo(FSharpList<fileInDbFormat> files, userData uid)
    {
        // Uses the uid it is given rather than Misc.getUid(), and sends no @error parameter
        // because of Take(3).
        var r = sqlServerInterop.ccrSp("getLogicalFilesWithTagInfo", ListModule.Take(3, authParams(uid)),
            ListModule.OfSeq(new[] { Tuple.Create("@files", (FSharpFunc<DataTable, Unit>)new FileListTableWriter(files)) }), new LogicalFilesFromTables());
        // Only @noAuth is checked; the file rows come from the LogicalFilesFromTables selector.
        Misc.failIfNoAuth(outInt(r.Item2, new NoAuthParameterCheck()));
        return r.Item1;
    }

    internal partial class UsernameListAction
    {
        public override Unit Invoke(DataTable dt)
        {
            // One column, one row per name, in the given order; duplicates are kept as they are.
            dt.Columns.Add("username", typeof(string));
            foreach (string u in usernames) dt.Rows.Add(u);
            return null;
        }
    }

    static Unit groupRows<TGroup>(DataTable dt, IEnumerable<TGroup> groups)
    {
        // The column type is the group type itself, and each group becomes a one-cell row.
        dt.Columns.Add("groupName", typeof(TGroup));
        foreach (TGroup g in groups) dt.Rows.Add(g);
        return null;
    }

    internal partial class AddAdminGroupsAction<TGroup> { public override Unit Invoke(DataTable dt) { return groupRows(dt, groupsToAddAsAdmin); } }
    internal partial class AddMemberGroupsAction<TGroup> { public override Unit Invoke(DataTable dt) { return groupRows(dt, groupsToAddAsMember); } }
    internal partial class RemoveGroupsAction<TGroup> { public override Unit Invoke(DataTable dt) { return groupRows(dt, groupsToRemove); } }

    /// <summary>
    /// Sets the rights and groups of several users at once: each flag that is Some is set (the
    /// others are left as they are), the users become administrators of groupsToAddAsAdmin and
    /// members of groupsToAddAsMember, and leave groupsToRemove. The database answers @error 1
    /// when a user is outside the supervisor's organisation, 2 when the caller is not a supervisor.
    /// </summary>
    public static resultSetUserDataInBatch setUserDataInBatch<TGroup>(FSharpList<string> usernames, flagsSetUserData flags, IEnumerable<TGroup> groupsToAddAsAdmin, IEnumerable<TGroup> groupsToAddAsMember, IEnumerable<TGroup> groupsToRemove)
    {
        // A None flag becomes DBNull, so the procedure can tell a value that was not given from an
        // explicit false.
        Func<string, FSharpOption<bool>, SqlParameter> flag = (name, v) => new SqlParameter(name, v == null ? (object)DBNull.Value : v.Value);
        var pars = ListModule.Append(authParams(Misc.getUid()), ListModule.OfSeq(new[] {
            flag("@canCreateTags", flags.fsuCanCreateTags), flag("@canDeleteTags", flags.fsuCanDeleteTags), flag("@canRenameTags", flags.fsuCanRenameTags),
            flag("@canShareTags", flags.fsuCanShareTags), flag("@canTagFiles", flags.fsuCanTagFiles), flag("@canUntagFiles", flags.fsuCanUntagFiles),
            flag("@isSupervisor", flags.fsuIsSupervisor) }));
        // Four tables are filled: the users, the groups they become administrators of, the groups
        // they join as members, and the groups they leave.
        var r = sqlServerInterop.ccrSp("setUserDataInBatch", pars, ListModule.OfSeq(new[] {
            Tuple.Create("@usernames", (FSharpFunc<DataTable, Unit>)new UsernameListAction(usernames)),
            Tuple.Create("@groupsToAddAsAdmin", (FSharpFunc<DataTable, Unit>)new AddAdminGroupsAction<TGroup>(groupsToAddAsAdmin)),
            Tuple.Create("@groupsToAddAsMember", (FSharpFunc<DataTable, Unit>)new AddMemberGroupsAction<TGroup>(groupsToAddAsMember)),
            Tuple.Create("@groupsToRemove", (FSharpFunc<DataTable, Unit>)new RemoveGroupsAction<TGroup>(groupsToRemove)) }), new EmptyListFunction());
        // Authorisation is checked first, as in the other stored procedure calls here.
        Misc.failIfNoAuth(outInt(r.Item2, new NoAuthParameterMatcher()));
        // Same mapping as the licence deactivation: 0 is success, 1 is a user outside the
        // organisation, and any other code is reported as not being a supervisor.
        switch (outInt(r.Item2, new ErrorParameterMatcher()))
        {
            case 0: return resultSetUserDataInBatch._unique_RsudOk;
            case 1: return resultSetUserDataInBatch._unique_RsudSomeUserIsNotInYourOrganiz;
            default: return resultSetUserDataInBatch._unique_RsudYouAreNotSupervisor;
        }
    }

    public partial class createTabbleRes
    {
        /// <summary>
        /// The tag tells the cases apart; CtrErrDenyCreate is the shared instance with tag 0.
        /// </summary>
        internal readonly int _tag;
        internal createTabbleRes(int tag) { _tag = tag; }
        public int Tag => _tag;
        public static readonly createTabbleRes CtrErrDenyCreate = new createTabbleRes(0);
        public static createTabbleRes NewCtrErr(int item) { return new CtrErr(item); }
        public static createTabbleRes NewCtrErrFolderShortcutEquivalentExists(string item) { return new CtrErrFolderShortcutEquivalentExists(item); }
        public static createTabbleRes NewCtrOk(Tuple<phTabble, color> item) { return new CtrOk(item); }
    }

    public partial class resultSetUserDataInBatch
    {
        internal readonly int _tag;
        internal resultSetUserDataInBatch(int tag) { _tag = tag; }
        /// <summary>
        /// Tags are 0, 1, 2, 4 and 5, with no 3; setUserDataInBatch only ever returns the first
        /// three of these.
        /// </summary>
        internal static readonly resultSetUserDataInBatch _unique_RsudYouAreNotSupervisor = new resultSetUserDataInBatch(0);
        internal static readonly resultSetUserDataInBatch _unique_RsudSomeUserIsNotInYourOrganiz = new resultSetUserDataInBatch(1);
        internal static readonly resultSetUserDataInBatch _unique_RsudOk = new resultSetUserDataInBatch(2);
        internal static readonly resultSetUserDataInBatch _unique_RsudActivationKeyAlreadyUsedByAnotherSytadorUser = new resultSetUserDataInBatch(4);
        internal static readonly resultSetUserDataInBatch _unique_RsudActivationKeyErrorAuthentication = new resultSetUserDataInBatch(5);
    }

    public abstract partial class computeSuggestedTabblesResult
    {
        [Serializable]
        public class CsreOk : computeSuggestedTabblesResult
        {
            internal readonly sqlServerInterop.suggestedTabblesAndCts1 item;
            internal CsreOk(sqlServerInterop.suggestedTabblesAndCts1 item) { this.item = item; }
            public sqlServerInterop.suggestedTabblesAndCts1 Item => item;
        }
        [Serializable] internal class _CsreCallIsObsolete : computeSuggestedTabblesResult { }
        /// <summary>
        /// Both overloads use F#'s generic equality comparer, so the fields are compared
        /// structurally.
        /// </summary>
        public bool Equals(computeSuggestedTabblesResult o) { return Equals(o, LanguagePrimitives.GenericEqualityComparer); }
        public override bool Equals(object o) { return Equals(o, LanguagePrimitives.GenericEqualityComparer); }
        public override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
        public bool Equals(object o, System.Collections.IEqualityComparer comp)
        {
            var x = o as computeSuggestedTabblesResult;
            // A different case or a non-matching object is never equal.
            if (x == null || x.Tag != Tag) return false;
            // Tag 1 is the call-obsolete case, which carries nothing, so two of them are equal.
            // Otherwise both objects are CsreOk and their items are compared with the comparer.
            return Tag == 1 || ((CsreOk)this).item.Equals(((CsreOk)x).item, comp);
        }
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            // Every call-obsolete value hashes to 1; an Ok value hashes its item, which is
            // consistent with Equals.
            return Tag == 1 ? 1 : ((CsreOk)this).item.GetHashCode(comp);
        }
    }

    // Field-by-field comparison and hashing of records, in declaration order, as F# compares them.
    static int cmpFields(System.Collections.IComparer comp, object[] a, object[] b)
    {
        // A null comparer falls back to F#'s generic comparer.
        comp = comp ?? LanguagePrimitives.GenericComparer;
        // Relies on b being at least as long as a. The first field that differs decides the
        // result, so an order such as (1, 5) before (2, 0) follows from the first field alone.
        for (int i = 0; i < a.Length; i++)
        {
            // Uses F#'s generic comparison, so nulls, options and records are ordered as F# orders
            // them.
            int c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a[i], b[i]);
            if (c != 0) return c;
        }
        return 0;
    }

    /// <summary>
    /// Lists the five flags from renameTagsFlag to supervisorFlag; createTagsFlag and
    /// deleteTagsFlag are not part of this comparison.
    /// </summary>
    static object[] restFlags(flagsSetUserData f) { return new object[] { f.renameTagsFlag, f.shareTagsFlag, f.tagFilesFlag, f.untagFilesFlag, f.supervisorFlag }; }
    /// <summary>
    /// The last argument is ignored; the comparer-free form uses the generic comparer through
    /// cmpFields.
    /// </summary>
    internal static int CompareRemainingFlags(flagsSetUserData a, flagsSetUserData b, object u) { return cmpFields(null, restFlags(a), restFlags(b)); }
    internal static int CompareRemainingFlagsWithComparer(System.Collections.IComparer comp, flagsSetUserData a, flagsSetUserData b, object u) { return cmpFields(comp, restFlags(a), restFlags(b)); }

    internal static int HashFlags(System.Collections.IEqualityComparer comp, flagsSetUserData f, object u)
    {
        // All seven flags are hashed, unlike the comparison helpers, which use five.
        object[] all = { f.createTagsFlag, f.deleteTagsFlag, f.renameTagsFlag, f.shareTagsFlag, f.tagFilesFlag, f.untagFilesFlag, f.supervisorFlag };
        int h = 0;
        // Goes from the last field to the first, so the first field is mixed in last.
        for (int i = all.Length - 1; i >= 0; i--)
            h = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, all[i]) + ((h << 6) + (h >> 2)));
        return h;
    }

    /// <summary>
    /// The fields are given in the order that fixes comparison priority: tableChild decides first.
    /// </summary>
    static object[] fieldsOf(tabbleMovedInfo t) { return new object[] { t.tableChild, t.childMustBeUpdatedInPanels, t.parentGainedSomeChild, t.parentsThatLostTheirLastChild }; }
    /// <summary>
    /// The trailing comparer argument is ignored; only the variant that takes comp uses a supplied
    /// comparer.
    /// </summary>
    internal static int CompareTabbleMovedInfo(tabbleMovedInfo a, tabbleMovedInfo b, System.Collections.IComparer u) { return cmpFields(null, fieldsOf(a), fieldsOf(b)); }
    internal static int CompareTabbleMovedInfoWithComparer(System.Collections.IComparer comp, tabbleMovedInfo a, tabbleMovedInfo b, System.Collections.IComparer u) { return cmpFields(comp, fieldsOf(a), fieldsOf(b)); }

    internal partial class ParentAkMatcher
    {
        /// <summary>
        /// Selects parents equal to akParent by the phTabble's own Equals.
        /// </summary>
        public override bool Invoke(phTabble pa) { return akParent.Equals(pa); }
    }
}
