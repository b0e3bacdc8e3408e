using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Threading;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using BelmeVan;
using Db;
using static Tabbles_decl;

public static partial class sqlServerInterop
{
    /// <summary>What a retried call shows while the server does not answer: a popup (tag 0), or the "waiting for SQL Server" window (tag 1).</summary>
    [Serializable]
    public sealed class retryPopupLogic
    {
        public readonly int Tag;
        private retryPopupLogic(int tag) { Tag = tag; }
        public static readonly retryPopupLogic RplPopup = new retryPopupLogic(0);
        public static readonly retryPopupLogic RplWindowWaitingForSqlServer = new retryPopupLogic(1);
        public bool IsRplPopup => Tag == 0;
        public bool IsRplWindowWaitingForSqlServer => Tag == 1;
    }

    /// <summary>Outcome of retryOnSqlError: RsrOk (tag 0) holds the value; the thread became obsolete (1); two minutes passed (2).</summary>
    [Serializable]
    public class retrySqlResult<T>
    {
        public readonly int Tag;
        internal retrySqlResult(int tag) { Tag = tag; }
        public static readonly retrySqlResult<T> RsrThreadObsolete = new retrySqlResult<T>(1);
        public static readonly retrySqlResult<T> RsrMaxTimePassed = new retrySqlResult<T>(2);
        public static retrySqlResult<T> NewRsrOk(T item) { return new RsrOk(item); }
        public bool IsRsrOk => Tag == 0;
        public bool IsRsrThreadObsolete => Tag == 1;
        public bool IsRsrMaxTimePassed => Tag == 2;
        public class RsrOk : retrySqlResult<T>
        {
            public readonly T Item;
            internal RsrOk(T item) : base(0) { Item = item; }
        }
    }

    /// <summary>
    /// Opens the program's database with the connection string of the settings, runs f on it and
    /// retries it on the SQL errors that retryOnSqlError knows.
    /// </summary>
    public static T ccr<T>(FSharpFunc<tabblesEntities, T> f)
    {
        retrySqlResult<T> r = retryOnSqlError<T>(retryPopupLogic.RplPopup, false, null, new RunOnNewContext<T>(f));
        if (r is retrySqlResult<T>.RsrOk ok)
            return ok.Item;
        return fail2<T>("ccr: the database call ended without a result");
    }

    internal static string connectionString()
    {
        FSharpOption<string> cs = configFile.gConnectionString;
        return cs != null ? cs.Value : fail2<string>("no database connection string");
    }

    [Serializable]
    internal class RunOnNewContext<T> : FSharpFunc<Unit, T>
    {
        public FSharpFunc<tabblesEntities, T> f;
        internal RunOnNewContext(FSharpFunc<tabblesEntities, T> f) { this.f = f; }
        public override T Invoke(Unit unitVar)
        {
            using (var dd = new tabblesEntities(connectionString()))
                return f.Invoke(dd);
        }
    }

    /// <summary>
    /// Runs a stored procedure through ADO.NET (for table-valued and output parameters), inside
    /// the same retry as ccr. Each element of tables fills a fresh DataTable passed as the
    /// structured parameter of that name; read turns the result sets into the caller's value;
    /// the parameters, output values included, come back with it.
    /// </summary>
    public static Tuple<T, FSharpList<SqlParameter>> ccrSp<T>(string procName, FSharpList<SqlParameter> pars, FSharpList<Tuple<string, FSharpFunc<DataTable, Unit>>> tables, FSharpFunc<DataTable[], T> read)
    {
        return ccr<Tuple<T, FSharpList<SqlParameter>>>(FSharpFunc<tabblesEntities, Tuple<T, FSharpList<SqlParameter>>>.FromConverter(dd =>
        {
            var cmd = (SqlCommand)dd.Connection.CreateCommand();
            cmd.CommandText = procName;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 0;
            // Parameter objects belong to one command only: copies go in, so a retry can add them again.
            var copies = new List<SqlParameter>();
            foreach (SqlParameter p in pars)
            {
                var c = (SqlParameter)((ICloneable)p).Clone();
                copies.Add(c);
                cmd.Parameters.Add(c);
            }
            foreach (Tuple<string, FSharpFunc<DataTable, Unit>> t in tables)
            {
                var dt = new DataTable();
                t.Item2.Invoke(dt);
                cmd.Parameters.Add(new SqlParameter(t.Item1, SqlDbType.Structured) { Value = dt });
            }
            dd.Connection.Open();
            var dts = new List<DataTable>();
            using (SqlDataReader rd = cmd.ExecuteReader())
            {
                while (!rd.IsClosed)
                {
                    var dt = new DataTable();
                    dt.Load(rd);
                    dts.Add(dt);
                }
            }
            return new Tuple<T, FSharpList<SqlParameter>>(read.Invoke(dts.ToArray()), ListModule.OfSeq(copies));
        }));
    }

