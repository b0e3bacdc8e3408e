using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using Db;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static Tabbles_decl;

public static partial class dbFunctionsWithTransactions
{
    /// <summary>Where a new tabble goes: the workspace (tag 0) or the favorites (tag 1).</summary>
    [Serializable]
    public sealed class parent
    {
        public readonly int Tag;
        private parent(int tag) { Tag = tag; }
        public static readonly parent ParWorkspace = new parent(0);
        public static readonly parent ParFavorites = new parent(1);
    }

    /// <summary>Outcome of untagging items: the items that lost tags, a tag the user may not remove, or no right to untag at all.</summary>
    [Serializable]
    public abstract class untagResultSingleFile
    {
        public static readonly untagResultSingleFile UrNoPermissionToUntagInGeneral = new _UrNoPermissionToUntagInGeneral();
        public static untagResultSingleFile NewUrOk(FSharpList<ctInDbFormat> ctsWhichLostTags) { return new UrOk(ctsWhichLostTags); }
        public static untagResultSingleFile NewUrNoPermission(string tag) { return new UrNoPermission(tag); }
        [Serializable] public class _UrNoPermissionToUntagInGeneral : untagResultSingleFile { }
        [Serializable]
        public class UrOk : untagResultSingleFile
        {
            internal readonly FSharpList<ctInDbFormat> _ctsWhichLostTags;
            internal UrOk(FSharpList<ctInDbFormat> cts) { _ctsWhichLostTags = cts; }
            public FSharpList<ctInDbFormat> ctsWhichLostTags => _ctsWhichLostTags;
        }
        [Serializable]
        public class UrNoPermission : untagResultSingleFile
        {
            internal readonly string _tagForWhichYouDontHavePermission;
            internal UrNoPermission(string tag) { _tagForWhichYouDontHavePermission = tag; }
            public string tagForWhichYouDontHavePermission => _tagForWhichYouDontHavePermission;
        }
    }

    /// <summary>Untagging a folder: done at once (UfNonRec), or started as a recursive task.</summary>
    [Serializable]
    public abstract class untagFolderResult
    {
        public static readonly untagFolderResult UfRecTaggingStarted = new _UfRecTaggingStarted();
        public static untagFolderResult NewUfNonRec(untagResultSingleFile item) { return new UfNonRec(item); }
        public bool IsUfRecTaggingStarted => this is _UfRecTaggingStarted;
        [Serializable] internal class _UfRecTaggingStarted : untagFolderResult { }
        [Serializable]
        public class UfNonRec : untagFolderResult
        {
            internal readonly untagResultSingleFile item;
            internal UfNonRec(untagResultSingleFile item) { this.item = item; }
            public untagResultSingleFile Item => item;
        }
    }

    static FSharpList<Tuple<string, FSharpFunc<DataTable, Unit>>> tvp(string name, FSharpFunc<DataTable, Unit> fill)
    {
        return FSharpList<Tuple<string, FSharpFunc<DataTable, Unit>>>.Cons(Tuple.Create(name, fill), FSharpList<Tuple<string, FSharpFunc<DataTable, Unit>>>.Empty);
    }

    static FSharpFunc<DataTable, Unit> tagsTable(FSharpList<phTag> tags)
    {
        return FSharpFunc<DataTable, Unit>.FromConverter(dt =>
        {
            dt.Columns.Add("tagName", typeof(string));
            dt.Columns.Add("tagIdOwner", typeof(int));
            foreach (phTag t in tags) dt.Rows.Add(t.pgName, t.pgIdOwner);
            return null;
        });
    }

