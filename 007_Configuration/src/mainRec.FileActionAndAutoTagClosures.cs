/*
 * Function objects the file panel uses to launch programs on files, run shell commands built from
 * file paths, enter directories, open the shadow-file dialog, and check a selection before
 * tagging. FileListCommandRunner drives the command path. A label with "%1" becomes one command
 * line per file, built by CommandFilePathSequence and run through ShellCommandRunner. A label with
 * "%L" becomes a single command line, whose list of quoted paths comes from QuotedFilePathSequence
 * joined by SpacedConcatenator. Both sequences turn each file's disk id and stored path into a
 * local path and skip files that have none. TagSelectionValidator checks the selection and then
 * hands each item to TagCtFileAction, which runs TagFileAction under Tabbles_decl.critSec.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using BelmeVan;
using static Tabbles_decl;

public static partial class mainRec
{
    /// <summary>
    /// Launches the program at path on the captured files. Before the launch it registers ext, path
    /// and prog_id through RegisterProgramAction.
    /// </summary>
    [Serializable]
    internal class LaunchProgramAction : FSharpFunc<Unit, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public wnd_file_panel filePanel;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpList<fileInDbFormat> files;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string ext;

        public string path;

        public string prog_id;

        internal LaunchProgramAction(wnd_file_panel filePanel, FSharpList<fileInDbFormat> files, string ext, string path, string prog_id)
        {
            this.filePanel = filePanel;
            this.files = files;
            this.ext = ext;
            this.path = path;
            this.prog_id = prog_id;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // The registration runs synchronously inside critSec, so the launch and the stats
            // update only start after it has returned.
            Tabbles_decl.critSec<Unit>(new RegisterProgramAction(ext, path, prog_id));
            mainSplit1.esegui_programma_con_files_e_aggiorna_stats(path, files, filePanel);
            return null;
        }
    }

    /// <summary>
    /// Orders two files by their stored path, ignoring case, so "C:\A.txt" and "c:\a.txt" compare
    /// as 0. The sign of the result follows string.Compare under the current culture.
    /// </summary>
    [Serializable]
    internal class FileByPathComparer : OptimizedClosures.FSharpFunc<fileInDbFormat, fileInDbFormat, int>
    {
        internal FileByPathComparer()
        {
        }

        public override int Invoke(fileInDbFormat f1, fileInDbFormat f2)
        {
            return string.Compare(f1.fiPathInDbFormat, f2.fiPathInDbFormat, true);
        }
    }

    /// <summary>
    /// Starts a command line through Visual Basic Shell with a normal focused window. Wait is
    /// false, so it returns at once without waiting for the program to end. If the program cannot
    /// be found, Shell throws FileNotFoundException, and FileListCommandRunner catches it.
    /// </summary>
    [Serializable]
    internal class ShellCommandRunner : FSharpFunc<string, Unit>
    {
        internal ShellCommandRunner()
        {
        }

        public override Unit Invoke(string cmd_line)
        {
            Interaction.Shell(cmd_line, AppWinStyle.NormalFocus, false, -1);
            return null;
        }
    }

    /// <summary>
    /// Lazy sequence of command lines: for each file that resolves to a local path it yields
    /// cmd.Label with "%1" replaced by that path. pc holds the enumeration state: 0 not started, 1
    /// enumerating, 2 just yielded a value, 3 finished.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class CommandFilePathSequence : GeneratedSequenceBase<string>
    {
        public Misc.command cmd;

        public FSharpList<fileInDbFormat> files;

        public fileInDbFormat currentFile;

        public FSharpOption<string> localPathOption;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpOption<string> unionCase;

        public string fullpath;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<fileInDbFormat> @enum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int pc;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string current;

        public CommandFilePathSequence(Misc.command cmd, FSharpList<fileInDbFormat> files, fileInDbFormat currentFile, FSharpOption<string> localPathOption, FSharpOption<string> unionCase, string fullpath, IEnumerator<fileInDbFormat> @enum, int pc, string current)
        {
            this.cmd = cmd;
            this.files = files;
            this.currentFile = currentFile;
            this.localPathOption = localPathOption;
            this.unionCase = unionCase;
            this.fullpath = fullpath;
            this.@enum = @enum;
            this.pc = pc;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 after putting the next value in current, or 0 when the files are exhausted.
        /// Example: with label notepad %1 and two files, of which only the first resolves, to
        /// C:\a.txt, it yields "notepad C:\a.txt" once and then returns 0.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<string> next)
        {
            if (pc == 3)
            {
                current = null;
                return 0;
            }
            if (pc != 1)
            {
                // Coming back after a yield (pc 2) only clears the per-file fields from the last
                // value; the enumerator in @enum already sits on that file and keeps its position.
                if (pc == 2)
                {
                    fullpath = null;
                    unionCase = null;
                    localPathOption = null;
                    currentFile = null;
                }
                else
                {
                    // The enumerator over files is created only on the first call, so every fresh
                    // instance walks the list from its start.
                    @enum = ((IEnumerable<fileInDbFormat>)files).GetEnumerator();
                    pc = 1;
                }
                while (@enum.MoveNext())
                {
                    currentFile = @enum.Current;
                    localPathOption = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(currentFile.fiDiskId, currentFile.fiPathInDbFormat);
                    // A null option means the file has no local path at present; the file is
                    // skipped and nothing is yielded for it.
                    if (localPathOption != null)
                    {
                        unionCase = localPathOption;
                        fullpath = unionCase.Value;
                        pc = 2;
                        // Replace changes every "%1" in the label, so a label that names the
                        // placeholder twice gets the path in both places.
                        current = cmd.Label.Replace("%1", fullpath);
                        return 1;
                    }
                    localPathOption = null;
                    currentFile = null;
                }
            }
            // Once the files run out, the enumerator is disposed and released, and pc 3 makes any
            // later call return 0 straight away.
            pc = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
            @enum = null;
            current = null;
            return 0;
        }

        /// <summary>
        /// Disposes the file enumerator if enumeration had started, and leaves the sequence
        /// finished. An exception thrown while disposing is kept and rethrown after the loop; a
        /// RuntimeWrappedException is first unwrapped to the object it carries.
        /// </summary>
        public override void Close()
        {
            Exception ex = null;
            while (pc != 3)
            {
                try
                {
                    if (pc != 0)
                    {
                        pc = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                    }
                    pc = 3;
                    current = null;
                }
                catch (Exception ex3)
                {
                    object obj = ((ex3 is RuntimeWrappedException) ? ((RuntimeWrappedException)(object)ex3).WrappedException : ex3);
                    ex = (Exception)obj;
                }
            }

            if (ex != null)
            {
                throw ex;
            }
        }

        /// <summary>
        /// True only while enumeration is under way (pc 1 or 2), the only states in which Close has
        /// an enumerator to release.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (pc)
                {
                    case 0:
                    case 3:
                        return false;
                    default:
                        return true;
                }
            }
        }

        [DebuggerNonUserCode]
        public override string LastGenerated
        {
            get { return current; }
        }

        [DebuggerNonUserCode]
        public override IEnumerator<string> GetFreshEnumerator()
        {
            // Copies just cmd and files and starts at pc 0, so every enumeration is independent of
            // this instance's position.
            return new CommandFilePathSequence(cmd, files, null, null, null, null, null, 0, null);
        }
    }

    /// <summary>
    /// Joins two strings with two spaces between them. Folded from "" over "\"a\"" and "\"b\"", it
    /// gives "  \"a\"  \"b\"", with two leading spaces.
    /// </summary>
    [Serializable]
    internal class SpacedConcatenator : OptimizedClosures.FSharpFunc<string, string, string>
    {
        internal SpacedConcatenator()
        {
        }

        public override string Invoke(string a, string b)
        {
            return a + "  " + b;
        }
    }

    /// <summary>
    /// Lazy sequence yielding the full local path of each resolvable file, wrapped in double
    /// quotes. The state machine matches CommandFilePathSequence: pc 0 not started, 1 enumerating,
    /// 2 just yielded, 3 finished.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class QuotedFilePathSequence : GeneratedSequenceBase<string>
    {
        public FSharpList<fileInDbFormat> files;

        public fileInDbFormat currentFile;

        public FSharpOption<string> localPathOption;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpOption<string> unionCase;

        public string fullpath;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<fileInDbFormat> @enum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int pc;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string current;

        public QuotedFilePathSequence(FSharpList<fileInDbFormat> files, fileInDbFormat currentFile, FSharpOption<string> localPathOption, FSharpOption<string> unionCase, string fullpath, IEnumerator<fileInDbFormat> @enum, int pc, string current)
        {
            this.files = files;
            this.currentFile = currentFile;
            this.localPathOption = localPathOption;
            this.unionCase = unionCase;
            this.fullpath = fullpath;
            this.@enum = @enum;
            this.pc = pc;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 with the quoted path in current, or 0 once no resolvable file remains. Files
        /// whose disk id and path give no local path are passed over.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<string> next)
        {
            if (pc == 3)
            {
                current = null;
                return 0;
            }
            if (pc != 1)
            {
                if (pc == 2)
                {
                    fullpath = null;
                    unionCase = null;
                    localPathOption = null;
                    currentFile = null;
                }
                else
                {
                    @enum = ((IEnumerable<fileInDbFormat>)files).GetEnumerator();
                    pc = 1;
                }
                while (@enum.MoveNext())
                {
                    currentFile = @enum.Current;
                    localPathOption = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(currentFile.fiDiskId, currentFile.fiPathInDbFormat);
                    if (localPathOption != null)
                    {
                        unionCase = localPathOption;
                        fullpath = unionCase.Value;
                        pc = 2;
                        // The quotes keep a path with spaces, such as C:\my docs\a.txt, together
                        // as one argument on the command line.
                        current = "\"" + fullpath + "\"";
                        return 1;
                    }
                    localPathOption = null;
                    currentFile = null;
                }
            }
            // Exhaustion disposes and drops the enumerator, and pc 3 makes any further call return
            // 0.
            pc = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
            @enum = null;
            current = null;
            return 0;
        }

        /// <summary>
        /// Releases the enumerator if enumeration had begun and marks the sequence finished,
        /// rethrowing after the loop any exception raised while disposing.
        /// </summary>
        public override void Close()
        {
            Exception ex = null;
            while (pc != 3)
            {
                try
                {
                    if (pc != 0)
                    {
                        pc = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                    }
                    pc = 3;
                    current = null;
                }
                catch (Exception ex3)
                {
                    object obj = ((ex3 is RuntimeWrappedException) ? ((RuntimeWrappedException)(object)ex3).WrappedException : ex3);
                    ex = (Exception)obj;
                }
            }

            if (ex != null)
            {
                throw ex;
            }
        }

        /// <summary>
        /// True only in states 1 and 2, when an enumerator is live and Close has work to do.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (pc)
                {
                    case 0:
                    case 3:
                        return false;
                    default:
                        return true;
                }
            }
        }

        [DebuggerNonUserCode]
        public override string LastGenerated
        {
            get { return current; }
        }

        [DebuggerNonUserCode]
        public override IEnumerator<string> GetFreshEnumerator()
        {
            return new QuotedFilePathSequence(files, null, null, null, null, null, 0, null);
        }
    }

    /// <summary>
    /// Runs a command label against the captured files. The list passed to Invoke is not read; only
    /// the captured files are used.
    /// </summary>
    [Serializable]
    internal class FileListCommandRunner : FSharpFunc<FSharpList<fileWithFullPath>, Unit>
    {
        public Misc.command cmd;

        public FSharpList<fileInDbFormat> files;

        internal FileListCommandRunner(Misc.command cmd, FSharpList<fileInDbFormat> files)
        {
            this.cmd = cmd;
            this.files = files;
        }

        public override Unit Invoke(FSharpList<fileWithFullPath> filesW)
        {
            Unit result;
            try
            {
                FSharpList<fileInDbFormat> source = SeqModule.ToList(files);
                // "%1" is tested first, so a label that contains both placeholders takes the
                // per-file branch and leaves "%L" in the text unchanged.
                if (cmd.Label.Contains("%1"))
                {
                    // The sequence is turned into a list before anything runs, so every path is
                    // resolved before the first command starts. If one Shell call throws, the
                    // commands after it are not started.
                    ListModule.Iterate(new ShellCommandRunner(), SeqModule.ToList(new CommandFilePathSequence(cmd, source, null, null, null, null, null, 0, null)));
                    result = null;
                }
                else if (cmd.Label.Contains("%L"))
                {
                    // Example: files resolving to C:\a.txt and C:\b c.txt give "  \"C:\a.txt\"
                    // \"C:\b c.txt\"", which then replaces "%L" in the label.
                    string fileList = ListModule.Fold(new SpacedConcatenator(), "", SeqModule.ToList(new QuotedFilePathSequence(source, null, null, null, null, null, 0, null)));
                    string commandLine = cmd.Label.Replace("%L", fileList);
                    Interaction.Shell(commandLine, AppWinStyle.NormalFocus, false, -1);
                    result = null;
                }
                else
                {
                    // A label with no placeholder runs nothing; the result is whatever the log's
                    // printDisp returns.
                    result = Misc.myLog.printDisp.Invoke("Neither %1 nor %L. Doing nothing.");
                }
            }
            catch (FileNotFoundException)
            {
                // Only FileNotFoundException is handled, which Shell throws when the program is
                // missing; the popup names the label. Any other exception leaves this method.
                popup.showPopup("Cannot execute command", "The following program does not exist: your registry contains outdated informations. " + cmd.Label, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
                result = null;
            }
            return result;
        }
    }

    /// <summary>
    /// Passes the list of files that could not be found to the dialog that shows them and lets them
    /// be resolved.
    /// </summary>
    [Serializable]
    internal class ShadowFilesDialogHandler : FSharpFunc<FSharpList<fileInDbFormat>, Unit>
    {
        internal ShadowFilesDialogHandler()
        {
        }

        public override Unit Invoke(FSharpList<fileInDbFormat> files_not_found)
        {
            MiscAfterDb2.showDialogWhichDisplaysAndSolvesShadowFiles(files_not_found);
            return null;
        }
    }

    /// <summary>
    /// Ignores its argument and opens fullpath in the file panel for uid, passing the stored panel
    /// position as Some.
    /// </summary>
    [Serializable]
    internal class EnterDirectoryHandler<a> : FSharpFunc<a, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public userData uid;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public wnd_file_panel filePanel;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Point mposFp;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string fullpath;

        internal EnterDirectoryHandler(userData uid, wnd_file_panel filePanel, Point mposFp, string fullpath)
        {
            this.uid = uid;
            this.filePanel = filePanel;
            this.mposFp = mposFp;
            this.fullpath = fullpath;
        }

        public override Unit Invoke(a filesW)
        {
            mainRec.enterDirectory(fullpath, filePanel, FSharpOption<Point>.Some(mposFp), uid);
            return null;
        }
    }

    /// <summary>
    /// Passes the files that could not be found to the same shadow-file dialog.
    /// </summary>
    [Serializable]
    internal class ShadowFilesDialogNotifier : FSharpFunc<FSharpList<fileInDbFormat>, Unit>
    {
        internal ShadowFilesDialogNotifier()
        {
        }

        public override Unit Invoke(FSharpList<fileInDbFormat> files_not_found)
        {
            MiscAfterDb2.showDialogWhichDisplaysAndSolvesShadowFiles(files_not_found);
            return null;
        }
    }

    /// <summary>
    /// True for anything that is not a folder: a CtFile whose fiIsDir is false, or any item that is
    /// not a CtFile at all.
    /// </summary>
    [Serializable]
    internal class IsNonDirectoryFile : FSharpFunc<ctInDbFormat, bool>
    {
        internal IsNonDirectoryFile()
        {
        }

        public override bool Invoke(ctInDbFormat ct)
        {
            bool result;
            if (ct is ctInDbFormat.CtFile)
            {
                fileInDbFormat item = ((ctInDbFormat.CtFile)ct).Item;
                result = !item.fiIsDir;
            }
            else
            {
                result = true;
            }
            return result;
        }
    }

    /// <summary>
    /// True only for a CtFile whose fiIsDir is set; every other kind of item gives false.
    /// </summary>
    [Serializable]
    internal class IsDirectoryFile : FSharpFunc<ctInDbFormat, bool>
    {
        internal IsDirectoryFile()
        {
        }

        public override bool Invoke(ctInDbFormat ct)
        {
            if (ct is ctInDbFormat.CtFile)
            {
                return ((ctInDbFormat.CtFile)ct).Item.fiIsDir;
            }
            return false;
        }
    }

    /// <summary>
    /// Returns false whatever its input.
    /// </summary>
    [Serializable]
    internal class AlwaysFalse : FSharpFunc<Unit, bool>
    {
        internal AlwaysFalse()
        {
        }

        public override bool Invoke(Unit unitVar0)
        {
            return false;
        }
    }

    [Serializable]
    internal partial class TagFileAction : FSharpFunc<Unit, Unit>
    {
        public userData uid;

        public fileInDbFormat fileInfo;

        /// <summary>
        /// Holds the user and the file for one tagging action, which TagCtFileAction runs inside
        /// Tabbles_decl.critSec.
        /// </summary>
        internal TagFileAction(userData uid, fileInDbFormat fileInfo)
        {
            this.uid = uid;
            this.fileInfo = fileInfo;
        }
    }

    /// <summary>
    /// Runs TagFileAction under critSec for each CtFile item; any other kind of item is ignored and
    /// gives null.
    /// </summary>
    [Serializable]
    internal class TagCtFileAction : FSharpFunc<ctInDbFormat, Unit>
    {
        public userData uid;

        internal TagCtFileAction(userData uid)
        {
            this.uid = uid;
        }

        public override Unit Invoke(ctInDbFormat _arg17)
        {
            Unit result;
            if (_arg17 is ctInDbFormat.CtFile)
            {
                fileInDbFormat fileInfo = ((ctInDbFormat.CtFile)_arg17).Item;
                result = Tabbles_decl.critSec<Unit>(new TagFileAction(uid, fileInfo));
            }
            else
            {
                result = null;
            }
            return result;
        }
    }

    /// <summary>
    /// Checks that the selection is exactly one folder before tagging it, and shows an error popup
    /// otherwise.
    /// </summary>
    [Serializable]
    internal class TagSelectionValidator : FSharpFunc<Unit, Unit>
    {
        public FSharpList<ctInDbFormat> selectedCts;

        public userData uid;

        internal TagSelectionValidator(FSharpList<ctInDbFormat> selectedCts, userData uid)
        {
            this.selectedCts = selectedCts;
            this.uid = uid;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // A list whose TailOrNull is null is the empty list.
            bool isEmpty = selectedCts.TailOrNull == null;
            bool hasNonFolder = ListModule.Exists(new IsNonDirectoryFile(), selectedCts);
            // Map keeps the length of the list, so this is true whenever more than one item is
            // selected, whatever the mapped values are. Two folders give length 2 and the
            // onlyAutoTagOneFolder error.
            bool hasSeveral = ListModule.Map(new IsDirectoryFile(), selectedCts).Length > 1;
            // The checks run in order: empty, then any non-folder, then more than one item. An
            // empty list never reaches the later tests, since Exists on it would be false.
            if (isEmpty)
            {
                popup.showPopup2(BelmeVan.Resource1.error, BelmeVan.Resource1.needToSelectAFolder, ListModule.Empty<Tuple<string, FSharpFunc<Unit, Unit>>>(), popupKind.PkNormal, Misc.popupColor.PopupColorError, null, ListModule.Empty<phTag>());
                return null;
            }
            if (hasNonFolder)
            {
                popup.showPopup2(BelmeVan.Resource1.error, BelmeVan.Resource1.needToSelectAFolder, ListModule.Empty<Tuple<string, FSharpFunc<Unit, Unit>>>(), popupKind.PkNormal, Misc.popupColor.PopupColorError, null, ListModule.Empty<phTag>());
                return null;
            }
            if (hasSeveral)
            {
                popup.showPopup2(BelmeVan.Resource1.error, BelmeVan.Resource1.onlyAutoTagOneFolder, ListModule.Empty<Tuple<string, FSharpFunc<Unit, Unit>>>(), popupKind.PkNormal, Misc.popupColor.PopupColorError, null, ListModule.Empty<phTag>());
                return null;
            }
            // Reached only when the selection holds exactly one item and that item is a folder, so
            // just one tagging action runs.
            ListModule.Iterate(new TagCtFileAction(uid), selectedCts);
            return null;
        }
    }

    /// <summary>
    /// Passes the recalculation setting and the list of tags straight on to
    /// MiscAfterDb.afterCtsTagged once items have been tagged.
    /// </summary>
    [Serializable]
    internal class AfterTaggingHandler : OptimizedClosures.FSharpFunc<Misc.recalculateSuggestedAndUpdateAks, FSharpList<phTag>, Unit>
    {
        internal AfterTaggingHandler()
        {
        }

        public override Unit Invoke(Misc.recalculateSuggestedAndUpdateAks recalcSuggested, FSharpList<phTag> existingTags)
        {
            MiscAfterDb.afterCtsTagged(recalcSuggested, existingTags);
            return null;
        }
    }

    /// <summary>
    /// Shows the insufficient-permission message with every "{T}" replaced by tagName.
    /// </summary>
    [Serializable]
    internal class NoTagPermissionPopup : FSharpFunc<Unit, Unit>
    {
        public string tagName;

        internal NoTagPermissionPopup(string tagName)
        {
            this.tagName = tagName;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            popup.showPopupNoLists(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.taggingNotDoneInsufficientPermissions.Replace("{T}", tagName), popupKind.PkNormal, Misc.popupColor.PopupColorError);
            return null;
        }
    }

    /// <summary>
    /// Shows the message that the user has no permission to tag files.
    /// </summary>
    [Serializable]
    internal class NoPermissionPopup : FSharpFunc<Unit, Unit>
    {
        internal NoPermissionPopup()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            popup.showPopupNoLists(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.taggingNotDoneYouDontHavePermissionToTagFiles, popupKind.PkNormal, Misc.popupColor.PopupColorError);
            return null;
        }
    }

    /// <summary>
    /// Passes the grouped applied rule and the onlyShowAddedTags setting to
    /// mainSplit1.addAppliedRuleToWndIfAppropriate, which decides whether to show it.
    /// </summary>
    [Serializable]
    internal class ShowAppliedRuleAction : FSharpFunc<Unit, Unit>
    {
        public Misc.onlyShowAddedTags onlyShowAddedTags;

        public appliedRuleGrouped arg;

        internal ShowAppliedRuleAction(Misc.onlyShowAddedTags onlyShowAddedTags, appliedRuleGrouped arg)
        {
            this.onlyShowAddedTags = onlyShowAddedTags;
            this.arg = arg;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            mainSplit1.addAppliedRuleToWndIfAppropriate(arg, onlyShowAddedTags);
            return null;
        }
    }

    /// <summary>
    /// True only for popups whose kind is neither PkOneClickTaggingSingle nor PkNormal. A normal
    /// popup gives false, and so does a one-click single-tagging popup.
    /// </summary>
    [Serializable]
    internal class IsNotOneClickPopup : FSharpFunc<wnd_popup, bool>
    {
        internal IsNotOneClickPopup()
        {
        }

        public override bool Invoke(wnd_popup po)
        {
            popupKind kind = po.kind;
            return !(kind is popupKind.PkOneClickTaggingSingle) && !kind.IsPkNormal;
        }
    }

    [Serializable]
    internal partial class NonNormalPopupFilter : FSharpFunc<wnd_popup, bool>
    {
        internal NonNormalPopupFilter()
        {
        }
    }
}