    /// <summary>An output parameter of the given SQL type, for ccrSp.</summary>
    public static SqlParameter outParam(string name, SqlDbType t)
    {
        return new SqlParameter(name, t) { Direction = ParameterDirection.Output, Size = t == SqlDbType.NVarChar ? -1 : 0 };
    }

    // The "server is down" popup: no tabble names, nothing to add, no action on click.
    [Serializable]
    internal class FirstPopupCallback : FSharpFunc<Unit, int>
    {
        public override int Invoke(Unit unitVar) { return 0; }
    }

    [Serializable]
    internal class FirstPopupOnClose : FSharpFunc<wnd_popup, Unit>
    {
        public override Unit Invoke(wnd_popup po) { return null; }
    }

    [Serializable]
    internal class FirstPopupOnCancel : FSharpFunc<Unit, Unit>
    {
        public override Unit Invoke(Unit unitVar) { return null; }
    }

    [Serializable] internal class SecondPopupCallback : FirstPopupCallback { }
    [Serializable] internal class SecondPopupOnClose : FirstPopupOnClose { }
    [Serializable] internal class SecondPopupOnCancel : FirstPopupOnCancel { }

    /// <summary>Opens the "waiting for SQL Server" window on the dispatcher, unless a result came meanwhile, and records it.</summary>
    [Serializable]
    internal class WaitingForSqlServerHandler<a> : FSharpFunc<Unit, Unit>
    {
        public FSharpRef<FSharpOption<retrySqlResult<a>>> res;
        public FSharpRef<FSharpOption<DispatcherObject>> wnd;
        internal WaitingForSqlServerHandler(FSharpRef<FSharpOption<retrySqlResult<a>>> res, FSharpRef<FSharpOption<DispatcherObject>> wnd)
        {
            this.res = res;
            this.wnd = wnd;
        }
        public override Unit Invoke(Unit unitVar)
        {
            if (res.contents == null && wnd.contents == null)
            {
                var w = new wndStartupSqlServerNotReady();
                wnd.contents = FSharpOption<DispatcherObject>.Some(w);
                w.Show();
            }
            return null;
        }
    }

    [Serializable]
    internal class CloseNotReadyWindow : FSharpFunc<Unit, Unit>
    {
        public DispatcherObject wnd;
        internal CloseNotReadyWindow(DispatcherObject wnd) { this.wnd = wnd; }
        public override Unit Invoke(Unit unitVar)
        {
            ((wndStartupSqlServerNotReady)wnd).Close();
            return null;
        }
    }

    // --- values of result rows ---

    /// <summary>A bit column may come back as bool, int or byte.</summary>
    public static bool boolOfObjIntOrByte(DataRow r, string col)
    {
        object o = r[col];
        if (o is bool b) return b;
        if (o is byte y) return y != 0;
        if (o is int i) return i != 0;
        return fail2<bool>("boolOfObjIntOrByte: column " + col + " holds " + (o == null ? "null" : o.GetType().Name));
    }

    static byte byteOr0(DataRow r, string col) { return r.IsNull(col) ? (byte)0 : (byte)r[col]; }

    public static FSharpOption<string> stringOptionOfObj(object o)
    {
        return o is string s ? FSharpOption<string>.Some(s) : null;
    }

    internal static FSharpOption<int> intOptionOfObj(object o)
    {
        return o is int i ? FSharpOption<int>.Some(i) : null;
    }

    public sealed partial class pathUpdated
    {
        internal string oldPath;
        internal string oldDiskId;
        internal string newPath;
        internal string newDiskId;
        internal bool isDir;
        public string puOldPath => oldPath;
        public string puOldDiskId => oldDiskId;
        public string puNewPath => newPath;
        public string puNewDiskId => newDiskId;
        public bool puIsDir => isDir;
    }

    /// <summary>Orders two moves field by field, in declaration order, with ordinal string comparison.</summary>
    public static int comparePathUpdated(pathUpdated a, pathUpdated b, System.Collections.IComparer comp)
    {
        int c = string.CompareOrdinal(a.oldPath, b.oldPath);
        if (c == 0) c = string.CompareOrdinal(a.oldDiskId, b.oldDiskId);
        if (c == 0) c = string.CompareOrdinal(a.newPath, b.newPath);
        if (c == 0) c = string.CompareOrdinal(a.newDiskId, b.newDiskId);
        if (c == 0) c = a.isDir.CompareTo(b.isDir);
        return c;
    }