    /// <summary>The tags that any of the items has, each once.</summary>
    public static FSharpList<phTag> getTagsOfCtsMerged(string caller, FSharpList<ctInDbFormat> cts)
    {
        Misc.myLog.printDisp.Invoke("getTagsOfCtsMerged (" + caller + "): " + string.Join("; ", ListModule.Map(new CtDebugStringConverter(), cts)));
        var r = sqlServerInterop.ccrSp("getTagsOfCtsMerged", ListModule.Take(3, authParams(Misc.getUid())), tvp("@cts", new AddColumnsAndRowsAction(cts)), new PhTagsFromTables());
        Misc.failIfNoAuth(outInt(r.Item2, new IsNoAuthParam()));
        return r.Item1;
    }

    /// <summary>
    /// Removes the tags from the items. The database answers @error 1 when the user may not
    /// untag at all, 2 when one tag may not be removed (its name in @tagDenied); otherwise the
    /// items that lost a tag.
    /// </summary>
    public static untagResultSingleFile untagCtsInDbAndQueueForRemovingMetadata(FSharpList<phTag> tags, FSharpList<ctInDbFormat> cts)
    {
        var pars = ListModule.Append(authParams(Misc.getUid()), FSharpList<SqlParameter>.Cons(sqlServerInterop.outParam("@tagDenied", SqlDbType.NVarChar), FSharpList<SqlParameter>.Empty));
        var tables = ListModule.Append(tvp("@tags", tagsTable(tags)), tvp("@cts", new AddColumnsAndRowsAction(cts)));
        var r = sqlServerInterop.ccrSp("untagCts", pars, tables, FSharpFunc<DataTable[], FSharpList<ctInDbFormat>>.FromConverter(sqlServerInterop.ctsOfDataTables));
        Misc.failIfNoAuth(outInt(r.Item2, new IsNoAuthParamAlt()));
        switch (outInt(r.Item2, new IsErrorParam()))
        {
            case 1: return untagResultSingleFile.UrNoPermissionToUntagInGeneral;
            case 2: return untagResultSingleFile.NewUrNoPermission((string)ListModule.Find(FSharpFunc<SqlParameter, bool>.FromConverter(p => p.ParameterName == "@tagDenied"), r.Item2).Value);
            default:
                Tabbles_logic.callPlugins<TabblesApi.IEventListener>("onCtsUntagged", l => l.onCtsUntagged(cts, tags));
                return untagResultSingleFile.NewUrOk(r.Item1);
        }
    }

    /// <summary>Counts one more use of a tabble or a combination of tabbles, now.</summary>
    public static void update_usage_of_formula<a>(formula_key fk, int idUser)
    {
        FSharpList<phTabble> aks = fk is formula_key.FkTabble t ? FSharpList<phTabble>.Cons(t.Item, FSharpList<phTabble>.Empty) : ((formula_key.FkCombo)fk).Item;
        var pars = ListModule.Append(ListModule.Take(3, authParams(Misc.getUid())), FSharpList<SqlParameter>.Cons(new SqlParameter("@idUser", idUser), FSharpList<SqlParameter>.Empty));
        var r = sqlServerInterop.ccrSp("updateUsageOfFormula", pars, tvp("@tabbles", new TableFiller(aks)), new EmptyObjectList());
        Misc.failIfNoAuth(outInt(r.Item2, new NoAuthParameterMatcher3()));
    }

    /// <summary>The tabbles with what their elements show, for the given user view (tags of subordinate users shown or not).</summary>
    public static FSharpList<logicalTabbleWithInitData> uiInitOrUpdateTabbleElementGetData(bool showTagsOfSubordinateUsers, string caller, FSharpList<phTabble> aks)
    {
        Misc.myLog.printDisp.Invoke("uiInitOrUpdateTabbleElementGetData (" + caller + ")");
        var pars = ListModule.Append(ListModule.Take(3, authParams(Misc.getUid())), FSharpList<SqlParameter>.Cons(new SqlParameter("@showTagsOfSubordinateUsers", showTagsOfSubordinateUsers), FSharpList<SqlParameter>.Empty));
        var r = sqlServerInterop.ccrSp("getInitDataOfTabbles", pars, tvp("@tabbles", new TableFiller(aks)), FSharpFunc<DataTable[], FSharpList<logicalTabbleWithInitData>>.FromConverter(dts =>
        {
            var l = new List<logicalTabbleWithInitData>();
            foreach (DataRow row in dts[0].Rows)
            {
                FSharpOption<logicalTabbleWithInitData> x = sqlServerInterop.tabbleInitDataOfDataRow(row);
                if (x != null) l.Add(x.Value);
            }
            return ListModule.OfSeq(l);
        }));
        Misc.failIfNoAuth(outInt(r.Item2, new NoAuthParameterMatcher3()));
        return r.Item1;
    }

