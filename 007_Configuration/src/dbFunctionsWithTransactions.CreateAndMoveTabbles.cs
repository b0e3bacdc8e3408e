using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static Tabbles_decl;

public static partial class dbFunctionsWithTransactions
{
    /// <summary>Creates a tag, folder shortcut or file-type tabble with the given palette colour, under the workspace or the favourites.</summary>
    public static createTabbleRes createTabble(logiTabble tabbleDescription, int? idColor, parent parent)
    {
        var res = sqlServerInterop.ccr(new CreateTabbleFunction(tabbleDescription, idColor, parent));
        var ok = res as createTabbleRes.CtrOk;
        if (ok != null)
            Tabbles_logic.callPlugins<TabblesApi.IEventListener>("onAkCreated", l => l.onAkCreated(ok.Item.Item1));
        return res;
    }

    /// <summary>
    /// Moves (or copies) tabbles into the tabble akParent. @children holds the tabbles, @oldParents
    /// the tags each one is taken out of when moving (pos = the child's pos). The first result set
    /// has one row per child: pos, result (0 moved, 1 would make a loop, 2 dropped on itself, 3 a
    /// file type made on the fly, 4 the parent, 5 the child no longer exists), childMustBeUpdated,
    /// parentGainedSomeChild; the second the tabbles (pos = the child's) that lost their last child.
    /// </summary>
    public static FSharpList<moveOrCopyTabblesResult> moveOrCopyTabbles(phTabble akParent, FSharpList<akAndParent> children, bool copy)
    {
        var ch = new List<akAndParent>(children);
        var pars = ListModule.Append(authParams(Misc.getUid()), ListModule.OfSeq(new[] { new SqlParameter("@copy", copy) }));
        var tables = ListModule.OfSeq(new[] {
            Tuple.Create("@parent", (FSharpFunc<DataTable, Unit>)new AddLogicalTabbleRow(akParent)),
            Tuple.Create("@children", (FSharpFunc<DataTable, Unit>)new TableFiller(ListModule.Map(FSharpFunc<akAndParent, phTabble>.FromConverter(c => c.apAk), children))),
            Tuple.Create("@oldParents", FSharpFunc<DataTable, Unit>.FromConverter(dt =>
            {
                sqlServerInterop.datatableAddColumnsForLogicalTabble(dt);
                for (int i = 0; i < ch.Count; i++)
                {
                    labParentsForMoving p = ch[i].apParent;
                    IEnumerable<phTabble> olds = p is labParentsForMoving.LpSingleLab s ? new[] { phTabble.NewPts(physicalTabbleSet.NewPtsTag(s.Item)) }
                        : p is labParentsForMoving.LpAtb a ? (IEnumerable<phTabble>)a.Item : new phTabble[0];
                    foreach (phTabble o in olds)
                        dt.Rows.Add(sqlServerInterop.objArrOfAk(i, o));
                }
                return null;
            })) });
        var r = sqlServerInterop.ccrSp("moveOrCopyTabbles", pars, tables, FSharpFunc<DataTable[], FSharpList<moveOrCopyTabblesResult>>.FromConverter(dts =>
        {
            var res = new List<moveOrCopyTabblesResult>();
            foreach (DataRow row in dts[0].Rows)
            {
                int pos = (int)row["pos"];
                phTabble child = ch[pos].apAk;
                switch ((int)row["result"])
                {
                    case 0:
                        var lost = new List<phTabble>();
                        if (dts.Length > 1)
                            foreach (DataRow l in dts[1].Rows)
                                if ((int)l["pos"] == pos) lost.Add(sqlServerInterop.phTabbleOfDataRow(l));
                        res.Add(moveOrCopyTabblesResult.NewMocrTabbleMoved(new tabbleMovedInfo(child, (bool)row["childMustBeUpdated"], (bool)row["parentGainedSomeChild"], ListModule.OfSeq(lost))));
                        break;
                    case 1: res.Add(moveOrCopyTabblesResult.NewMocrTabbleCausesLoop(child)); break;
                    case 2: res.Add(moveOrCopyTabblesResult.NewMocrTabbleIgnoredDroppedOnItself(child)); break;
                    case 3: res.Add(moveOrCopyTabblesResult.NewMocrTabbleIgnoredWasExtensionOnTheFly(child)); break;
                    case 4: res.Add(moveOrCopyTabblesResult.MocrParentDoesNotExistAnymore); break;
                    default: res.Add(moveOrCopyTabblesResult.MocrChildDoesNotExistAnymore); break;
                }
            }
            return ListModule.OfSeq(res);
        }));
        Misc.failIfNoAuth(outInt(r.Item2, new IsNoAuthParam()));
        return r.Item1;
    }
}