    public static int comparePathUpdatedStructural(pathUpdated a, pathUpdated b, System.Collections.IComparer comp)
    {
        return comparePathUpdated(a, b, comp);
    }

    /// <summary>A row of moved paths (oldPath, oldDiskId, newPath, newDiskId, isDir); None when a path is missing.</summary>
    public static FSharpOption<pathUpdated> pathUpdatedOfDataRow(DataRow r)
    {
        if (r.IsNull("oldPath") || r.IsNull("newPath"))
            return null;
        return FSharpOption<pathUpdated>.Some(new pathUpdated((string)r["oldPath"], (string)r["oldDiskId"], (string)r["newPath"], (string)r["newDiskId"], boolOfObjIntOrByte(r, "isDir")));
    }

    public static phTag phTagOfDataRow(DataRow r)
    {
        return new phTag((string)r["tagName"], (int)r["tagIdOwner"]);
    }

    public static FSharpList<phTag> phTagOfDataTables(DataTable[] dts)
    {
        return dts.Length == 0 ? FSharpList<phTag>.Empty : SeqModule.ToList(new PhTagTableSequence(dts[0], null, null, 0, null));
    }

    /// <summary>A content item of a row: a file (fiPath, fiDiskId, fiIsDir), a URL (uUrl, uOwner, uDesc) or a generic (gCmdLine, gOwner, gDesc), as getAllCtsTaggedVisibleToUser returns them.</summary>
    public static ctInDbFormat ctOfDataRow(DataRow r)
    {
        if (!r.IsNull("fiPath"))
            return ctInDbFormat.NewCtFile(new fileInDbFormat((string)r["fiPath"], (string)r["fiDiskId"], boolOfObjIntOrByte(r, "fiIsDir")));
        if (!r.IsNull("uUrl"))
            return ctInDbFormat.NewCtUrl(new logicalUrl((string)r["uUrl"], (int)r["uOwner"], r.IsNull("uDesc") ? null : (string)r["uDesc"]));
        return ctInDbFormat.NewCtGen(new logicalGeneric((string)r["gCmdLine"], (int)r["gOwner"], r.IsNull("gDesc") ? null : (string)r["gDesc"]));
    }

    public static FSharpList<ctInDbFormat> ctsOfDataTables(DataTable[] dts)
    {
        return dts.Length == 0 ? FSharpList<ctInDbFormat>.Empty : SeqModule.ToList(new CtSequence(dts[0], null, null, 0, null));
    }

    /// <summary>The columns of a table-valued parameter of content items; objArrOfCt gives the values of one row, in the same order.</summary>
    public static void datatableAddColumnsForCt(DataTable dt)
    {
        dt.Columns.Add("pos", typeof(int));
        dt.Columns.Add("fiPath", typeof(string));
        dt.Columns.Add("fiDiskId", typeof(string));
        dt.Columns.Add("fiIsDir", typeof(bool));
        dt.Columns.Add("uUrl", typeof(string));
        dt.Columns.Add("uOwner", typeof(int));
        dt.Columns.Add("uDesc", typeof(string));
        dt.Columns.Add("gCmdLine", typeof(string));
        dt.Columns.Add("gOwner", typeof(int));
        dt.Columns.Add("gDesc", typeof(string));
    }

    public static object[] objArrOfCt(int i, ctInDbFormat ct)
    {
        if (ct is ctInDbFormat.CtFile f)
            return new object[] { i, f.Item.fiPathInDbFormat, f.Item.fiDiskId, f.Item.fiIsDir, null, null, null, null, null, null };
        if (ct is ctInDbFormat.CtUrl u)
            return new object[] { i, null, null, null, u.Item.luUrl, u.Item.luIdUserOwner, u.Item.luDesc, null, null, null };
        var g = (ctInDbFormat.CtGen)ct;
        return new object[] { i, null, null, null, null, null, null, g.Item.lgCommandLine, g.Item.lgIdUserOwner, g.Item.lgDesc };
    }