    /// <summary>What the file panels need after a tabble changed: whether it is in the workspace, and its parent tags.</summary>
    [Serializable]
    public sealed class onAksModifiedInDbUpdateDesktopAndFpsData
    {
        internal readonly bool inWorkspace;
        internal readonly FSharpList<phTag> parentTags;
        public onAksModifiedInDbUpdateDesktopAndFpsData(bool inWorkspace, FSharpList<phTag> parentTags) { this.inWorkspace = inWorkspace; this.parentTags = parentTags; }
    }

    public static onAksModifiedInDbUpdateDesktopAndFpsData onAksModifiedInDbUpdateDesktopAndFpsGetData<a>(phTabble ak, int idUser)
    {
        userData uid = Misc.getUid();
        var r = sqlServerInterop.ccrSp("getParentTagsOfTabble", ListModule.Take(3, authParams(uid)), tvp("@tabbles", new TableFiller(FSharpList<phTabble>.Cons(ak, FSharpList<phTabble>.Empty))), new PhTagsFromTables());
        Misc.failIfNoAuth(outInt(r.Item2, new IsNoAuthParam()));
        return new onAksModifiedInDbUpdateDesktopAndFpsData(ListModule.Contains(uid.udWorkspaceTag, r.Item1), r.Item1);
    }

    /// <summary>Every item tagged with a tag the user can see, but the copies on a disconnected synced disk that have connected clones.</summary>
    public static FSharpList<ctInDbFormat> getAllTaggablesAccessibleToUser()
    {
        FSharpList<sqlServerInterop.syncFolder> syncFolders = getSyncFoldersOfUser(Misc.getUid());
        var r = sqlServerInterop.ccrSp("getAllCtsTaggedVisibleToUser", ListModule.Take(3, authParams(Misc.getUid())), FSharpList<Tuple<string, FSharpFunc<DataTable, Unit>>>.Empty,
            FSharpFunc<DataTable[], FSharpList<ctInDbFormat>>.FromConverter(dts => SeqModule.ToList(new sqlServerInterop.CtRowSequence(dts[0], syncFolders, new Dictionary<int, ctInDbFormat>(), null, null, null, null, 0, null, 0, null))));
        Misc.failIfNoAuth(outInt(r.Item2, new IsNoAuthParameter()));
        return r.Item1;
    }

    /// <summary>The descriptions of the user's URLs equivalent to this one (the same URL, already stored).</summary>
    public static FSharpList<string> urlsWithSameUrlAndOwner(string url)
    {
        userData uid = Misc.getUid();
        return sqlServerInterop.ccr(FSharpFunc<tabblesEntities, FSharpList<string>>.FromConverter(dd =>
        {
            int? noAuth = null;
            var l = dd.getEquivalentUrlDescription(url, uid.udUserName, uid.udPassword, ref noAuth).Select(x => x.description).ToList();
            Misc.failIfNoAuth(noAuth);
            return ListModule.OfSeq(l);
        }));
    }

    static Dictionary<phTabble, initTabbleElementData> initDataOfTables(DataTable[] dts)
    {
        var d = new Dictionary<phTabble, initTabbleElementData>();
        foreach (DataRow row in dts[0].Rows)
        {
            FSharpOption<logicalTabbleWithInitData> x = sqlServerInterop.tabbleInitDataOfDataRow(row);
            if (x != null) d[x.Value.ltiLt] = x.Value.ltiDat;
        }
        return d;
    }

