/*
 * Decides at startup whether the program should go on or exit, and opens tag windows and the
 * quick-open dialog. It also defines the small result types these steps pass around.
 * wizards_before_win_created reads the saved language from the config file and runs the
 * command-line handler. If the handler returns a start result, the method sets the UI language,
 * either from the saved value or by asking the user, and otherwise returns the exit result.
 * tabblesStartupResult is a two-case result: a shared exit value, or a start value carrying a
 * commandLineResult. PluginLoad is either a success holding a list of plugin/string pairs plus a
 * string, or an error holding a message. All three types supply structural equality and hashing,
 * and tabblesStartupResult and commandLineResult also supply ordering.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Tabbles_decl;
using TabblesApi;
using BelmeVan;

public static partial class Tabbles_logic
{
    /// <summary>
    /// This should be called before wpf window checking -- because of possible language reset.
    /// We don't want to create window if tags should be saved and program should close.
    /// </summary>
    public static tabblesStartupResult wizards_before_win_created(IEnumerable<string> commandLineArgs)
    {
        // The tag directories are created before anything else runs, including the config read on
        // the next line.
        Misc.create_tabble_dirs();
        // A missing "g_lang" entry becomes null, which is how this code represents an empty
        // option. A present value is cast to string, so a stored value of another type throws
        // here.
        FSharpOption<string> _lang1; var _lang = configFile.loadVar("g_lang"); if (_lang != null) { var _lang1x = _lang; string _lang2 = (string)_lang1x.Value; _lang1 = FSharpOption<string>.Some(_lang2); } else { _lang1 = null; }
        // Only a start result from the command-line handler lets startup go on; any other result
        // ends in TsrExit below.
        var cm = manageCommandLineTabblesNotRunning(commandLineArgs);
        if (cm.IsTsrStart)
        {
            var cm1 = (tabblesStartupResult.TsrStart)cm;
            var s = cm1.item;
            // A saved language is applied both to Misc.g_lang and to the thread's UI culture.
            // CultureInfo throws if the stored name is not a valid culture name.
            if (_lang1 != null)
            {
                var s1 = _lang1.Value;
                Misc.g_lang = s1;
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(Misc.g_lang);
                return tabblesStartupResult.NewTsrStart(s);
            } else
            {
                // With no saved language the user is asked to pick one; a null answer ends startup
                // with TsrExit instead of starting.
                switch (mainSplit1.ui_change_language(null))
                {
                    case null:
                        return tabblesStartupResult.TsrExit;
                    default:
                        return tabblesStartupResult.NewTsrStart(s);
                }
            }
        }
        else
        {
            // The command-line handler returned something other than a start result, so the
            // program should not create its window.
            return tabblesStartupResult.TsrExit;
        }
    }

    public static void openTabblesWindowWithGivenAks(FSharpList<phTabble> aks, userData uid)
    {
        // The value from critSec is handed to the data loader below as its first argument in both
        // the single and the multiple case.
        var dev_assert1 = critSec(new mainRec.ShowSubordinateTagsFlag());
        // The list length is found from its tails: a null first tail means an empty list, which is
        // rejected with an exception.
        switch (aks.TailOrNull)
        {
            case null:
                throw new Exception("Empty list of aks");
            default:
                // A null second tail means exactly one tag. That tag's data is loaded on its own
                // and the first loaded item opens a single search desktop with the dialog handle;
                // the string passed to headSafe2 labels an empty result.
                switch (aks.TailOrNull.TailOrNull)
                {
                    case null:
                        var ak = aks.HeadOrDefault;
                        mainRec.activateSearchDesktop(ListUtils.headSafe2("vkcljvubcfiyhui23", dbFunctionsWithTransactions.uiInitOrUpdateTabbleElementGetData(dev_assert1, "openTabblesWindowWithGivenAks", FSharpList<phTabble>.Cons(ak, FSharpList<phTabble>.Empty))), HtwaHandle.Htwa_from_dialog, null, uid);
                        break;
                    // Two or more tags are loaded together and opened as one combo search desktop
                    // built from every loaded item.
                    default:
                        var logicTabbles = dbFunctionsWithTransactions.uiInitOrUpdateTabbleElementGetData(dev_assert1, "openTabblesWindowWithGivenAks", aks);
                        mainRec.createComboSearchDesktop(null, SeqModule.ToList<Tuple<logicalTabbleWithInitData, HtwaHandle>>(new LogicalTabbleSequence2(logicTabbles, null, null, 0, null)), uid);
                        break;
                }
                break;
        }
    }

    public static void showQuickOpenTabblesDialogAsync(FSharpOption<string> prefill, FSharpOption<Window> parent, FSharpOption<wnd_file_panel> mfp, tagsChosenByUser listener, Misc.QuickOpenDisableDropDownMenu disableDropdownMenu, userData uid)
    {
        // The listener is wrapped in TagsChosenAdapter and every other argument goes to
        // uiQuickOpenTabbles unchanged; this method adds no other work.
        mainRec.uiQuickOpenTabbles(prefill, parent, mfp, new TagsChosenAdapter(listener), disableDropdownMenu, uid);
    }

    /// <summary>
    /// Tag 0 is the shared exit value and Tag 1 is a start value carrying a commandLineResult; the
    /// exit case always sorts before any start case.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class tabblesStartupResult : IEquatable<tabblesStartupResult>, IStructuralEquatable, IComparable<tabblesStartupResult>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Because the constructor is internal, outside code cannot add cases; results are made
        /// through TsrExit and NewTsrStart.
        /// </summary>
        [DebuggerNonUserCode]
        internal tabblesStartupResult() { }

        /// <summary>
        /// Every read of TsrExit returns the same instance, so exit results are also equal by
        /// reference.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static tabblesStartupResult TsrExit
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get { return _unique_TsrExit; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTsrExit
        {
            [DebuggerNonUserCode]
            get { return this is _TsrExit; }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static tabblesStartupResult NewTsrStart(commandLineResult item)
        {
            return new TsrStart(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTsrStart
        {
            [DebuggerNonUserCode]
            get { return this is TsrStart; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                // Tag is taken from the runtime type: TsrStart gives 1 and anything else gives 0.
                return this is TsrStart ? 1 : 0;
            }
        }

        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(TsrStartDebugView))]
        public class TsrStart : tabblesStartupResult
        {
            /// <summary>
            /// The command-line result carried by a start value, set once by the constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly commandLineResult item;

            [DebuggerNonUserCode]
            internal TsrStart(commandLineResult item) { this.item = item; }
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public commandLineResult Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(TsrExitDebugView))]
        internal class _TsrExit : tabblesStartupResult
        {
            [DebuggerNonUserCode]
            internal _TsrExit() { }
        }

        /// <summary>
        /// Debugger view for start values; it shows only the carried item.
        /// </summary>
        [SpecialName]
        internal class TsrStartDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TsrStart _obj;

            [DebuggerNonUserCode]
            public TsrStartDebugView(TsrStart obj) { _obj = obj; }
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public commandLineResult Item
            {
                [DebuggerNonUserCode]
                get { return _obj.item; }
            }
        }

        [SpecialName]
        internal class TsrExitDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal _TsrExit _obj;

            [DebuggerNonUserCode]
            public TsrExitDebugView(_TsrExit obj) { _obj = obj; }
        }

        /// <summary>
        /// The single exit instance is created once, when the type is initialised.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly tabblesStartupResult _unique_TsrExit = new _TsrExit();

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Builds the debugger display text with the F# structured format "%+0.8A".
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<tabblesStartupResult, string>>(new PrintfFormat<FSharpFunc<tabblesStartupResult, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public int CompareTo(tabblesStartupResult obj)
        {
            // A null argument sorts first. Different cases compare by tag difference: exit against
            // start gives 0 - 1 = -1. Two start values compare their items with the generic
            // comparer, and two exit values give 0.
            return this == null ? obj == null ? 0 : -1 : obj == null ? 1 : (IsTsrStart ? 1 : 0) == (obj.IsTsrStart ? 1 : 0) ? this is TsrStart ? ((TsrStart)this).item.CompareTo(((TsrStart)obj).item, LanguagePrimitives.GenericComparer) : 0 : (IsTsrStart ? 1 : 0) - (obj.IsTsrStart ? 1 : 0);
        }

        public int CompareTo(object obj)
        {
            // An argument that is not a tabblesStartupResult throws an InvalidCastException from
            // this cast.
            return CompareTo((tabblesStartupResult)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            var x2 = (tabblesStartupResult)obj;
            // Same ordering as the typed overload, but the supplied comparer is used for the
            // carried items.
            return this == null ? x2 == null ? 0 : -1 : x2 == null ? 1 : (IsTsrStart ? 1 : 0) == (x2.IsTsrStart ? 1 : 0) ? this is TsrStart ? ((TsrStart)this).item.CompareTo(((TsrStart)x2).item, comp) : 0 : (IsTsrStart ? 1 : 0) - (x2.IsTsrStart ? 1 : 0);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // The exit case always hashes to 0.
            if (this is _TsrExit)
            {
                num = 0;
                return num;
            }
            else
            {
                var start = (TsrStart)this;
                num = 1;
                // num is 1, so the start hash is the item hash + 64 - 1640531527. For an item hash
                // of 100 that is -1640531363; larger sums wrap in the default unchecked context.
                return -1640531527 + (start.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            }
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            var a = obj as tabblesStartupResult;
            // Values are equal only when they are the same case. Two start values then compare
            // items with the given comparer, and two exit values are always equal.
            return this == null ? obj == null : a != null ? (IsTsrStart ? 1 : 0) == (a.IsTsrStart ? 1 : 0) ? this is TsrStart ? ((TsrStart)this).item.Equals(((TsrStart)a).item, comp) : true : false : false;
        }

        public bool Equals(tabblesStartupResult obj)
        {
            // Same rule as the comparer overload, but the items' own Equals is used; a null
            // argument is never equal.
            return this == null ? obj == null : obj != null && (IsTsrStart ? 1 : 0) == (obj.IsTsrStart ? 1 : 0) ? this is TsrStart ? ((TsrStart)this).item.Equals(((TsrStart)obj).item) : true : false;
        }

        public override bool Equals(object obj)
        {
            var a = obj as tabblesStartupResult;
            // Arguments of any other type, and null, are not equal.
            return a != null ? Equals(a) : false;
        }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public abstract partial class PluginLoad : IEquatable<PluginLoad>, IStructuralEquatable
    {
        [DebuggerNonUserCode]
        internal PluginLoad() { }

        /// <summary>
        /// Case 0, success: a list of plugin/string pairs together with one further string.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static PluginLoad NewPluginLoadOk(Tuple<FSharpList<Tuple<IPlugin, string>>, string> item)
        {
            return new PluginLoadOk(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsPluginLoadOk
        {
            [DebuggerNonUserCode]
            get { return this is PluginLoadOk; }
        }

        /// <summary>
        /// Case 1, error: just a message string.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static PluginLoad NewPluginLoadError(string item)
        {
            return new PluginLoadError(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsPluginLoadError
        {
            [DebuggerNonUserCode]
            get { return this is PluginLoadError; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                // An error value has Tag 1 and anything else has Tag 0.
                return this is PluginLoadError ? 1 : 0;
            }
        }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PluginLoad, string>>(new PrintfFormat<FSharpFunc<PluginLoad, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            if (this is PluginLoadOk)
            {
                var _ok = (PluginLoadOk)this;
                num = 0;
                // The list is hashed with the supplied comparer, but the string next to it uses
                // its own GetHashCode.
                var listHash = _ok.item.Item1.GetHashCode(comp);
                // List hash times 33, XOR the string hash (0 for null); num is 0, so nothing more
                // is added. A list hash of 2 with a null string gives 66, then 66 - 1640531527 =
                // -1640531461.
                return -1640531527 + ((((listHash << 5) + listHash) ^ (_ok.item.Item2 == null ? 0 : _ok.item.Item2.GetHashCode())) + ((num << 6) + (num >> 2)));
            }
            else
            {
                var x = (PluginLoadError)this;
                num = 1;
                // num is 1, which adds 64; a null message therefore hashes to 64 - 1640531527 =
                // -1640531463.
                return -1640531527 + (((x.item == null ? 0 : x.item.GetHashCode())) + ((num << 6) + (num >> 2)));
            }
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class commandLineResult : IEquatable<commandLineResult>, IStructuralEquatable, IComparable<commandLineResult>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool mustShowSplashScreen;

        /// <summary>
        /// Read-only view of the single flag; the flag can only be set by the constructor.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public bool obsolete_clrMustShowSplashScreen
        {
            get { return mustShowSplashScreen; }
        }

        public commandLineResult(bool obsolete_clrMustShowSplashScreen) { mustShowSplashScreen = obsolete_clrMustShowSplashScreen; }
        public int CompareTo(commandLineResult obj)
        {
            // Ordering treats false as 0 and true as 1, so false sorts before true and a null
            // argument sorts first.
            return this == null ? obj == null ? 0 : -1 : obj == null ? 1 : (mustShowSplashScreen ? 1 : 0) < (obj.mustShowSplashScreen ? 1 : 0) ? -1 : (mustShowSplashScreen ? 1 : 0) > (obj.mustShowSplashScreen ? 1 : 0) ? 1 : 0;
        }

        public int CompareTo(object obj)
        {
            return CompareTo((commandLineResult)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            var x2 = (commandLineResult)obj;
            // The supplied comparer is not used, because the only field is a bool.
            return this == null ? x2 == null ? 0 : -1 : x2 == null ? 1 : (mustShowSplashScreen ? 1 : 0) < (x2.mustShowSplashScreen ? 1 : 0) ? -1 : (mustShowSplashScreen ? 1 : 0) > (x2.mustShowSplashScreen ? 1 : 0) ? 1 : 0;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                // The hash is the constant plus 0 or 1: false gives -1640531527 and true gives
                // -1640531526.
                return -1640531527 + ((mustShowSplashScreen ? 1 : 0) + ((0 << 6) + (0 >> 2)));
            }
            else
            {
                return 0;
            }
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            var a = obj as commandLineResult;
            // Two results are equal only when their flags match; objects of any other type are
            // never equal.
            return this == null ? obj == null : a != null ? mustShowSplashScreen == a.mustShowSplashScreen : false;
        }

        public bool Equals(commandLineResult obj)
        {
            return this == null ? obj == null : obj != null ? mustShowSplashScreen == obj.mustShowSplashScreen : false;
        }

        public override bool Equals(object obj)
        {
            var a = obj as commandLineResult;
            return a != null ? Equals(a) : false;
        }
    }
}