    /// <summary>A tabble of a row, from the columns of the tabble queries: a tag, a folder shortcut, a file type, "is a folder", "is tagged" or "is a URL".</summary>
    public static phTabble phTabbleOfDataRow(DataRow r)
    {
        if (!r.IsNull("tagName"))
            return phTabble.NewPts(physicalTabbleSet.NewPtsTag(phTagOfDataRow(r)));
        if (!r.IsNull("fshPath"))
            return phTabble.NewPts(physicalTabbleSet.NewPtsFolder(new logicalFolderShortcut((string)r["fshDiskId"], (string)r["fshPath"], (int)r["fshIdOwner"], r.IsNull("fshName") ? null : (string)r["fshName"])));
        if (!r.IsNull("extExt"))
            return phTabble.NewPtw(physicalTabbleWhere.NewPtwExtensionIs(logicalFileType.NewLftFile(new logicalExt((string)r["extExt"], (int)r["extIdOwner"]))));
        if (!r.IsNull("isAFolderIdOwner"))
            return phTabble.NewPtw(physicalTabbleWhere.NewPtwExtensionIs(logicalFileType.NewLftFolder((int)r["isAFolderIdOwner"])));
        if (!r.IsNull("isTaggedIdOwner"))
            return phTabble.NewPts(physicalTabbleSet.NewPtsIsTagged((int)r["isTaggedIdOwner"]));
        return phTabble.NewPts(physicalTabbleSet.NewPtsIsUrl((int)r["isUrlIdOwner"]));
    }

    public static FSharpList<phTabble> phTabbleOfDataTables(DataTable[] dts)
    {
        var l = new List<phTabble>();
        if (dts.Length > 0)
            foreach (DataRow r in dts[0].Rows)
                l.Add(phTabbleOfDataRow(r));
        return ListModule.OfSeq(l);
    }

    /// <summary>The columns of a table-valued parameter of tabbles, in the order of objArrOfAk.</summary>
    public static void datatableAddColumnsForLogicalTabble(DataTable dt)
    {
        dt.Columns.Add("pos", typeof(int));
        dt.Columns.Add("tagName", typeof(string));
        dt.Columns.Add("tagIdOwner", typeof(int));
        dt.Columns.Add("fshPath", typeof(string));
        dt.Columns.Add("fshDiskId", typeof(string));
        dt.Columns.Add("fshIdOwner", typeof(int));
        dt.Columns.Add("extExt", typeof(string));
        dt.Columns.Add("extIdOwner", typeof(int));
        dt.Columns.Add("isAFolderIdOwner", typeof(int));
        dt.Columns.Add("isTaggedIdOwner", typeof(int));
        dt.Columns.Add("isUrlIdOwner", typeof(int));
    }

    public static object[] objArrOfAk(int i, phTabble ak)
    {
        var o = new object[11];
        o[0] = i;
        if (ak is phTabble.Pts pts)
        {
            physicalTabbleSet s = pts.Item;
            if (s is physicalTabbleSet.PtsTag t) { o[1] = t.Item.pgName; o[2] = t.Item.pgIdOwner; }
            else if (s is physicalTabbleSet.PtsFolder f) { o[3] = f.Item.lfPathInDbFormat; o[4] = f.Item.lfDiskId; o[5] = f.Item.lfIdUserOwner; }
            else if (s is physicalTabbleSet.PtsIsTagged it) o[9] = it.Item;
            else if (s is physicalTabbleSet.PtsIsUrl iu) o[10] = iu.Item;
            return o;
        }
        if (((phTabble.Ptw)ak).Item is physicalTabbleWhere.PtwExtensionIs e)
        {
            if (e.Item is logicalFileType.LftFile lf) { o[6] = lf.Item.lfeExt; o[7] = lf.Item.lfeIdUserOwner; }
            else o[8] = ((logicalFileType.LftFolder)e.Item).Item;
            return o;
        }
        return fail2<object[]>("objArrOfAk: this tabble has no row form");
    }

    /// <summary>A group, as the group lists of the supervisor's window read it (column name).</summary>
    [Serializable]
    public sealed class groupInfoForSupervisor
    {
        internal string name;
        public string gisName => name;
        public groupInfoForSupervisor(string gisName) { name = gisName; }
    }

    internal static groupInfoForSupervisor groupInfoOfDataRow(DataRow r)
    {
        return new groupInfoForSupervisor((string)r["name"]);
    }

    /// <summary>A user under a supervisor (columns id, name of getUsersOfWhichYouAreSupervisor).</summary>
    [Serializable]
    public sealed class userInfoForSupervisor
    {
        internal int id;
        internal string name;
        public int uisId => id;
        public string uisName => name;
        public userInfoForSupervisor(int uisId, string uisName) { id = uisId; name = uisName; }
    }