    /// <summary>The tabbles of the user's workspace, with their elements' data.</summary>
    public static Dictionary<phTabble, initTabbleElementData> getTabblesInWorkspace<a>(bool showTagsOfSubordinateUsers, int idUser)
    {
        var r = sqlServerInterop.ccrSp("getTabblesInWorkspace", ListModule.Take(3, authParams(Misc.getUid())), FSharpList<Tuple<string, FSharpFunc<DataTable, Unit>>>.Empty,
            FSharpFunc<DataTable[], Dictionary<phTabble, initTabbleElementData>>.FromConverter(initDataOfTables));
        Misc.failIfNoAuth(outInt(r.Item2, new IsNoAuthParameter()));
        return r.Item1;
    }

    /// <summary>The children of a tag, with their elements' data; other tabbles have no children in the database.</summary>
    public static Dictionary<phTabble, initTabbleElementData> getInitDataOfAllChildren(bool showTagsOfSubordinateUsers, phTabble parentTabble, int idUser)
    {
        if (!(parentTabble is phTabble.Pts pts && pts.Item is physicalTabbleSet.PtsTag t))
            return new Dictionary<phTabble, initTabbleElementData>();
        var pars = ListModule.Append(ListModule.Take(3, authParams(Misc.getUid())), ListModule.OfSeq(new[] { new SqlParameter("@tagName", t.Item.pgName), new SqlParameter("@tagIdOwner", t.Item.pgIdOwner) }));
        var r = sqlServerInterop.ccrSp("getTabblesChildrenOfTagWithInitData", pars, FSharpList<Tuple<string, FSharpFunc<DataTable, Unit>>>.Empty,
            FSharpFunc<DataTable[], Dictionary<phTabble, initTabbleElementData>>.FromConverter(initDataOfTables));
        Misc.failIfNoAuth(outInt(r.Item2, new IsNoAuthParameter()));
        return r.Item1;
    }

    /// <summary>The user's own workspace, favorites and computer tabbles can never be deleted.</summary>
    public static bool si_può_eliminare(phTabble ak, userData uid)
    {
        return !(ak.Equals(uid.udWorkspaceTabble) || ak.Equals(uid.udFavoritesTabble) || ak.Equals(uid.udComputerTabble));
    }

    /// <summary>
    /// Deletes one tabble and the rules that use it, and adds the outcome to the accumulator:
    /// rules deleted, tabbles refused (@noPermission 1), tabbles whose tag may not be edited
    /// (@noPermission 2), tabbles deleted.
    /// </summary>
    public static Tuple<int, FSharpList<phTabble>, FSharpList<phTabble>, FSharpList<phTabble>> delete_one_tabble(userData uid, phTabble akToDel, int rulesDeleted, FSharpList<phTabble> noPermission, FSharpList<phTabble> noPermissionToEditTag, FSharpList<phTabble> deleted)
    {
        object[] o = sqlServerInterop.objArrOfAk(0, akToDel);
        Tuple<int, int> res = sqlServerInterop.ccr(FSharpFunc<tabblesEntities, Tuple<int, int>>.FromConverter(dd =>
        {
            int? rules = null, tbId = null, noAuth = null, noPerm = null;
            dd.deleteTabbleAndRelatedRules((string)o[1], (int?)o[2], (string)o[3], (int?)o[5], (string)o[4], (string)o[6], (int?)o[7], ref rules, ref tbId, uid.udUserName, uid.udPassword, ref noAuth, ref noPerm);
            Misc.failIfNoAuth(noAuth);
            return Tuple.Create(rules ?? 0, noPerm ?? 0);
        }));
        if (res.Item2 == 1)
            return Tuple.Create(rulesDeleted, FSharpList<phTabble>.Cons(akToDel, noPermission), noPermissionToEditTag, deleted);
        if (res.Item2 == 2)
            return Tuple.Create(rulesDeleted, noPermission, FSharpList<phTabble>.Cons(akToDel, noPermissionToEditTag), deleted);
        return Tuple.Create(rulesDeleted + res.Item1, noPermission, noPermissionToEditTag, FSharpList<phTabble>.Cons(akToDel, deleted));
    }

