using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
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
            default: return untagResultSingleFile.NewUrOk(r.Item1);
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
        internal readonly bool jba;
        internal readonly FSharpList<phTag> jbb;
        public onAksModifiedInDbUpdateDesktopAndFpsData(bool inWorkspace, FSharpList<phTag> parentTags) { jba = inWorkspace; jbb = parentTags; }
    }

    public static onAksModifiedInDbUpdateDesktopAndFpsData onAksModifiedInDbUpdateDesktopAndFpsGetData<a>(phTabble ak, int idUser)
    {
        userData uid = Misc.getUid();
        var r = sqlServerInterop.ccrSp("getParentTagsOfTabble", ListModule.Take(3, authParams(uid)), tvp("@tabbles", new TableFiller(FSharpList<phTabble>.Cons(ak, FSharpList<phTabble>.Empty))), new PhTagsFromTables());
        Misc.failIfNoAuth(outInt(r.Item2, new IsNoAuthParam()));
        return new onAksModifiedInDbUpdateDesktopAndFpsData(ListModule.Contains(uid.udWorkspaceTag, r.Item1), r.Item1);
    }
}
