using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static Tabbles_decl;

public static partial class dbFunctionsWithTransactions
{
    /// <summary>
    /// The items a file panel shows and the tabbles they suggest. Without cts from folders the
    /// database gives the items that are in every open tabble and whose name contains the filter;
    /// with them, it gives their tabbles, keeping only the items that are in every open tabble
    /// (the folder's items not in the database stay when no tabble is open besides the folder).
    /// One row per item and tabble (tabble columns null for an item without tabbles). The suggested
    /// tabbles are the items' tabbles that are not open. The rows carry the item's idCt; a copy on a
    /// disconnected synced disk that has connected clones is left out. A call made obsolete while
    /// the database worked gives CsreCallIsObsolete.
    /// </summary>
    public static computeSuggestedTabblesResult computeSuggestedTabblesAndCtsOfOpenTabbles(string caller, FSharpOption<FSharpFunc<Unit, bool>> isObsolete, FSharpOption<string> nameFilter, FSharpList<phTabble> openTabbles, FSharpOption<FSharpList<ctInDbFormat>> ctsFromFolders, bool showTagsOfSubordinateUsers)
    {
        Misc.myLog.printDisp.Invoke("computeSuggestedTabblesAndCtsOfOpenTabbles (" + caller + ")");
        FSharpList<ctInDbFormat> given = ctsFromFolders != null ? ctsFromFolders.Value : FSharpList<ctInDbFormat>.Empty;
        var pars = ListModule.Append(ListModule.Take(3, authParams(Misc.getUid())), ListModule.OfSeq(new[] {
            new SqlParameter("@showTagsOfSubordinateUsers", showTagsOfSubordinateUsers),
            new SqlParameter("@nameFilter", nameFilter != null ? (object)nameFilter.Value : DBNull.Value),
            new SqlParameter("@ctsGiven", ctsFromFolders != null) }));
        FSharpList<sqlServerInterop.syncFolder> syncFolders = getSyncFoldersOfUser(Misc.getUid());
        var r = sqlServerInterop.ccrSp("computeSuggestedTabblesAndCtsOfOpenTabbles", pars,
            ListModule.Append(tvp("@tabbles", new TableFiller(openTabbles)), tvp("@cts", new AddColumnsAndRowsAction(given))),
            FSharpFunc<DataTable[], DataTable>.FromConverter(dts => dts[0]));
        Misc.failIfNoAuth(outInt(r.Item2, new IsNoAuthParameter()));
        if (isObsolete != null && isObsolete.Value.Invoke(null))
            return computeSuggestedTabblesResult.CsreCallIsObsolete;
        var shown = new HashSet<ctInDbFormat>(new sqlServerInterop.CtRowSequence(r.Item1, syncFolders, new Dictionary<int, ctInDbFormat>(), null, null, null, null, 0, null, 0, null), HashIdentity.Structural<ctInDbFormat>());

        var tabblesOfCt = new Dictionary<ctInDbFormat, List<logicalTabbleWithInitData>>(HashIdentity.Structural<ctInDbFormat>());
        if (openTabbles.IsEmpty)
            foreach (ctInDbFormat ct in given) tabblesOfCt[ct] = new List<logicalTabbleWithInitData>();
        var suggested = new Dictionary<phTabble, logicalTabbleWithInitData>(HashIdentity.Structural<phTabble>());
        foreach (DataRow row in r.Item1.Rows)
        {
            ctInDbFormat ct = sqlServerInterop.ctOfDataRow(row);
            if (!shown.Contains(ct)) continue;
            List<logicalTabbleWithInitData> l;
            if (!tabblesOfCt.TryGetValue(ct, out l)) tabblesOfCt[ct] = l = new List<logicalTabbleWithInitData>();
            FSharpOption<logicalTabbleWithInitData> t = sqlServerInterop.tabbleInitDataOfDataRow(row);
            if (t == null) continue;
            l.Add(t.Value);
            if (!openTabbles.Contains(t.Value.ltiLt)) suggested[t.Value.ltiLt] = t.Value;
        }
        var cts = new Dictionary<ctInDbFormat, FSharpList<logicalTabbleWithInitData>>(HashIdentity.Structural<ctInDbFormat>());
        foreach (var kv in tabblesOfCt) cts[kv.Key] = ListModule.OfSeq(kv.Value);
        return computeSuggestedTabblesResult.NewCsreOk(new sqlServerInterop.suggestedTabblesAndCts1(
            new sqlServerInterop.suggestedTabblesCalculationOutputIntermediate(SetModule.OfSeq(suggested.Keys), suggested), cts));
    }

    /// <summary>The folders of every sync group of the user (procedure getFoldersInSyncGroup, group by group).</summary>
    public static FSharpList<sqlServerInterop.syncFolder> getSyncFoldersOfUser(userData uid)
    {
        var folders = new List<sqlServerInterop.syncFolder>();
        foreach (string g in sync.syncGroups(uid, "%%").Select(gr => gr.name))
        {
            var r = sqlServerInterop.ccrSp("getFoldersInSyncGroup", ListModule.Append(ListModule.Take(3, authParams(uid)), ListModule.OfSeq(new[] {
                new SqlParameter("@groupName", g), sqlServerInterop.outParam("@groupOwnerName", SqlDbType.NVarChar), sqlServerInterop.outParam("@groupOwnerId", SqlDbType.Int) })),
                FSharpList<Tuple<string, FSharpFunc<DataTable, Unit>>>.Empty,
                FSharpFunc<DataTable[], FSharpList<sqlServerInterop.syncFolder>>.FromConverter(dts => SeqModule.ToList(new sqlServerInterop.SyncFolderSequence(dts[0], null, null, 0, null))));
            Misc.failIfNoAuth(outInt(r.Item2, new IsNoAuthParameter()));
            folders.AddRange(r.Item1);
        }
        return ListModule.OfSeq(folders);
    }

    /// <summary>The tabbles the user put in favorites, with their elements' data.</summary>
    public static FSharpList<logicalTabbleWithInitData> getLogicalTabblesInFavTabble(int idUser)
    {
        return childrenWithData(Misc.getUid().udFavoritesTabble, idUser);
    }

    /// <summary>The tabbles under the user's computer tabble (its disks and folders), with their elements' data.</summary>
    public static FSharpList<logicalTabbleWithInitData> getLogicalTabblesInComputerTabble(int idUser)
    {
        return childrenWithData(Misc.getUid().udComputerTabble, idUser);
    }

    static FSharpList<logicalTabbleWithInitData> childrenWithData(phTabble parent, int idUser)
    {
        bool showSub = critSec(FSharpFunc<Unit, bool>.FromConverter(_ => Misc.gShowTagsOfSubordinateUsers));
        return ListModule.OfSeq(getInitDataOfAllChildren(showSub, parent, idUser).Select(kv => new logicalTabbleWithInitData(kv.Key, kv.Value)));
    }
}