    /// <summary>Whether tagging leaves out the tags the user may not use (the others are still added) or refuses the whole tagging.</summary>
    [Serializable]
    public sealed class skipTags
    {
        public readonly int Tag;
        private skipTags(int tag) { Tag = tag; }
        public static readonly skipTags SkipTagsForWhichIDontHavePermission = new skipTags(0);
        public static readonly skipTags DoNotSkipTags = new skipTags(1);
    }

    /// <summary>
    /// Tags the items (folders without their contents). The database answers @error 1 when one
    /// tag may not be used (its name in @tagDenied), 2 when the user may not tag, 3 when a path
    /// is too long for the database; otherwise the items that got a new tag and the tags that
    /// were already in the database.
    /// </summary>
    public static tagResult dbTagCtsWithoutDescendants<a>(string caller, skipTags skip, a user, FSharpList<ctInDbFormat> cts, FSharpList<phTag> tags)
    {
        Misc.myLog.printDisp.Invoke("dbTagCtsWithoutDescendants (" + caller + ")");
        userData uid = (object)user as userData ?? Misc.getUid();
        var pars = ListModule.Append(authParams(uid), ListModule.OfSeq(new[] { sqlServerInterop.outParam("@tagDenied", SqlDbType.NVarChar), new SqlParameter("@skipTagsWithoutPermission", skip.Tag == 0) }));
        var tables = ListModule.Append(tvp("@tags", tagsTable(tags)), tvp("@cts", new AddColumnsAndRowsAction(cts)));
        var r = sqlServerInterop.ccrSp("tagCts", pars, tables, FSharpFunc<DataTable[], Tuple<FSharpList<ctInDbFormat>, FSharpList<phTag>>>.FromConverter(dts =>
            Tuple.Create(sqlServerInterop.ctsOfDataTables(dts), sqlServerInterop.phTagOfDataTables(dts.Skip(1).ToArray()))));
        Misc.failIfNoAuth(outInt(r.Item2, new IsNoAuthParamAlt()));
        switch (outInt(r.Item2, new IsErrorParam()))
        {
            case 1: return tagResult.NewNotTagged_TagWithoutPermission((string)ListModule.Find(FSharpFunc<SqlParameter, bool>.FromConverter(p => p.ParameterName == "@tagDenied"), r.Item2).Value);
            case 2: return tagResult._unique_NotTagged_DenyTag;
            case 3: return tagResult._unique_NotTagged_filePathTooLongForDb;
            default:
                Tabbles_logic.callPlugins<TabblesApi.IEventListener>("onCtsTagged", l => l.onCtsTagged(cts, tags));
                return tagResult.NewTagged(r.Item1.Item1, r.Item1.Item2);
        }
    }

    /// <summary>Tags the items with all the tags, or not at all when one of them may not be used.</summary>
    public static tagResult tagCtsInDbAndQueueForAddingMetadata(string caller, FSharpList<ctInDbFormat> cts, FSharpList<phTag> tags)
    {
        return dbTagCtsWithoutDescendants(caller, skipTags.DoNotSkipTags, Misc.getUid(), cts, tags);
    }

    /// <summary>Whether a path change is a move or a rename.</summary>
    [Serializable]
    public sealed class movedOrRenamed
    {
        public readonly int Tag;
        private movedOrRenamed(int tag) { Tag = tag; }
        public static readonly movedOrRenamed MorMoved = new movedOrRenamed(0);
        public static readonly movedOrRenamed MorRenamed = new movedOrRenamed(1);
    }

