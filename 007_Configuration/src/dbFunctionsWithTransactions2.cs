/*
 * Lists the files and subfolders under a folder shortcut as ctInDbFormat entries, and walks tabble
 * parent links to collect the tabbles reachable from a starting frontier. ctsOfDir resolves the
 * shortcut to a local path and checks its drive, CtsOfDirectoryPath checks that the directory
 * exists, and CtsOfDirectoryContents enumerates visible files then subdirectories, converting each
 * through the mapper classes and filtering the result. An unready drive, a missing directory and
 * denied access all give Some of an empty list, while a shortcut that cannot be resolved gives
 * None. computeTabblesToAddOrRemoveFromSuggestedFromTabblesDirectlyAffected runs a depth-first
 * walk over a frontier of paths, using ParentPathSequence to extend a path by each parent of its
 * head.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using BelmeVan;
using static Tabbles_decl;

[CompilationMapping(SourceConstructFlags.Module)]
public static class dbFunctionsWithTransactions2
{
    /// <summary>
    /// Resolves the file's full name to a disk id and partial path with
    /// Misc.maybeGetDiskIdAndPartialPathOfFullPath, then hands that option and a FileDbFormatMapper
    /// to Misc.propagaNone; the mapper builds the fileInDbFormat with false as its third argument,
    /// where DirectoryToDbFormat passes true.
    /// </summary>
    internal static FSharpOption<fileInDbFormat> FileToDbFormat(logicalFolderShortcut ff, FileInfo x)
    {
        return Misc.propagaNone<Misc.diskIdAndPathInDbFormat, fileInDbFormat>(Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(x.FullName), new FileDbFormatMapper(ff));
    }

    /// <summary>
    /// Directory counterpart of FileToDbFormat: the same path resolution, but
    /// DirectoryDbFormatMapper sets the third fileInDbFormat argument to true.
    /// </summary>
    internal static FSharpOption<fileInDbFormat> DirectoryToDbFormat(logicalFolderShortcut ff, DirectoryInfo x)
    {
        return Misc.propagaNone<Misc.diskIdAndPathInDbFormat, fileInDbFormat>(Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(x.FullName), new DirectoryDbFormatMapper(ff));
    }

    /// <summary>
    /// Builds the entries for one directory: kept files first, then kept subdirectories, each
    /// converted and passed through ListUtils.selsom, then joined, wrapped as CtFile and filtered
    /// with Misc.ctMustNotBeIgnored. The unitVar argument is not read; callers pass null.
    /// </summary>
    internal static FSharpOption<FSharpList<ctInDbFormat>> CtsOfDirectoryContents(logicalFolderShortcut ff, string fullPathOfDir, DirectoryInfo di, Unit unitVar)
    {
        string sub_fullPathOfDir;
        // ReparsePoint.GetTargetDir runs before the try, so an exception it raises is not turned
        // into an empty list by the handler below.
        if ((di.Attributes & FileAttributes.ReparsePoint) == FileAttributes.ReparsePoint) sub_fullPathOfDir = ReparsePoint.GetTargetDir(di);
        else sub_fullPathOfDir = fullPathOfDir;
        try
        {
            FSharpList<fileInDbFormat> x1;
            FSharpList<FSharpOption<fileInDbFormat>> x;
            // A file is kept only if Misc.fi_is_not_system_or_hidden accepts it; ret holds one
            // conversion result per kept file, in the order of the filtered array.
            FileInfo[] ys = Microsoft.FSharp.Collections.ArrayModule.Filter<FileInfo>(new FileNotSystemOrHiddenFilter(), di.GetFiles());
            if (ys == null) throw new System.ArgumentNullException("array");
            int ylen = ys.Length;
            FSharpOption<fileInDbFormat>[] ret = new FSharpOption<fileInDbFormat>[ylen];
            for (int i = 0; i <= ylen - 1; i++) ret[i] = FileToDbFormat(ff, ys[i]);
            x = Microsoft.FSharp.Collections.ListModule.OfArray(ret);
            x1 = ListUtils.selsom(x);
            FSharpList<fileInDbFormat> x2;
            // Subdirectories are filtered on the Hidden attribute alone, so a system directory
            // that is not hidden stays in, unlike a system file.
            DirectoryInfo[] ys1 = Microsoft.FSharp.Collections.ArrayModule.Filter<DirectoryInfo>(new DirectoryNotHiddenFilter(), di.GetDirectories());
            if (ys1 == null) throw new System.ArgumentNullException("array");
            ylen = ys1.Length;
            ret = new FSharpOption<fileInDbFormat>[ylen];
            for (int i = 0; i <= ylen - 1; i++) ret[i] = DirectoryToDbFormat(ff, ys1[i]);
            x = Microsoft.FSharp.Collections.ListModule.OfArray(ret);
            x2 = ListUtils.selsom(x);
            // op_Append puts every kept file ahead of every kept directory, and the ignore filter
            // runs last, on the already wrapped CtFile values.
            return FSharpOption<FSharpList<ctInDbFormat>>.Some(Microsoft.FSharp.Collections.ListModule.Filter<ctInDbFormat>(new CtNotIgnoredFilter(), Microsoft.FSharp.Collections.ListModule.Map<fileInDbFormat, ctInDbFormat>(new CtFromFileMapper(), Microsoft.FSharp.Core.Operators.op_Append<fileInDbFormat>(x1, x2))));
        }
        catch (Exception e)
        {
            Exception exception = e;
            // Denied access while listing is reported as an empty folder, Some of an empty list;
            // any other exception propagates to the caller.
            if (exception is UnauthorizedAccessException)
                return FSharpOption<FSharpList<ctInDbFormat>>.Some(FSharpList<ctInDbFormat>.Empty);

            else
                throw;
        }
    }

    /// <summary>
    /// Every failure to reach the directory yields Some of an empty list rather than None, so
    /// callers see it as an empty folder. unitVar0 is not read.
    /// </summary>
    internal static FSharpOption<FSharpList<ctInDbFormat>> CtsOfDirectoryPath(logicalFolderShortcut ff, string fullPathOfDir, Unit unitVar0)
    {
        // A None result from DirectoryChecker.newDirectoryInfo (null here) falls to the final else
        // and gives an empty list.
        FSharpOption<DirectoryInfo> dirOpt = DirectoryChecker.newDirectoryInfo(fullPathOfDir);
        if (dirOpt != null)
        {
            DirectoryInfo di = dirOpt.Value;
            bool di_exists;
            try
            {
                di_exists = di.Exists;
            }
            catch (Exception)
            {
                // even reading "Exists" can provoke exceptions, and we need to catch those for instance
                // if we encounter a link to a missing USB-key
                di_exists = false;
            }

            // A directory that does not exist, or whose Exists check threw, counts as empty;
            // CtsOfDirectoryContents is reached only for a directory that exists.
            if (!di_exists)
                return FSharpOption<FSharpList<ctInDbFormat>>.Some(FSharpList<ctInDbFormat>.Empty);

            else return CtsOfDirectoryContents(ff, fullPathOfDir, di, null);
        }

        else return FSharpOption<FSharpList<ctInDbFormat>>.Some(FSharpList<ctInDbFormat>.Empty);
    }

    /// <summary>
    /// Returns None only when the shortcut's disk id and path cannot be turned into a local path;
    /// every other outcome is Some, and empty when the drive or directory is unavailable.
    /// </summary>
    public static FSharpOption<FSharpList<ctInDbFormat>> ctsOfDir(logicalFolderShortcut ff)
    {
        FSharpOption<string> fullPathOpt = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(ff.lfDiskId, ff.lfPathInDbFormat);
        if (fullPathOpt != null)
        {
            string fullPathOfDir = fullPathOpt.Value;
            try
            {
                FSharpOption<DriveInfo> drv_opt;
                // Examples: "C:\Docs" gives root "C:\" and a DriveInfo; a relative "Docs" gives an
                // empty root and so an empty list; a UNC path "\\server\share\x" gives
                // "\\server\share", which the DriveInfo constructor rejects with an
                // ArgumentException handled in the catch below.
                string drv = Path.GetPathRoot(fullPathOfDir);
                if (string.Equals(drv, null) || string.Equals(drv, ""))
                    drv_opt = null;

                else drv_opt = FSharpOption<DriveInfo>.Some(new DriveInfo(drv));

                FSharpOption<DriveInfo> driveAccessExceptions = drv_opt;

                if (driveAccessExceptions != null)
                {
                    DriveInfo drive = driveAccessExceptions.Value;
                    // When the drive is not ready, for example an empty removable drive, an empty
                    // list is returned without touching the directory.
                    if (!drive.IsReady)
                        return FSharpOption<FSharpList<ctInDbFormat>>.Some(FSharpList<ctInDbFormat>.Empty);

                    else
                        return CtsOfDirectoryPath(ff, fullPathOfDir, null);
                }

                else return FSharpOption<FSharpList<ctInDbFormat>>.Some(FSharpList<ctInDbFormat>.Empty);
            }
            catch (Exception e)
            {
                Exception exception = e;
                // A UNC path cannot be checked through DriveInfo, so it is listed directly without
                // the readiness check. An ArgumentException for any other path is treated as an
                // unusable path and gives an empty list. All other exceptions are rethrown.
                if (exception is ArgumentException && fullPathOfDir.StartsWith(@"\\"))
                    return CtsOfDirectoryPath(ff, fullPathOfDir, null);

                else if (exception is ArgumentException)
                    return FSharpOption<FSharpList<ctInDbFormat>>.Some(FSharpList<ctInDbFormat>.Empty);

                else
                    throw;
            }
        }

        else return null;
    }

    /// <summary>
    /// Sorts a phTabble into a pair of lists: a Ptw case gives an empty set list and a one-item
    /// where list, and a Pts case gives a one-item set list and an empty where list. Each branch
    /// rebuilds the case from its fields, so the item is equal to the input but newly constructed.
    /// </summary>
    internal static Tuple<FSharpList<physicalTabbleSet>, FSharpList<physicalTabbleWhere>> SplitPhTabble(phTabble tabble)
    {
        if (tabble is phTabble.Ptw)
        {
            phTabble.Ptw whereCase = (phTabble.Ptw) tabble;
            physicalTabbleWhere ptw = whereCase.Item;
            if (ptw is physicalTabbleWhere.PtwIsNotAnUrl)
            {
                physicalTabbleWhere.PtwIsNotAnUrl isNotAnUrl = (physicalTabbleWhere.PtwIsNotAnUrl) ptw;
                int negativeids = isNotAnUrl.Item;
                return new Tuple<FSharpList<physicalTabbleSet>, FSharpList<physicalTabbleWhere>>(FSharpList<physicalTabbleSet>.Empty, FSharpList<physicalTabbleWhere>.Cons(physicalTabbleWhere.NewPtwIsNotAnUrl(negativeids), FSharpList<physicalTabbleWhere>.Empty));
            }

            else if (ptw is physicalTabbleWhere.PtwExtensionIs)
            {
                physicalTabbleWhere.PtwExtensionIs extensionIs = (physicalTabbleWhere.PtwExtensionIs) ptw;
                logicalFileType lft = extensionIs.Item;
                return new Tuple<FSharpList<physicalTabbleSet>, FSharpList<physicalTabbleWhere>>(FSharpList<physicalTabbleSet>.Empty, FSharpList<physicalTabbleWhere>.Cons(physicalTabbleWhere.NewPtwExtensionIs(lft), FSharpList<physicalTabbleWhere>.Empty));
            }

            else if (ptw is physicalTabbleWhere.PtwIsNotTagged)
            {
                physicalTabbleWhere.PtwIsNotTagged isNotTagged = (physicalTabbleWhere.PtwIsNotTagged) ptw;
                int negativeids1 = isNotTagged.Item;
                return new Tuple<FSharpList<physicalTabbleSet>, FSharpList<physicalTabbleWhere>>(FSharpList<physicalTabbleSet>.Empty, FSharpList<physicalTabbleWhere>.Cons(physicalTabbleWhere.NewPtwIsNotTagged(negativeids1), FSharpList<physicalTabbleWhere>.Empty));
            }

            else if (ptw is physicalTabbleWhere.PtwExtensionIsNot)
            {
                physicalTabbleWhere.PtwExtensionIsNot extensionIsNot = (physicalTabbleWhere.PtwExtensionIsNot) ptw;
                logicalFileType lft1 = extensionIsNot.Item;
                return new Tuple<FSharpList<physicalTabbleSet>, FSharpList<physicalTabbleWhere>>(FSharpList<physicalTabbleSet>.Empty, FSharpList<physicalTabbleWhere>.Cons(physicalTabbleWhere.NewPtwExtensionIsNot(lft1), FSharpList<physicalTabbleWhere>.Empty));
            }

            else if (ptw is physicalTabbleWhere.PtwDoesNotHaveTag)
            {
                physicalTabbleWhere.PtwDoesNotHaveTag doesNotHaveTag = (physicalTabbleWhere.PtwDoesNotHaveTag) ptw;
                phTag tag = doesNotHaveTag.Item1;
                int negativeids2 = doesNotHaveTag.Item2;
                return new Tuple<FSharpList<physicalTabbleSet>, FSharpList<physicalTabbleWhere>>(FSharpList<physicalTabbleSet>.Empty, FSharpList<physicalTabbleWhere>.Cons(physicalTabbleWhere.NewPtwDoesNotHaveTag(tag, negativeids2), FSharpList<physicalTabbleWhere>.Empty));
            }

            else
            {
                // Any where case not tested above is cast to PtwTaggableNameContains. Adding a
                // physicalTabbleWhere case without its own branch makes this cast throw
                // InvalidCastException.
                physicalTabbleWhere.PtwTaggableNameContains nameContains = (physicalTabbleWhere.PtwTaggableNameContains) ptw;
                string s = nameContains.Item1;
                int negativeids3 = nameContains.Item2;
                return new Tuple<FSharpList<physicalTabbleSet>, FSharpList<physicalTabbleWhere>>(FSharpList<physicalTabbleSet>.Empty, FSharpList<physicalTabbleWhere>.Cons(physicalTabbleWhere.NewPtwTaggableNameContains(s, negativeids3), FSharpList<physicalTabbleWhere>.Empty));
            }
        }

        else
        {
            // Anything that is not Ptw is cast to Pts, and below, any set case not tested is cast
            // to PtsIsTagged. A new case without a branch therefore throws InvalidCastException at
            // one of these casts.
            phTabble.Pts setCase = (phTabble.Pts) tabble;
            physicalTabbleSet pts = setCase.Item;
            if (pts is physicalTabbleSet.PtsIsUrl)
            {
                physicalTabbleSet.PtsIsUrl isUrl = (physicalTabbleSet.PtsIsUrl) pts;
                int negativeids4 = isUrl.Item;
                return new Tuple<FSharpList<physicalTabbleSet>, FSharpList<physicalTabbleWhere>>(FSharpList<physicalTabbleSet>.Cons(physicalTabbleSet.NewPtsIsUrl(negativeids4), FSharpList<physicalTabbleSet>.Empty), FSharpList<physicalTabbleWhere>.Empty);
            }

            else if (pts is physicalTabbleSet.PtsFolder)
            {
                logicalFolderShortcut fs = ((physicalTabbleSet.PtsFolder) pts).Item;
                return new Tuple<FSharpList<physicalTabbleSet>, FSharpList<physicalTabbleWhere>>(FSharpList<physicalTabbleSet>.Cons(physicalTabbleSet.NewPtsFolder(fs), FSharpList<physicalTabbleSet>.Empty), FSharpList<physicalTabbleWhere>.Empty);
            }

            else if (pts is physicalTabbleSet.PtsTag)
            {
                phTag tag1 = ((physicalTabbleSet.PtsTag) pts).Item;
                return new Tuple<FSharpList<physicalTabbleSet>, FSharpList<physicalTabbleWhere>>(FSharpList<physicalTabbleSet>.Cons(physicalTabbleSet.NewPtsTag(tag1), FSharpList<physicalTabbleSet>.Empty), FSharpList<physicalTabbleWhere>.Empty);
            }

            else
            {
                physicalTabbleSet.PtsIsTagged isTagged = (physicalTabbleSet.PtsIsTagged) pts;
                int negativeids5 = isTagged.Item;
                return new Tuple<FSharpList<physicalTabbleSet>, FSharpList<physicalTabbleWhere>>(FSharpList<physicalTabbleSet>.Cons(physicalTabbleSet.NewPtsIsTagged(negativeids5), FSharpList<physicalTabbleSet>.Empty), FSharpList<physicalTabbleWhere>.Empty);
            }
        }
    }

    /// <summary>
    /// Depth-first walk over fr, a frontier of paths in which each path's head is the newest tabble
    /// and its tail lists the tabbles it was reached from. Every head visited is consed onto don,
    /// so the most recently visited tabble comes first. A head already in its own path is a cycle,
    /// and that path is dropped. The check is per path, so a tabble reached along two paths lands
    /// in don twice. uid is not read.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
    public static FSharpList<phTabble> computeTabblesToAddOrRemoveFromSuggestedFromTabblesDirectlyAffected<a>(Misc.suggestedTabblesComputationResult res, FSharpList<FSharpList<phTabble>> fr, FSharpList<phTabble> don, a uid)
      {
      while (true)
        {
          // Runs once at the start of every pass, including the last pass, which finds fr empty.
          dbFunctionsWithTransactions.pre.Invoke((Unit)null);
          // A non-null TailOrNull means fr is non-empty, because only the empty F# list has a null
          // tail.
          if (fr.TailOrNull != null)
          {
            FSharpList<FSharpList<phTabble>> fr_1 = fr;
            FSharpList<phTabble> tb = fr_1.HeadOrDefault;
            // Each path must hold at least its head; an empty path ends the walk through fail2
            // with this message.
            if (tb.TailOrNull == null)
              return fail2<FSharpList<phTabble>>("impossible 93fkvkvf");
            FSharpList<phTabble> _path = tb;
            FSharpList<FSharpList<phTabble>> _fr = fr_1.TailOrNull;
            FSharpList<phTabble> posstb = _path.TailOrNull;
            phTabble head = _path.HeadOrDefault;
            if (SeqModule.Exists<phTabble>(new PhTabbleEqualityPredicate(head), posstb))
            {
              fr = _fr;
            }
            else
            {
              // A tag with no entry in res.parentsOf counts as having no parents, so it only adds itself
              // to don and pushes no new paths.
              FSharpSet<logicalTabbleWithInitData> parents = Misc.itemDefault<phTabble, FSharpSet<logicalTabbleWithInitData>>(res.parentsOf, head, SetModule.Empty<logicalTabbleWithInitData>());
              // One new path per parent is placed ahead of the rest of the frontier, which gives
              // the depth-first order. Those new paths follow the parents set's enumeration order.
              FSharpList<FSharpList<phTabble>> _fr2 = SeqModule.ToList<FSharpList<phTabble>>(new ParentPathSequence(posstb, head, parents, null, null, 0, null));
              FSharpList<phTabble> x5 = FSharpList<phTabble>.Cons(head, don);
              don = x5;
              // Example: fr=[[A]], where A's only parent is B and B has none. First pass: don=[A],
              // fr=[[B;A]]. Second pass: B is not in [A], so don=[B;A] and fr=[], and the loop
              // returns [B;A]. If B's parent were A, the path [A;B;A] would be dropped on the next
              // pass, because A is already in its tail.
              fr = Microsoft.FSharp.Core.Operators.op_Append<FSharpList<phTabble>>(_fr2, _fr);
            }
          }
          else
            break;
        }
      return don;
    }


    #region Auxliary classes

    /// <summary>
    /// Predicate for ArrayModule.Filter in CtsOfDirectoryContents that keeps a file only when
    /// Misc.fi_is_not_system_or_hidden returns true.
    /// </summary>
    [Serializable]
    internal class FileNotSystemOrHiddenFilter : FSharpFunc<FileInfo, bool>
    {
        internal FileNotSystemOrHiddenFilter()
        {
        }

        public override bool Invoke(FileInfo fi)
        {
            return Misc.fi_is_not_system_or_hidden(fi);
        }
    }

    [Serializable]
    internal class FileDbFormatMapper : FSharpFunc<Misc.diskIdAndPathInDbFormat, fileInDbFormat>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public logicalFolderShortcut Folder;

        internal FileDbFormatMapper(logicalFolderShortcut ff)
        {
            this.Folder = ff;
        }

        /// <summary>
        /// Copies the received path and disk id into a fileInDbFormat with false as the third
        /// argument, the file case.
        /// </summary>
        public override fileInDbFormat Invoke(Misc.diskIdAndPathInDbFormat d) { return new fileInDbFormat(d.pathInDbFormat, d.diskId, false); }
    }

    [Serializable]
    internal class DirectoryNotHiddenFilter : FSharpFunc<DirectoryInfo, bool>
    {
        internal DirectoryNotHiddenFilter()
        {
        }

        public override bool Invoke(DirectoryInfo fi)
        {
            // Tests only the Hidden flag, so directories with the System attribute but not Hidden
            // pass.
            return (fi.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden;
        }
    }

    [Serializable]
    internal class DirectoryDbFormatMapper : FSharpFunc<Misc.diskIdAndPathInDbFormat, fileInDbFormat>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public logicalFolderShortcut Folder;

        internal DirectoryDbFormatMapper(logicalFolderShortcut ff)
        {
            this.Folder = ff;
        }

        /// <summary>
        /// Same construction as FileDbFormatMapper.Invoke, but with true as the third argument, the
        /// directory case.
        /// </summary>
        public override fileInDbFormat Invoke(Misc.diskIdAndPathInDbFormat d) { return new fileInDbFormat(d.pathInDbFormat, d.diskId, true); }
    }

    [Serializable]
    internal class CtNotIgnoredFilter : FSharpFunc<ctInDbFormat, bool>
    {
        internal CtNotIgnoredFilter()
        {
        }

        public override bool Invoke(ctInDbFormat ct)
        {
            // Applied after wrapping, so the ignore rule sees CtFile values for both files and
            // directories.
            return Misc.ctMustNotBeIgnored(ct);
        }
    }

    [Serializable]
    internal class CtFromFileMapper : FSharpFunc<fileInDbFormat, ctInDbFormat>
    {
        internal CtFromFileMapper()
        {
        }

        public override ctInDbFormat Invoke(fileInDbFormat fi)
        {
            // Wraps files and directories alike in the CtFile case; the directory distinction
            // lives only inside fileInDbFormat.
            return ctInDbFormat.NewCtFile(fi);
        }
    }

    /// <summary>
    /// Gives the same split as SplitPhTabble, but reuses the inner value instead of rebuilding it;
    /// anything that is not Pts is cast to Ptw.
    /// </summary>
    [Serializable]
    internal class PhTabbleToPhysicalMapper : FSharpFunc<phTabble, Tuple<FSharpList<physicalTabbleSet>, FSharpList<physicalTabbleWhere>>>
    {
        internal PhTabbleToPhysicalMapper()
        {
        }

        public override Tuple<FSharpList<physicalTabbleSet>, FSharpList<physicalTabbleWhere>> Invoke(phTabble ak)
        {
            if (ak is phTabble.Pts s)
                return Tuple.Create(FSharpList<physicalTabbleSet>.Cons(s.Item, FSharpList<physicalTabbleSet>.Empty), FSharpList<physicalTabbleWhere>.Empty);
            return Tuple.Create(FSharpList<physicalTabbleSet>.Empty, FSharpList<physicalTabbleWhere>.Cons(((phTabble.Ptw)ak).Item, FSharpList<physicalTabbleWhere>.Empty));
        }
    }

    [Serializable]
    internal class PhysicalSetsSelector : FSharpFunc<Tuple<FSharpList<physicalTabbleSet>, FSharpList<physicalTabbleWhere>>, FSharpList<physicalTabbleSet>>
    {
        internal PhysicalSetsSelector()
        {
        }

        /// <summary>
        /// Takes the set list, Item1, from a pair shaped like the output of
        /// PhTabbleToPhysicalMapper or SplitPhTabble.
        /// </summary>
        public override FSharpList<physicalTabbleSet> Invoke(Tuple<FSharpList<physicalTabbleSet>, FSharpList<physicalTabbleWhere>> t) { return t.Item1; }
    }

    [Serializable]
    internal class PhysicalWheresSelector : FSharpFunc<Tuple<FSharpList<physicalTabbleSet>, FSharpList<physicalTabbleWhere>>, FSharpList<physicalTabbleWhere>>
    {
        internal PhysicalWheresSelector()
        {
        }

        /// <summary>
        /// Takes the where list, Item2, from the same kind of pair.
        /// </summary>
        public override FSharpList<physicalTabbleWhere> Invoke(Tuple<FSharpList<physicalTabbleSet>, FSharpList<physicalTabbleWhere>> t) { return t.Item2; }
    }

    [Serializable]
    internal class PhTabbleEqualityPredicate : FSharpFunc<phTabble, bool>
    {
        public phTabble Target;

        internal PhTabbleEqualityPredicate(phTabble ak1)
        {
            this.Target = ak1;
        }

        public override bool Invoke(phTabble ak2)
        {
            // Uses F# generic structural equality, so two phTabble values with equal contents
            // match even when they are distinct objects; the parent walk's cycle check relies on
            // this.
            return Target.Equals(ak2, LanguagePrimitives.GenericEqualityComparer);
        }
    }

    /// <summary>
    /// Lazy sequence over parents that yields, for each parent p, the path p.ltiLt :: Target ::
    /// path. StateIndex is 0 before start, 1 right after taking the enumerator, 2 after yielding a
    /// path and 3 when finished; _enum is open only in states 1 and 2.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed class ParentPathSequence : GeneratedSequenceBase<FSharpList<phTabble>>
    {
        public FSharpList<phTabble> path;

        public phTabble Target;

        public FSharpSet<logicalTabbleWithInitData> parents;

        public logicalTabbleWithInitData CurrentParent;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<logicalTabbleWithInitData> _enum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int StateIndex;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpList<phTabble> current;

        public ParentPathSequence(FSharpList<phTabble> path, phTabble ak1, FSharpSet<logicalTabbleWithInitData> parents, logicalTabbleWithInitData p, IEnumerator<logicalTabbleWithInitData> _enum, int pc, FSharpList<phTabble> current)
        {
            this.path = path;
            this.Target = ak1;
            this.parents = parents;
            this.CurrentParent = p;
            this._enum = _enum;
            this.StateIndex = pc;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 after storing the next path in current, and 0 once parents is exhausted; at
        /// that point the enumerator is disposed, and state 3 makes any later call return 0 at
        /// once. State 0 takes a fresh enumerator of parents, and state 2 continues the same one.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<FSharpList<phTabble>> next)
        {
            if (StateIndex == 3)
            {
                current = null;
                return 0;
            }

            // State 1 lasts only between taking the enumerator and its first MoveNext within one
            // call, so entering in state 1 skips MoveNext and goes straight to finishing.
            bool advance = StateIndex != 1;
            if (StateIndex == 2)
            {
                CurrentParent = null;
            }
            else if (StateIndex != 1)
            {
                _enum = ((IEnumerable<logicalTabbleWithInitData>)parents).GetEnumerator();
                StateIndex = 1;
            }

            if (advance && _enum.MoveNext())
            {
                CurrentParent = _enum.Current;
                StateIndex = 2;
                current = FSharpList<phTabble>.Cons(CurrentParent.ltiLt, FSharpList<phTabble>.Cons(Target, path));
                return 1;
            }

            StateIndex = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<logicalTabbleWithInitData>>(_enum);
            _enum = null;
            current = null;
            return 0;
        }

        /// <summary>
        /// Moves to state 3 and disposes the enumerator if enumeration had started. An exception
        /// from Dispose is held and rethrown after the loop; the loop still ends, because the state
        /// is set to 3 before Dispose runs.
        /// </summary>
        public override void Close()
        {
            Exception ex = null;
            while (StateIndex != 3)
            {
                try
                {
                    if (StateIndex != 0)
                    {
                        StateIndex = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<logicalTabbleWithInitData>>(_enum);
                    }
                    StateIndex = 3;
                    current = null;
                }
                catch (Exception ex1)
                {
                    ex = ex1;
                }
            }
            if (ex != null)
                throw ex;
        }

        public override bool CheckClose
        {
            get
            {
                // True only in states 1 and 2, when an enumerator of parents may still be open and
                // Close has something to release.
                return StateIndex != 0 && StateIndex != 3;
            }
        }

        public override FSharpList<phTabble> LastGenerated
        {
            [DebuggerNonUserCode]
            get
            {
                return current;
            }
        }

        [DebuggerNonUserCode]
        public override IEnumerator<FSharpList<phTabble>> GetFreshEnumerator()
        {
            // Each enumeration gets a new instance in state 0 with the same path, target and
            // parents, so SeqModule.ToList and any later enumeration start from the first parent.
            return new ParentPathSequence(path, Target, parents, null, null, 0, null);
        }
    }

    #endregion

}

#pragma warning restore 1591