    [Serializable]
    public sealed class usersInfoForSupervisor
    {
        internal FSharpList<userInfoForSupervisor> users;
        public FSharpList<userInfoForSupervisor> uisUsers => users;
        public usersInfoForSupervisor(FSharpList<userInfoForSupervisor> uisUsers) { users = uisUsers; }
    }

    /// <summary>The first step of the suggested-tabbles computation: every suggested tabble, and the init data of each.</summary>
    [Serializable]
    public sealed class suggestedTabblesCalculationOutputIntermediate : IEquatable<suggestedTabblesCalculationOutputIntermediate>, System.Collections.IStructuralEquatable
    {
        internal FSharpSet<phTabble> nodes;
        internal Dictionary<phTabble, logicalTabbleWithInitData> dat;
        public FSharpSet<phTabble> stcoiAllSuggestedNodes => nodes;
        public Dictionary<phTabble, logicalTabbleWithInitData> stcoiTabbleWithInitDataOfTabble => dat;
        public suggestedTabblesCalculationOutputIntermediate(FSharpSet<phTabble> stcoiAllSuggestedNodes, Dictionary<phTabble, logicalTabbleWithInitData> stcoiTabbleWithInitDataOfTabble)
        {
            nodes = stcoiAllSuggestedNodes;
            dat = stcoiTabbleWithInitDataOfTabble;
        }
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            return LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, nodes);
        }
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            return obj is suggestedTabblesCalculationOutputIntermediate o && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, nodes, o.nodes) && dat == o.dat;
        }
        public bool Equals(suggestedTabblesCalculationOutputIntermediate o) { return Equals(o, LanguagePrimitives.GenericEqualityComparer); }
        public override bool Equals(object o) { return Equals(o, LanguagePrimitives.GenericEqualityComparer); }
        public override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
    }

    /// <summary>
    /// True for a file of a synchronized folder whose disk is not connected, when the same
    /// relative path is reachable on a connected disk of another synchronized folder.
    /// </summary>
    public static bool ctIsDisconnectedAndHasConnectedClones(FSharpList<syncFolder> syncFolders, ctInDbFormat ct)
    {
        if (!(ct is ctInDbFormat.CtFile f))
            return false;
        fileInDbFormat fi = f.Item;
        foreach (syncFolder sf in ListModule.Filter(new SyncFolderMatchFilter(fi), syncFolders))
        {
            if (Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(sf.DiskId, sf.PartialPath) != null)
                return false;
            string rel = fi.fiPathInDbFormat.Substring(sf.PartialPath.Length);
            foreach (syncFolder other in syncFolders)
                if (other.DiskId != sf.DiskId && Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(other.DiskId, other.PartialPath + rel) != null)
                    return true;
        }
        return false;
    }

    /// <summary>Files with whether they have tags (columns fiPath, fiDiskId, fiIsDir, hasTags).</summary>
    public static FSharpList<Misc.logicalFileWithTagInfo> logicalFilesWithTagInfoOfDataTables(DataTable[] dts)
    {
        var l = new List<Misc.logicalFileWithTagInfo>();
        if (dts.Length > 0)
            foreach (DataRow r in dts[0].Rows)
                l.Add(new Misc.logicalFileWithTagInfo(new fileInDbFormat((string)r["fiPath"], (string)r["fiDiskId"], boolOfObjIntOrByte(r, "fiIsDir")), boolOfObjIntOrByte(r, "hasTags")));
        return ListModule.OfSeq(l);
    }

    /// <summary>
    /// A tabble of a row with the data its element shows (name, text colour textColorR/G/B,
    /// hasChildren, isInDb, imgHandVisible, ownerName, isUnwatchedDir); None for a row without a
    /// tabble (idTabble null).
    /// </summary>
    public static FSharpOption<logicalTabbleWithInitData> tabbleInitDataOfDataRow(DataRow r)
    {
        if (r.IsNull("idTabble"))
            return null;
        phTabble ak = phTabbleOfDataRow(r);
        var col = new color(byteOr0(r, "textColorR"), byteOr0(r, "textColorG"), byteOr0(r, "textColorB"), null);
        var dat = new initTabbleElementData(Misc.stringOfAkForTabble(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, ak), null,
            boolOfObjIntOrByte(r, "isInDb"), boolOfObjIntOrByte(r, "hasChildren"), col, boolOfObjIntOrByte(r, "imgHandVisible"),
            stringOptionOfObj(r["ownerName"]), boolOfObjIntOrByte(r, "isUnwatchedDir"));
        return FSharpOption<logicalTabbleWithInitData>.Some(new logicalTabbleWithInitData(ak, dat));
    }
}