    /// <summary>One stored item whose path changes: old path and disk, new path and disk, and whether it is a folder.</summary>
    [Serializable]
    public sealed class pathChanged
    {
        public readonly string OldPath, OldDiskId, NewPath, NewDiskId;
        public readonly bool IsDir;
        public pathChanged(sqlServerInterop.pathUpdated pu)
        {
            OldPath = pu.oldPath; OldDiskId = pu.oldDiskId; NewPath = pu.newPath; NewDiskId = pu.newDiskId; IsDir = pu.isDir;
        }
    }

    /// <summary>The items whose path changes (changed), and how many would get a path too long (tooLong; nothing changes then).</summary>
    [Serializable]
    public sealed class resultUpdatePathOfFolderAndDescendants
    {
        internal readonly FSharpList<pathChanged> changed;
        internal readonly int tooLong;
        public resultUpdatePathOfFolderAndDescendants(FSharpList<pathChanged> changed, int tooLong) { this.changed = changed; this.tooLong = tooLong; }
    }

    /// <summary>Outcome of moving one stored file: moved, or not in the database.</summary>
    [Serializable]
    public sealed class moveFileInDbResult
    {
        public readonly int Tag;
        private moveFileInDbResult(int tag) { Tag = tag; }
        public static readonly moveFileInDbResult MfrMoved = new moveFileInDbResult(0);
        public static readonly moveFileInDbResult MfrNotInDb = new moveFileInDbResult(1);
    }

    /// <summary>
    /// Changes the stored path of a folder and of everything stored under it (rows oldPath,
    /// oldDiskId, newPath, newDiskId, isDir). With simulate the database changes nothing and only
    /// lists what would change.
    /// </summary>
    public static resultUpdatePathOfFolderAndDescendants dbUpdatePathOfFolderAndDescendants(movedOrRenamed mor, Misc.pathAndDiskId oldPath, Misc.pathAndDiskId newPath, bool simulate)
    {
        var pars = ListModule.Append(ListModule.Take(3, authParams(Misc.getUid())), ListModule.OfSeq(new[] {
            new SqlParameter("@pathOld", oldPath.path), new SqlParameter("@diskIdOld", oldPath.diskId), new SqlParameter("@pathNew", newPath.path),
            new SqlParameter("@diskIdNew", newPath.diskId), new SqlParameter("@moved", mor.Tag == 0), new SqlParameter("@simulate", simulate),
            sqlServerInterop.outParam("@tooLong", SqlDbType.Int) }));
        var r = sqlServerInterop.ccrSp("updatePathOfFolderAndDescendants", pars, FSharpList<Tuple<string, FSharpFunc<DataTable, Unit>>>.Empty,
            FSharpFunc<DataTable[], FSharpList<pathChanged>>.FromConverter(dts => ListModule.OfSeq(
                SeqModule.ToList(new sqlServerInterop.PathUpdatedSequence(dts[0], null, null, 0, null)).Where(x => x != null).Select(x => new pathChanged(x.Value)))));
        Misc.failIfNoAuth(outInt(r.Item2, new IsNoAuthParam()));
        return new resultUpdatePathOfFolderAndDescendants(r.Item1, outInt(r.Item2, FSharpFunc<SqlParameter, bool>.FromConverter(p => p.ParameterName == "@tooLong")));
    }

