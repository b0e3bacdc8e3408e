/*
 * Holds small function objects for a WPF file panel, each an FSharpFunc subclass except
 * PanelChildrenSequence, whose fields hold the captured values and whose Invoke does the work when
 * called later. One group places an i_file_item's element into a Panel: it can insert at a
 * position, try an insert and report failure, append, or bring the element into view. The
 * comparers order panel children by modification date, size or name. PanelChildrenListFunc copies
 * the active panel's children into an F# list through PanelChildrenSequence and three enumerator
 * helpers. The image factories pass a tabble control to CreateBallImageFactory and wrap the
 * width-then-height function it returns, while RenderBallImage renders an element into a bitmap
 * that it caches and shows at 16×16.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Security.Permissions;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

using System.Windows.Threading;
using static Misc;
using Microsoft.VisualBasic.FileIO;
using Microsoft.FSharp.Collections;
using BelmeVan;
using static Tabbles_decl;
using System.ServiceModel.Web;
using System.ServiceModel;
using System.Transactions;
using System.Windows.Ink;
using Microsoft.VisualBasic;
using System.Security.AccessControl;
using System.Security.Principal;

public static partial class mainRec
{
    internal partial class InsertIntoPanel : FSharpFunc<Unit, Unit>
    {
        /// <summary>
        /// Inserts the item's element at pos in panel.Children and shifts later children one place
        /// on. Unlike TryInsertIntoPanel, it lets an out-of-range pos throw to the caller. It
        /// returns null, which is how the F# unit value is represented.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            panel.Children.Insert(pos, fileItem.ifi_fwel);
            return null;
        }
    }

    [Serializable]
    internal class AddToPanel : FSharpFunc<Unit, Unit>
    {
        public i_file_item fileItem;
        public Panel panel;

        internal AddToPanel(i_file_item fileItem, Panel panel)
        {
            this.fileItem = fileItem;
            this.panel = panel;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // Add puts the element after all existing children, so repeated calls keep the order
            // of the calls.
            int index = panel.Children.Add(fileItem.ifi_fwel);
            return null;
        }
    }

    /// <summary>
    /// Two-argument comparer for sorting panel children by modification date. Being an
    /// OptimizedClosures.FSharpFunc lets it be called with both elements at once, without a curried
    /// step.
    /// </summary>
    [Serializable]
    internal class ModificationDateComparer : OptimizedClosures.FSharpFunc<UIElement, UIElement, int>
    {
        /// <summary>
        /// This and now are fixed when the comparer is built and passed to
        /// annotateCtWithModificationDateAndName, so every comparison in one sort uses the same
        /// now.
        /// </summary>
        public DispatcherPriority dispatcherPriority;
        public DateTime now;

        internal ModificationDateComparer(DispatcherPriority dispatcherPriority, DateTime now)
        {
            this.dispatcherPriority = dispatcherPriority;
            this.now = now;
        }

        public override int Invoke(UIElement u1, UIElement u2)
        {
            UIElement obj = u1;
            i_file_item recordVar = obj as i_file_item;

            // The result is -1 whenever u1 is not an i_file_item, whatever u2 is, and 1 when only
            // u2 is not one. So a non-file UIElement as u1 sorts ahead of any file item.
            if (recordVar != null)
            {
                i_file_item r1 = recordVar;
                UIElement obj2 = u2;
                i_file_item r2 = obj2 as i_file_item;

                if (r2 != null)
                {
                    i_file_item recordVar2 = r2;
                    // Both items are annotated again on every call, so a sort repeats this work
                    // for each comparison rather than once per item. Each tuple holds the ct, an
                    // optional DateTime and a string, which are passed as six arguments below.
                    Tuple<ctInDbFormat, FSharpOption<DateTime>, string> t1 = mainSplit2.annotateCtWithModificationDateAndName(now, dispatcherPriority, r1.ifi_ct);
                    Tuple<ctInDbFormat, FSharpOption<DateTime>, string> t2 = mainSplit2.annotateCtWithModificationDateAndName(now, dispatcherPriority, recordVar2.ifi_ct);

                    return Misc.ct_comparison_modification_date(t1.Item1, t1.Item2, t1.Item3, t2.Item1, t2.Item2, t2.Item3);
                }
                else return 1;
            }
            else return -1;
        }
    }

    /// <summary>
    /// Same shape as ModificationDateComparer, except that the annotation carries a long in place
    /// of the optional date and ct_comparison_size decides the order.
    /// </summary>
    [Serializable]
    internal class SizeComparer : OptimizedClosures.FSharpFunc<UIElement, UIElement, int>
    {
        public DispatcherPriority dispatcherPriority;
        public DateTime now;

        internal SizeComparer(DispatcherPriority dispatcherPriority, DateTime now)
        {
            this.dispatcherPriority = dispatcherPriority;
            this.now = now;
        }

        public override int Invoke(UIElement u1, UIElement u2)
        {
            UIElement obj = u1;
            i_file_item recordVar = obj as i_file_item;

            // As in the other comparers, -1 means u1 is not a file item and 1 means only u2 is not
            // one.
            if (recordVar != null)
            {
                i_file_item r1 = recordVar;
                UIElement obj2 = u2;
                i_file_item r2 = obj2 as i_file_item;

                if (r2 != null)
                {
                    i_file_item recordVar2 = r2;
                    Tuple<ctInDbFormat, long, string> t1 = mainSplit2.annotateCtWithSizeAndName(now, dispatcherPriority, r1.ifi_ct);
                    Tuple<ctInDbFormat, long, string> t2 = mainSplit2.annotateCtWithSizeAndName(now, dispatcherPriority, recordVar2.ifi_ct);

                    return Misc.ct_comparison_size(t1.Item1, t1.Item2, t1.Item3, t2.Item1, t2.Item2, t2.Item3);
                }
                else return 1;
            }
            else return -1;
        }
    }

    /// <summary>
    /// Comparer that orders file items by the string annotateCtWithName returns for each ct.
    /// Non-file elements are handled as in the other comparers.
    /// </summary>
    [Serializable]
    internal class AlphabeticComparer : OptimizedClosures.FSharpFunc<UIElement, UIElement, int>
    {
        /// <summary>
        /// Supplied by the caller rather than built from now and a priority. It is called once for
        /// each item on every comparison.
        /// </summary>
        public FSharpFunc<ctInDbFormat, Tuple<ctInDbFormat, string>> annotateCtWithName;

        internal AlphabeticComparer(FSharpFunc<ctInDbFormat, Tuple<ctInDbFormat, string>> annotateCtWithName)
        {
            this.annotateCtWithName = annotateCtWithName;
        }

        public override int Invoke(UIElement u1, UIElement u2)
        {
            UIElement obj = u1;
            i_file_item recordVar = obj as i_file_item;

            if (recordVar != null)
            {
                i_file_item r1 = recordVar;
                UIElement obj2 = u2;
                i_file_item r2 = obj2 as i_file_item;

                if (r2 != null)
                {
                    i_file_item recordVar2 = r2;
                    Tuple<ctInDbFormat, string> t1 = annotateCtWithName.Invoke(r1.ifi_ct);
                    Tuple<ctInDbFormat, string> t2 = annotateCtWithName.Invoke(recordVar2.ifi_ct);

                    return Misc.ct_comparison_alphabetic(t1.Item1, t1.Item2, t2.Item1, t2.Item2);
                }
                else return 1;
            }
            else return -1;
        }
    }

    /// <summary>
    /// With MoveNextFunc2 and CurrentChildFunc, this gives RuntimeHelpers.EnumerateFromFunctions
    /// the three steps it needs to read the non-generic UIElementCollection as
    /// IEnumerable&lt;UIElement&gt;: create an enumerator, advance it, and read its current item.
    /// </summary>
    [Serializable]
    internal class ChildEnumeratorFactory : FSharpFunc<Unit, System.Collections.IEnumerator>
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public UIElementCollection inputSequence;

        internal ChildEnumeratorFactory(UIElementCollection inputSequence)
        {
            this.inputSequence = inputSequence;
        }

        public override System.Collections.IEnumerator Invoke(Unit unitVar)
        {
            // Each call returns a new enumerator, so each enumeration starts from the first child.
            return inputSequence.GetEnumerator();
        }
    }

    [Serializable]
    internal class MoveNextFunc2 : FSharpFunc<System.Collections.IEnumerator, bool>
    {
        internal MoveNextFunc2()
        {
        }

        public override bool Invoke(System.Collections.IEnumerator enumerator)
        {
            return enumerator.MoveNext();
        }
    }

    [Serializable]
    internal class CurrentChildFunc : FSharpFunc<System.Collections.IEnumerator, UIElement>
    {
        internal CurrentChildFunc()
        {
        }

        public override UIElement Invoke(System.Collections.IEnumerator enumerator)
        {
            // The cast turns the untyped Current into the UIElement the typed sequence yields.
            return (UIElement)enumerator.Current;
        }
    }

    [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class PanelChildrenSequence : GeneratedSequenceBase<UIElement>
    {
        public Panel panel;
        public UIElement child;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public IEnumerator<UIElement> @enum;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public int programCounter;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public UIElement current;

        public PanelChildrenSequence(Panel panel, UIElement child, IEnumerator<UIElement> @enum, int programCounter, UIElement current)
        {
            this.panel = panel;
            this.child = child;
            this.@enum = @enum;
            this.programCounter = programCounter;
            this.current = current;
        }

        public override int GenerateNext(ref IEnumerable<UIElement> next)
        {
            if (this.programCounter == 3)
            {
                this.current = null;
                return 0;
            }

            if (this.programCounter != 1)
            {
                if (this.programCounter == 2)
                {
                    this.child = null;
                }
                else
                {
                    // Children is read on the first step rather than at construction, so the
                    // sequence sees the children present when enumeration starts.
                    UIElementCollection o = this.panel.Children;
                    this.@enum = RuntimeHelpers.EnumerateFromFunctions<System.Collections.IEnumerator, UIElement>(new ChildEnumeratorFactory(o), new MoveNextFunc2(), new CurrentChildFunc()).GetEnumerator();
                    this.programCounter = 1;
                }

                if (this.@enum.MoveNext())
                {
                    this.child = this.@enum.Current;
                    this.programCounter = 2;
                    this.current = this.child;
                    return 1;
                }
            }

            // Reached when MoveNext finds no more children or the state is 1. @enum is disposed
            // and set to null, and because the state is then 3, Close does not dispose it again.
            this.programCounter = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<UIElement>>(this.@enum);
            this.@enum = null;
            this.programCounter = 3;
            this.current = null;
            return 0;
        }

        public override void Close()
        {
            Exception ex = null;

            while (this.programCounter != 3)
            {
                try
                {
                    if (this.programCounter != 0)
                    {
                        this.programCounter = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<UIElement>>(this.@enum);
                    }
                    this.programCounter = 3;
                    this.current = null;
                }
                catch (Exception exception1)
                {
                    ex = exception1;
                }
            }

            if (ex != null)
            {
                throw ex;
            }
        }

        public override bool CheckClose
        {
            get
            {
                return this.programCounter != 0 && this.programCounter != 3;
            }
        }

        public override UIElement LastGenerated
        {
            [DebuggerNonUserCode]
            get
            {
                return this.current;
            }
        }

        [DebuggerNonUserCode]
        public override IEnumerator<UIElement> GetFreshEnumerator()
        {
            return new PanelChildrenSequence(this.panel, null, null, 0, null);
        }
    }

    /// <summary>
    /// Takes a snapshot of the children of the panel that Misc.getActivePanel returns for
    /// filePanel.
    /// </summary>
    [Serializable]
    internal class PanelChildrenListFunc : FSharpFunc<Unit, FSharpList<UIElement>>
    {
        public wnd_file_panel filePanel;

        internal PanelChildrenListFunc(wnd_file_panel filePanel)
        {
            this.filePanel = filePanel;
        }

        public override FSharpList<UIElement> Invoke(Unit unitVar0)
        {
            Panel activePanel = Misc.getActivePanel(this.filePanel);
            // ToList walks the whole sequence now, so the returned list does not follow later
            // changes to the panel's children. An empty panel yields an empty list.
            return SeqModule.ToList<UIElement>(new PanelChildrenSequence(activePanel, null, null, 0, null));
        }
    }

    /// <summary>
    /// An insert that reports failure as false instead of throwing.
    /// </summary>
    [Serializable]
    internal class TryInsertIntoPanel : FSharpFunc<Unit, bool>
    {
        public i_file_item fileItem;
        public Panel panel;
        /// <summary>
        /// A position that may not be valid for the current children. For example, 5 in a panel
        /// with 3 children is past Count, and Insert rejects it.
        /// </summary>
        public int posUnrealiable;

        internal TryInsertIntoPanel(i_file_item fileItem, Panel panel, int posUnrealiable)
        {
            this.fileItem = fileItem;
            this.panel = panel;
            this.posUnrealiable = posUnrealiable;
        }

        public override bool Invoke(Unit unitVar0)
        {
            bool flag;

            try
            {
                panel.Children.Insert(posUnrealiable, fileItem.ifi_fwel);
                // True means the element is now in panel.Children at posUnrealiable.
                flag = true;
            }
            catch (ArgumentOutOfRangeException)
            {
                flag = false;
            }
            catch (Exception)
            {
                // Every other exception also gives false, so a caller cannot tell an out-of-range
                // position from any other failure.
                flag = false;
            }

            return flag;
        }
    }

    /// <summary>
    /// Appends the element after all existing children, doing the same work as AddToPanel.
    /// </summary>
    [Serializable]
    internal class AppendToPanel : FSharpFunc<Unit, Unit>
    {
        public i_file_item fileItem;
        public Panel panel;

        internal AppendToPanel(i_file_item fileItem, Panel panel)
        {
            this.fileItem = fileItem;
            this.panel = panel;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            int index = panel.Children.Add(fileItem.ifi_fwel);
            return null;
        }
    }

    [Serializable]
    internal class BringIntoViewAction : FSharpFunc<Unit, Unit>
    {
        public i_file_item fileItem;

        internal BringIntoViewAction(i_file_item fileItem)
        {
            this.fileItem = fileItem;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // Raises WPF's bring-into-view request, which an enclosing ScrollViewer handles by
            // scrolling so the element is visible.
            fileItem.ifi_fwel.BringIntoView();
            return null;
        }
    }

    /// <summary>
    /// Predicate for filtering ActiveTabbleEntry values by the captured tabble.
    /// </summary>
    [Serializable]
    internal class MatchesTabbleFilter : FSharpFunc<ActiveTabbleEntry, bool>
    {
        public phTabble tabble;

        internal MatchesTabbleFilter(phTabble tabble)
        {
            this.tabble = tabble;
        }

        public override bool Invoke(ActiveTabbleEntry sa)
        {
            // Uses F# generic equality, which compares structurally for types that define it
            // rather than by reference.
            return sa.sa_ak.Equals(tabble, LanguagePrimitives.GenericEqualityComparer);
        }
    }

    /// <summary>
    /// Renders the captured element into a bitmap sized from the two arguments, caches it under
    /// tabble in the file panel, and returns a 16×16 Image showing it.
    /// </summary>
    [Serializable]
    internal class RenderBallImage : OptimizedClosures.FSharpFunc<double, double, Image>
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public wnd_file_panel filePanel;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public phTabble tabble;
        public UIElement ball;

        internal RenderBallImage(wnd_file_panel filePanel, phTabble tabble, UIElement ball)
        {
            this.filePanel = filePanel;
            this.tabble = tabble;
            this.ball = ball;
        }

        public override Image Invoke(double wt, double ht)
        {
            // The element is measured and arranged at wt×ht first, because RenderTargetBitmap
            // draws the element as it is laid out.
            ball.Measure(new Size(wt, ht));
            ball.Arrange(new System.Windows.Rect(0.0, 0.0, wt, ht));
            // Casting truncates, so 31.7 gives 31 pixels. Both sizes must come out at least 1 for
            // the bitmap to be created, so 0.5 does not work.
            int pixelWidth = (int)wt;
            int pixelHeight = (int)ht;
            // At 100 DPI, a 32-pixel-wide bitmap is 30.72 device-independent units wide (32 × 96 /
            // 100). The Image below scales it to fit 16×16 either way.
            RenderTargetBitmap bmp = new RenderTargetBitmap(pixelWidth, pixelHeight, 100.0, 100.0, PixelFormats.Default);
            bmp.Render(ball);
            // Freezing makes the bitmap read-only, so it can be shared across threads and by other
            // Images that read it from the cache.
            bmp.Freeze();
            // Stores the bitmap under tabble in filePanel.bmpCache.
            filePanel.bmpCache[tabble] = bmp;
            Image img_a = new Image();
            // The image ignores hit tests, so mouse input goes to what lies beneath it.
            img_a.IsHitTestVisible = false;
            img_a.Source = bmp;
            img_a.Width = 16;
            img_a.Height = 16;
            // Uniform keeps the aspect ratio inside the 16×16 box, so a 40×20 rendering is shown
            // at 16×8.
            img_a.Stretch = Stretch.Uniform;
            return img_a;
        }
    }

    /// <summary>
    /// Forwards its argument to innerFunc unchanged. BallImageCurry wraps each one-argument result
    /// in this class.
    /// </summary>
    [Serializable]
    internal class BallImageApply : FSharpFunc<double, Image>
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FSharpFunc<double, Image> innerFunc;

        internal BallImageApply(FSharpFunc<double, Image> innerFunc)
        {
            this.innerFunc = innerFunc;
        }

        public override Image Invoke(double arg20)
        {
            return this.innerFunc.Invoke(arg20);
        }
    }

    [Serializable]
    internal class BallImageCurry : FSharpFunc<double, FSharpFunc<double, Image>>
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FSharpFunc<double, FSharpFunc<double, Image>> outerFunc;

        internal BallImageCurry(FSharpFunc<double, FSharpFunc<double, Image>> outerFunc)
        {
            this.outerFunc = outerFunc;
        }

        /// <summary>
        /// Applying width and then height through this wrapper gives what outerFunc gives for the
        /// same two arguments. Each call builds a new BallImageApply.
        /// </summary>
        public override FSharpFunc<double, Image> Invoke(double arg10)
        {
            FSharpFunc<double, Image> clo = this.outerFunc.Invoke(arg10);
            return new BallImageApply(clo);
        }
    }

    /// <summary>
    /// Captures filePanel and tabble for ucTabbleSquare controls. Invoke's result is wrapped in
    /// BallImageCurry.
    /// </summary>
    [Serializable]
    internal class SquareImageFactory : FSharpFunc<ucTabbleSquare, FSharpFunc<double, FSharpFunc<double, Image>>>
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public wnd_file_panel filePanel;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public phTabble tabble;

        internal SquareImageFactory(wnd_file_panel filePanel, phTabble tabble)
        {
            this.filePanel = filePanel;
            this.tabble = tabble;
        }

        /// <summary>
        /// Builds, for this panel and tabble, a two-step function from width to height to image,
        /// using CreateBallImageFactory.
        /// </summary>
        public override FSharpFunc<double, FSharpFunc<double, Image>> Invoke(ucTabbleSquare arg00)
        {
            // CreateBallImageFactory runs on every Invoke, so each control gets its own function.
            FSharpFunc<double, FSharpFunc<double, Image>> clo = mainRec.CreateBallImageFactory(this.filePanel, this.tabble, arg00);
            return new BallImageCurry(clo);
        }
    }

    /// <summary>
    /// Forwards its argument unchanged, used under SquareImageCurry.
    /// </summary>
    [Serializable]
    internal class SquareImageApply : FSharpFunc<double, Image>
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FSharpFunc<double, Image> innerFunc;

        internal SquareImageApply(FSharpFunc<double, Image> innerFunc)
        {
            this.innerFunc = innerFunc;
        }

        public override Image Invoke(double arg20)
        {
            return this.innerFunc.Invoke(arg20);
        }
    }

    [Serializable]
    internal class SquareImageCurry : FSharpFunc<double, FSharpFunc<double, Image>>
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FSharpFunc<double, FSharpFunc<double, Image>> outerFunc;

        internal SquareImageCurry(FSharpFunc<double, FSharpFunc<double, Image>> outerFunc)
        {
            this.outerFunc = outerFunc;
        }

        /// <summary>
        /// Same forwarding as BallImageCurry, producing a SquareImageApply.
        /// </summary>
        public override FSharpFunc<double, Image> Invoke(double arg10)
        {
            FSharpFunc<double, Image> clo = this.outerFunc.Invoke(arg10);
            return new SquareImageApply(clo);
        }
    }

    /// <summary>
    /// Same as SquareImageFactory, but for ucTabbleNucleusFolder, and its result is wrapped in
    /// SquareImageCurry.
    /// </summary>
    [Serializable]
    internal class FolderImageFactory : FSharpFunc<ucTabbleNucleusFolder, FSharpFunc<double, FSharpFunc<double, Image>>>
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public wnd_file_panel filePanel;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public phTabble tabble;

        internal FolderImageFactory(wnd_file_panel filePanel, phTabble tabble)
        {
            this.filePanel = filePanel;
            this.tabble = tabble;
        }

        public override FSharpFunc<double, FSharpFunc<double, Image>> Invoke(ucTabbleNucleusFolder arg00)
        {
            FSharpFunc<double, FSharpFunc<double, Image>> clo = mainRec.CreateBallImageFactory(this.filePanel, this.tabble, arg00);
            return new SquareImageCurry(clo);
        }
    }

    /// <summary>
    /// Forwards its argument unchanged, used under FolderImageCurry.
    /// </summary>
    [Serializable]
    internal class FolderImageApply : FSharpFunc<double, Image>
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FSharpFunc<double, Image> innerFunc;

        internal FolderImageApply(FSharpFunc<double, Image> innerFunc)
        {
            this.innerFunc = innerFunc;
        }

        public override Image Invoke(double arg20)
        {
            return this.innerFunc.Invoke(arg20);
        }
    }

    [Serializable]
    internal class FolderImageCurry : FSharpFunc<double, FSharpFunc<double, Image>>
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FSharpFunc<double, FSharpFunc<double, Image>> outerFunc;

        internal FolderImageCurry(FSharpFunc<double, FSharpFunc<double, Image>> outerFunc)
        {
            this.outerFunc = outerFunc;
        }

        /// <summary>
        /// Same forwarding as BallImageCurry, producing a FolderImageApply.
        /// </summary>
        public override FSharpFunc<double, Image> Invoke(double arg10)
        {
            FSharpFunc<double, Image> clo = this.outerFunc.Invoke(arg10);
            return new FolderImageApply(clo);
        }
    }

    /// <summary>
    /// Same as SquareImageFactory, but for ucTabbleNucleusRound, and its result is wrapped in
    /// FolderImageCurry.
    /// </summary>
    [Serializable]
    internal class RoundImageFactory : FSharpFunc<ucTabbleNucleusRound, FSharpFunc<double, FSharpFunc<double, Image>>>
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public wnd_file_panel filePanel;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public phTabble tabble;

        internal RoundImageFactory(wnd_file_panel filePanel, phTabble tabble)
        {
            this.filePanel = filePanel;
            this.tabble = tabble;
        }

        public override FSharpFunc<double, FSharpFunc<double, Image>> Invoke(ucTabbleNucleusRound arg00)
        {
            FSharpFunc<double, FSharpFunc<double, Image>> clo = mainRec.CreateBallImageFactory(this.filePanel, this.tabble, arg00);
            return new FolderImageCurry(clo);
        }
    }

    /// <summary>
    /// Forwards its argument unchanged, used under RoundImageCurry.
    /// </summary>
    [Serializable]
    internal class RoundImageApply : FSharpFunc<double, Image>
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FSharpFunc<double, Image> innerFunc;

        internal RoundImageApply(FSharpFunc<double, Image> innerFunc)
        {
            this.innerFunc = innerFunc;
        }

        public override Image Invoke(double arg20)
        {
            return this.innerFunc.Invoke(arg20);
        }
    }

    [Serializable]
    internal class RoundImageCurry : FSharpFunc<double, FSharpFunc<double, Image>>
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FSharpFunc<double, FSharpFunc<double, Image>> outerFunc;

        internal RoundImageCurry(FSharpFunc<double, FSharpFunc<double, Image>> outerFunc)
        {
            this.outerFunc = outerFunc;
        }

        /// <summary>
        /// Same forwarding as BallImageCurry, producing a RoundImageApply.
        /// </summary>
        public override FSharpFunc<double, Image> Invoke(double arg10)
        {
            FSharpFunc<double, Image> clo = this.outerFunc.Invoke(arg10);
            return new RoundImageApply(clo);
        }
    }

    /// <summary>
    /// Same as SquareImageFactory, but for ucTabbleBall, and its result is wrapped in
    /// RoundImageCurry. The four factories pass their control to CreateBallImageFactory in the same
    /// way and differ only in control type and wrapper class.
    /// </summary>
    [Serializable]
    internal class BallImageFactory : FSharpFunc<ucTabbleBall, FSharpFunc<double, FSharpFunc<double, Image>>>
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public wnd_file_panel filePanel;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public phTabble tabble;

        internal BallImageFactory(wnd_file_panel filePanel, phTabble tabble)
        {
            this.filePanel = filePanel;
            this.tabble = tabble;
        }

        public override FSharpFunc<double, FSharpFunc<double, Image>> Invoke(ucTabbleBall arg00)
        {
            FSharpFunc<double, FSharpFunc<double, Image>> clo = mainRec.CreateBallImageFactory(this.filePanel, this.tabble, arg00);
            return new RoundImageCurry(clo);
        }
    }

    [Serializable]
    internal partial class BorderEventBinder : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        /// <summary>
        /// Border kept for use when this function is invoked with a MouseButtonEventHandler.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public Border eventTarget;

        internal BorderEventBinder(Border eventTarget)
        {
            this.eventTarget = eventTarget;
        }
    }
}