    /// <summary>
    /// Takes a tabble out of a tag. The database answers @error 1 when the workspace is its only
    /// parent, 2 when the tabble, 3 when the tag no longer exists; otherwise @removed tells whether
    /// it was taken out (if not, the workspace is its only parent), and @movedToWorkspace that it
    /// went to the workspace, having no other parent left, which the user is told.
    /// </summary>
    public static resultRemoveTabblesFromParent uiRemoveTabbleFromParent(phTabble child, phTag parentTag, int idUser)
    {
        var tables = ListModule.Append(tvp("@child", new AddLogicalTabbleRow(child)), tvp("@parent", new AddPhysicalTagRow(parentTag)));
        var pars = ListModule.Append(authParams(Misc.getUid()), ListModule.OfSeq(new[] { sqlServerInterop.outParam("@removed", SqlDbType.Bit), sqlServerInterop.outParam("@movedToWorkspace", SqlDbType.Bit) }));
        var r = sqlServerInterop.ccrSp("removeTabbleFromParent", pars, tables, new EmptyObjectList());
        Misc.failIfNoAuth(outInt(r.Item2, new IsNoAuthParamAlt()));
        switch (outInt(r.Item2, new IsErrorParam()))
        {
            case 1: return resultRemoveTabblesFromParent.RrtNotDoneWorkspaceIsTheOnlyParent;
            case 2: return resultRemoveTabblesFromParent.RrtChildNoLongerExists;
            case 3: return resultRemoveTabblesFromParent.RrtParentNoLongerExists;
            default:
                if (!(ListModule.Find(new IsRemovedParam(), r.Item2).Value is true))
                    return resultRemoveTabblesFromParent.RrtNotDoneWorkspaceIsTheOnlyParent;
                return resultRemoveTabblesFromParent.NewRrtDone(ListModule.Find(new IsMovedToWorkspaceParam(), r.Item2).Value is true ? FSharpOption<string>.Some(BelmeVan.Resource1.tabbleMovedToWorkspace) : null);
        }
    }

    /// <summary>
    /// The user's data for a name and password (None when they are not a user's), with the
    /// database version. The licence comes from the stored activation key, through
    /// Licensing.serial_parse; without a valid key the user has the trial.
    /// </summary>
    public static Misc.maybeUserCanceled<FSharpOption<Tuple<int?, userData>>> getUserDataAndDbVersion(string username, string pwd)
    {
        FSharpOption<Tuple<int?, userData>> res = sqlServerInterop.ccr(FSharpFunc<tabblesEntities, FSharpOption<Tuple<int?, userData>>>.FromConverter(dd =>
        {
            int? noAuth = null;
            getFixedUserDataResult f = dd.getFixedUserData(username, pwd, ref noAuth).FirstOrDefault();
            if (noAuth.HasValue && noAuth.Value != 0 || f == null)
                return null;
            var ws = new phTag(f.wsTagName, f.uid);
            var fav = new phTag(f.favTagName, f.uid);
            var comp = new phTag(f.compTagName, f.uid);
            FSharpOption<dataThatOnlyExistWithActivationKeySpecified> dto = null;
            tabbles_version_you_have_bought lic = tabbles_version_you_have_bought.Tv_trial;
            if (f.activation_key != null)
            {
                dto = FSharpOption<dataThatOnlyExistWithActivationKeySpecified>.Some(new dataThatOnlyExistWithActivationKeySpecified(f.activation_key, f.windows_username,
                    ListModule.OfSeq(new[] { f.machine_name1, f.machine_name2, f.machine_name3 }.Where(m => m != null))));
                if (Licensing.serial_parse(f.activation_key) is Misc.serial_parse_result.Spr_good g)
                    lic = g.Item;
            }
            var ud = new userData(f.uid, tabbleOfTag(ws), tabbleOfTag(fav), tabbleOfTag(comp), new color(f.colGenR, f.colGenG, f.colGenB, null), ws, comp, fav,
                f.colGenId, f.email, f.colCompId, username, pwd, dto, lic, f.special_overlay_is_enabled ?? false);
            return FSharpOption<Tuple<int?, userData>>.Some(Tuple.Create(f.dbVersion, ud));
        }));
        return Misc.maybeUserCanceled<FSharpOption<Tuple<int?, userData>>>.NewUserDidNotCancel(res);
    }

    static phTabble tabbleOfTag(phTag t) { return phTabble.NewPts(physicalTabbleSet.NewPtsTag(t)); }

    /// <summary>
    /// The first tabble, among the given ones and their descendants in the quick dialog's tree,
    /// whose name contains the typed text (ignoring case, as the dialog highlights it); None when
    /// there is none. Each tabble is visited once, so cycles of sub-tags end.
    /// </summary>
    public static FSharpOption<phTabble> tabbleMatchesTextFilterRec<a>(CancellationToken canc, Misc.suggestedTabblesComputationResult tree, string pat, Misc.matching_criterion mc, FSharpList<phTabble> frontier, FSharpList<phTabble> visited, int idUser)
    {
        var seen = new HashSet<phTabble>(visited);
        var todo = new Queue<phTabble>(frontier);
        while (todo.Count > 0)
        {
            canc.ThrowIfCancellationRequested();
            phTabble ak = todo.Dequeue();
            if (!seen.Add(ak)) continue;
            if (tree.initDataOf.TryGetValue(ak, out initTabbleElementData d) && d.uiuName.IndexOf(pat, StringComparison.CurrentCultureIgnoreCase) >= 0)
                return FSharpOption<phTabble>.Some(ak);
            if (tree.childrenOf.TryGetValue(ak, out FSharpSet<phTabble> ch))
                foreach (phTabble c in ch) todo.Enqueue(c);
        }
        return null;
    }

    /// <summary>The tabbles an item is in, with their elements' data, its file type's tabble included.</summary>
    public static FSharpList<logicalTabbleWithInitData> getTabblesOfCtIncludingFextensionWithData(string caller, ctInDbFormat ct, userData uid)
    {
        Misc.myLog.printDisp.Invoke("getTabblesOfCtIncludingFextensionWithData (" + caller + ")");
        var r = sqlServerInterop.ccrSp("getTabblesOfCtIncludingFextensionWithData", ListModule.Take(3, authParams(uid)),
            tvp("@cts", new AddColumnsAndRowsAction(FSharpList<ctInDbFormat>.Cons(ct, FSharpList<ctInDbFormat>.Empty))),
            FSharpFunc<DataTable[], FSharpList<logicalTabbleWithInitData>>.FromConverter(dts => ListModule.OfSeq(dts[0].Rows.Cast<DataRow>()
                .Select(sqlServerInterop.tabbleInitDataOfDataRow).Where(x => x != null).Select(x => x.Value))));
        Misc.failIfNoAuth(outInt(r.Item2, new IsNoAuthParameter()));
        return r.Item1;
    }

    /// <summary>
    /// Stores the SHA-1 of a file's content with its record, so the file can be found again after
    /// it is moved outside the program; a stored hash is kept unless overwriting is asked. The
    /// record is already at its new place, so the previous path is not needed.
    /// </summary>
    public static void setFileSha(string oldPathInDbFormat, fileInDbFormat fi, bool forceOverwriteIfPresent)
    {
        FSharpOption<string> full = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(fi.fiDiskId, fi.fiPathInDbFormat);
        if (full == null || fi.fiIsDir || !System.IO.File.Exists(full.Value))
            return;
        string sha;
        using (var f = System.IO.File.OpenRead(full.Value))
        using (var h = System.Security.Cryptography.SHA1.Create())
            sha = BitConverter.ToString(h.ComputeHash(f)).Replace("-", "");
        var pars = ListModule.Append(ListModule.Take(3, authParams(Misc.getUid())), ListModule.OfSeq(new[] {
            new SqlParameter("@path", fi.fiPathInDbFormat), new SqlParameter("@diskId", fi.fiDiskId), new SqlParameter("@sha", sha),
            new SqlParameter("@forceOverwriteIfPresent", forceOverwriteIfPresent) }));
        var r = sqlServerInterop.ccrSp("setFileSha", pars, FSharpList<Tuple<string, FSharpFunc<DataTable, Unit>>>.Empty, new EmptyObjectList());
        Misc.failIfNoAuth(outInt(r.Item2, new IsNoAuthParam()));
    }
}
