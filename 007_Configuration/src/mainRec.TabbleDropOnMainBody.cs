/*
 * Implements drag-and-drop behaviour for a file panel as small F# function objects and WPF event
 * handlers. Drop and drag handlers read the drag data as an AkDataObject and take one branch when
 * it is present and another when it is absent. Attacher and detacher pairs add and remove one
 * DragEventHandler on a DockPanel, and wrapper types turn a curried F# callback into that
 * delegate. Predicates and projections compare the atoms in a drag with the panel's active tabbles
 * (FilePanel.ats), and two lazy sequences filter on that comparison. Other function objects carry
 * captured values into mainRec's drop operations for atoms, tags, files and URLs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

public static partial class mainRec
{
  /// <summary>
  /// Predicate over one active tabble: true when its at_ak equals the atom (apAk) of the captured
  /// akAndParent.
  /// </summary>
  [Serializable]
  internal class ActiveAkMatcher : FSharpFunc<Tabbles_decl.activeTabbleAndData, bool>
  {
    public Tabbles_decl.akAndParent Parent;

    public ActiveAkMatcher(Tabbles_decl.akAndParent ak) : base()
    {
      this.Parent = ak;
    }

    public override bool Invoke(Tabbles_decl.activeTabbleAndData at)
    {
      Tabbles_decl.phTabble v = at.atdAt.at_ak;
      Tabbles_decl.phTabble v_1 = this.Parent.apAk;
      // GenericEqualityComparer gives F# structural equality, so two distinct phTabble instances
      // with equal contents match.
      return v.Equals(v_1, LanguagePrimitives.GenericEqualityComparer);
    }
  }


  /// <summary>
  /// Lazy sequence over DataObject.aks that yields each akAndParent whose atom matches none of the
  /// panel's active tabbles. Every pass re-reads both collections, because enumeration starts only
  /// on the first GenerateNext.
  /// </summary>
  [CompilationMappingAttribute(SourceConstructFlags.Closure)]
  [Serializable]
  internal sealed class AkAndParentSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<Tabbles_decl.akAndParent>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public BelmeVan.wnd_file_panel FilePanel;
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public BelmeVan.AkDataObject DataObject;
    /// <summary>
    /// Holds the element being tested, or the one just yielded. It is cleared when the sequence
    /// resumes so that it keeps no reference.
    /// </summary>
    public Tabbles_decl.akAndParent CurrentAk;
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public IEnumerator<Tabbles_decl.akAndParent> @enum;
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public int State;
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public Tabbles_decl.akAndParent current;

    public AkAndParentSequence(BelmeVan.wnd_file_panel fp, BelmeVan.AkDataObject akd, Tabbles_decl.akAndParent ak, IEnumerator<Tabbles_decl.akAndParent> @enum, int pc, Tabbles_decl.akAndParent current)
      : base()
    {
      this.FilePanel = fp;
      this.DataObject = akd;
      this.CurrentAk = ak;
      this.@enum = @enum;
      this.State = pc;
      this.current = current;
    }

    /// <summary>
    /// Returns 1 after storing the next element in current, and 0 when the sequence is done. The
    /// next parameter is never assigned here.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<Tabbles_decl.akAndParent> next)
    {
      // Once finished, any further call returns 0 at once and does not reopen the enumerator.
      if (State == 3)
      {
        this.current = null;
        return 0;
      }

      if (State != 1)
      {
        if (State == 2)
        {
          // Resuming after a yield: the loop below continues from where the enumerator stopped.
          this.CurrentAk = null;
        }
        else
        {
          // First call from state 0 opens the enumerator over DataObject.aks.
          @enum = ((IEnumerable<Tabbles_decl.akAndParent>)(object)DataObject.aks).GetEnumerator();
          State = 1;
        }

        while (((System.Collections.IEnumerator)@enum).MoveNext())
        {
          this.CurrentAk = @enum.Current;
          // For example, with aks [A, B] and ats holding only B, the first call yields A and the
          // second call ends the sequence. With empty ats every ak is yielded.
          if (!(Microsoft.FSharp.Collections.SeqModule.Exists<Tabbles_decl.activeTabbleAndData>(new mainRec.ActiveAkMatcher(CurrentAk), (IEnumerable<Tabbles_decl.activeTabbleAndData>)(object)FilePanel.ats)))
          {
            State = 2;
            this.current = CurrentAk;
            return 1;
          }
          this.CurrentAk = null;
        }
      }

      State = 3;
      // The enumerator is disposed on normal completion, as well as by Close when enumeration
      // stops early.
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tabbles_decl.akAndParent>>(@enum);
      @enum = null;
      State = 3;
      this.current = null;
      return 0;
    }

    /// <summary>
    /// Releases the enumerator when enumeration stops before the end. In state 0 nothing was
    /// opened, so it only marks the sequence finished.
    /// </summary>
    public override void Close()
    {
      Exception v = null;
      while (State != 3)
      {
        try
        {
          if (State != 0)
          {
            // State is set to 3 before Dispose so that a throwing Dispose still ends the while
            // loop.
            State = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tabbles_decl.akAndParent>>(@enum);
          }
          State = 3;
          this.current = null;
        }
        catch (Exception _e_)
        {
          // A thrown object that is not an Exception arrives wrapped in RuntimeWrappedException,
          // so it is unwrapped first. The exception is rethrown only after cleanup.
          object e = _e_ is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)_e_).WrappedException : _e_;
          Exception exn = (Exception)e;
          v = exn;
        }
      }

      if (v != null)
      {
        Exception e_1 = v;
        throw e_1;
      }
    }

    /// <summary>
    /// True only while an enumerator may be open (states 1 and 2), so Close has work to do only
    /// then.
    /// </summary>
    public override bool CheckClose
    {
      get
      {
        switch (State)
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
    public override Tabbles_decl.akAndParent LastGenerated
    {
      get
      {
        return current;
      }
    }

    [DebuggerNonUserCode]
    public override IEnumerator<Tabbles_decl.akAndParent> GetFreshEnumerator()
    {
      // Each new enumeration starts in state 0 with no cursor and shares only the panel and data
      // object.
      return new mainRec.AkAndParentSequence(FilePanel, DataObject, null, null, 0, null);
    }
  }


  /// <summary>
  /// Action run for a parent atom. It passes the captured akChiusi list to onAksDroppedOnAk with
  /// CmUnspecified as the copy/move mode.
  /// </summary>
  [Serializable]
  internal class MoveAtomsAction : FSharpFunc<Tabbles_decl.phTabble, Unit>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public Tabbles_decl.userData uid;
    public FSharpList<Tabbles_decl.akAndParent> akChiusi;

    public MoveAtomsAction(Tabbles_decl.userData uid, FSharpList<Tabbles_decl.akAndParent> akChiusi) : base()
    {
      this.uid = uid;
      this.akChiusi = akChiusi;
    }

    public override Unit Invoke(Tabbles_decl.phTabble akParent)
    {
      mainRec.onAksDroppedOnAk(akParent, akChiusi, Misc.copyOrMove.CmUnspecified, uid);
      return null;
    }
  }


  /// <summary>
  /// Deferred action that removes one tag from one content item by calling
  /// untagCtsMaybeRecursiveAndPopup with single-element lists.
  /// </summary>
  [Serializable]
  internal class DetachTabbleAction : FSharpFunc<Unit, Unit>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public BelmeVan.wnd_file_panel FilePanel;
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public Tabbles_decl.userData uid;
    public Tabbles_decl.ctInDbFormat Ct;
    public Tabbles_decl.phTag Label;

    public DetachTabbleAction(BelmeVan.wnd_file_panel fp, Tabbles_decl.userData uid, Tabbles_decl.ctInDbFormat ct, Tabbles_decl.phTag lab) : base()
    {
      this.FilePanel = fp;
      this.uid = uid;
      this.Ct = ct;
      this.Label = lab;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      // Ct and Label each go into a one-element list, so the call covers exactly this pair.
      mainRec.untagCtsMaybeRecursiveAndPopup(FSharpList<Tabbles_decl.ctInDbFormat>.Cons(Ct, FSharpList<Tabbles_decl.ctInDbFormat>.Empty), FSharpList<Tabbles_decl.phTag>.Cons(Label, FSharpList<Tabbles_decl.phTag>.Empty), FilePanel, uid);
      return null;
    }
  }


  /// <summary>
  /// Projection from an active tabble to its atom (at_ak).
  /// </summary>
  [Serializable]
  internal class ActiveTabbleToAtom : FSharpFunc<Tabbles_decl.activeTabbleAndData, Tabbles_decl.phTabble>
  {
    public ActiveTabbleToAtom() : base()
    {

    }

    public override Tabbles_decl.phTabble Invoke(Tabbles_decl.activeTabbleAndData at)
    {
      return at.atdAt.at_ak;
    }
  }


  /// <summary>
  /// Predicate on a path string.
  /// </summary>
  [Serializable]
  internal class DoubleSlashPathPredicate : FSharpFunc<string, bool>
  {
    public DoubleSlashPathPredicate() : base()
    {

    }

    public override bool Invoke(string f)
    {
      // The C# literal is two backslash characters. "\\\\server\\share" gives true, "C:\\dir"
      // gives false, and a null string throws.
      return f.StartsWith("\\\\");
    }
  }


  /// <summary>
  /// Builds a file content item from a disk id and a database-format path, with a flag from
  /// DirectoryChecker.directoryExists.
  /// </summary>
  [Serializable]
  internal class FileCtFactory : FSharpFunc<Misc.diskIdAndPathInDbFormat, Tabbles_decl.ctInDbFormat>
  {
    public string fullPath;

    public FileCtFactory(string fullPath) : base()
    {
      this.fullPath = fullPath;
    }

    public override Tabbles_decl.ctInDbFormat Invoke(Misc.diskIdAndPathInDbFormat aa)
    {
      // The directory check uses the captured full path, not the database path, and runs when
      // Invoke is called, so the flag reflects the disk at that moment.
      return Tabbles_decl.ctInDbFormat.NewCtFile(new Tabbles_decl.fileInDbFormat(aa.pathInDbFormat, aa.diskId, DirectoryChecker.directoryExists(fullPath)));
    }
  }


  /// <summary>
  /// Turns a full path into an optional file content item.
  /// </summary>
  [Serializable]
  internal class StringToOptionalCt : FSharpFunc<string, FSharpOption<Tabbles_decl.ctInDbFormat>>
  {
    public StringToOptionalCt() : base()
    {

    }

    public override FSharpOption<Tabbles_decl.ctInDbFormat> Invoke(string fullPath)
    {
      // The optional result of maybeGetDiskIdAndPartialPathOfFullPath goes to Misc.propagaNone
      // together with a FileCtFactory that captures the same full path.
      return Misc.propagaNone<Misc.diskIdAndPathInDbFormat, Tabbles_decl.ctInDbFormat>(Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(fullPath), new mainRec.FileCtFactory(fullPath));
    }
  }


  /// <summary>
  /// Deferred action that adds a URL content item to the captured atoms, with a title fetched for
  /// the URL.
  /// </summary>
  [Serializable]
  internal class AddUrlTabbleAction : FSharpFunc<Unit, Unit>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public Tabbles_decl.userData uid;
    public FSharpList<Tabbles_decl.phTabble> normal_atoms;
    public string url_str;

    public AddUrlTabbleAction(Tabbles_decl.userData uid, FSharpList<Tabbles_decl.phTabble> normal_atoms, string url_str) : base()
    {
      this.uid = uid;
      this.normal_atoms = normal_atoms;
      this.url_str = url_str;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      // The function name says it must run on a worker thread. A null FSharpOption is None here.
      FSharpOption<string> v = Misc.titleOfUrl_mustExecInThread(url_str);
      string v_1;
      if (v != null)
      {
        string tit = v.Value;
        v_1 = tit;
      }
      else
      {
        // With no title found, the URL text itself becomes the title.
        v_1 = url_str;
      }

      string title = v_1;
      // The new URL item carries the user's udUid and is sent as a one-element list together with
      // normal_atoms.
      mainRec.onCtsDroppedOnAtomsOrVicev(FSharpList<Tabbles_decl.ctInDbFormat>.Cons(Tabbles_decl.ctInDbFormat.NewCtUrl(new Tabbles_decl.logicalUrl(url_str, uid.udUid, title)), FSharpList<Tabbles_decl.ctInDbFormat>.Empty), normal_atoms, uid);
      return null;
    }
  }


  /// <summary>
  /// Handles a drop on the panel: it first hides the panel's drag window, then dispatches on the
  /// kind of drag data.
  /// </summary>
  [CompilationMappingAttribute(SourceConstructFlags.Closure)]
  [Serializable]
  internal sealed class AkDropHandler
  {
    public BelmeVan.wnd_file_panel FilePanel;
    public Tabbles_decl.userData uid;

    public AkDropHandler(BelmeVan.wnd_file_panel fp, Tabbles_decl.userData uid) : base()
    {
      this.FilePanel = fp;
      this.uid = uid;
    }

    internal void Invoke(object sender, DragEventArgs e)
    {
      ((System.Windows.Window)FilePanel.wnd_drag_file_panel).Hide();
      BelmeVan.AkDataObject v = (BelmeVan.AkDataObject)(e.Data.GetData(typeof(BelmeVan.AkDataObject)));
      // Null means the drag holds no AkDataObject. That case goes to the file/text path, and every
      // other case goes to the atom path.
      if (!LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<BelmeVan.AkDataObject>(v, (BelmeVan.AkDataObject)(null)))
      {
        mainRec.OnAkDataDropped(FilePanel, uid, e, v, null);
      }
      else
      {
        mainRec.OnFilesOrTextDropped(FilePanel, uid, e, null);
      }

      return;
    }
  }


  /// <summary>
  /// Subscribes the given delegate to the captured DockPanel's DragEnter event.
  /// </summary>
  [Serializable]
  internal class DragEnterAttacher : FSharpFunc<DragEventHandler, Unit>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public System.Windows.Controls.DockPanel eventTarget;

    public DragEnterAttacher(System.Windows.Controls.DockPanel eventTarget) : base()
    {
      this.eventTarget = eventTarget;
    }

    public override Unit Invoke(DragEventHandler eventDelegate)
    {
      ((System.Windows.UIElement)eventTarget).DragEnter += eventDelegate;
      return null;
    }
  }


  /// <summary>
  /// Unsubscribes from DragEnter. Removal only works with the same delegate instance that was
  /// added.
  /// </summary>
  [Serializable]
  internal class DragEnterDetacher : FSharpFunc<DragEventHandler, Unit>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public System.Windows.Controls.DockPanel eventTarget;

    public DragEnterDetacher(System.Windows.Controls.DockPanel eventTarget) : base()
    {
      this.eventTarget = eventTarget;
    }

    public override Unit Invoke(DragEventHandler eventDelegate)
    {
      ((System.Windows.UIElement)eventTarget).DragEnter -= eventDelegate;
      return null;
    }
  }


  /// <summary>
  /// Adapter whose Invoke matches DragEventHandler and forwards to a curried F# callback.
  /// </summary>
  [CompilationMappingAttribute(SourceConstructFlags.Closure)]
  [Serializable]
  internal sealed class DragEventInvoker
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback;

    public DragEventInvoker(FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback) : base()
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, DragEventArgs e)
    {
      // InvokeFast applies both curried arguments in one step instead of calling the callback
      // twice.
      FSharpFunc<object, DragEventArgs>.InvokeFast<Unit>(callback, sender, e);
      return;
    }
  }


  /// <summary>
  /// Wraps a curried drag callback in a new DragEventHandler.
  /// </summary>
  [Serializable]
  internal class CallbackToDragHandler : FSharpFunc<FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>>, DragEventHandler>
  {
    public CallbackToDragHandler() : base()
    {

    }

    public override DragEventHandler Invoke(FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback)
    {
      // Each call makes a new wrapper and delegate, so a handler must be detached with the
      // instance this call returned.
      return new DragEventHandler(new mainRec.DragEventInvoker(callback).Invoke);
    }
  }


  /// <summary>
  /// Atom filter based on the phTabble case and its set tag.
  /// </summary>
  [Serializable]
  internal class NonNullAtomFilter : FSharpFunc<Tabbles_decl.phTabble, bool>
  {
    public NonNullAtomFilter() : base()
    {

    }

    /// <summary>
    /// Returns true only for a Pts whose set has Tag 0. Every other case, including other set
    /// tags, returns false.
    /// </summary>
    public override bool Invoke(Tabbles_decl.phTabble _arg3)
    {
      if ((object)_arg3 is Tabbles_decl.phTabble.Pts)
      {
        Tabbles_decl.phTabble.Pts v = (Tabbles_decl.phTabble.Pts)(object)_arg3;
        if (v.Item.Tag == Tabbles_decl.physicalTabbleSet.Tags.PtsTag)
        {
          Tabbles_decl.phTag tid = ((Tabbles_decl.physicalTabbleSet.PtsTag)(object)v.Item).Item;
          return true;
        }
        else
        {
          return false;
        }
      }
      else
      {
        return false;
      }
    }
  }


  /// <summary>
  /// Same projection as ActiveTabbleToAtom: returns the active tabble's at_ak.
  /// </summary>
  [Serializable]
  internal class ActiveTabbleAtomMapper : FSharpFunc<Tabbles_decl.activeTabbleAndData, Tabbles_decl.phTabble>
  {
    public ActiveTabbleAtomMapper() : base()
    {

    }

    public override Tabbles_decl.phTabble Invoke(Tabbles_decl.activeTabbleAndData at)
    {
      return at.atdAt.at_ak;
    }
  }


  /// <summary>
  /// Same test as ActiveAkMatcher with the operands of Equals swapped.
  /// </summary>
  [Serializable]
  internal class MatchesAkParent : FSharpFunc<Tabbles_decl.activeTabbleAndData, bool>
  {
    public Tabbles_decl.akAndParent Parent;

    public MatchesAkParent(Tabbles_decl.akAndParent ak) : base()
    {
      this.Parent = ak;
    }

    public override bool Invoke(Tabbles_decl.activeTabbleAndData at)
    {
      Tabbles_decl.phTabble v = this.Parent.apAk;
      Tabbles_decl.phTabble v_1 = at.atdAt.at_ak;
      return v.Equals(v_1, LanguagePrimitives.GenericEqualityComparer);
    }
  }


  /// <summary>
  /// Predicate over one dragged ak: true when any active tabble in the panel has the same atom.
  /// </summary>
  [Serializable]
  internal class CloseableAtomPredicate : FSharpFunc<Tabbles_decl.akAndParent, bool>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public BelmeVan.wnd_file_panel FilePanel;

    public CloseableAtomPredicate(BelmeVan.wnd_file_panel fp) : base()
    {
      this.FilePanel = fp;
    }

    public override bool Invoke(Tabbles_decl.akAndParent ak)
    {
      // Seq.exists stops at the first match. With empty ats the result is false for every ak.
      return Microsoft.FSharp.Collections.SeqModule.Exists<Tabbles_decl.activeTabbleAndData>(new mainRec.MatchesAkParent(ak), (IEnumerable<Tabbles_decl.activeTabbleAndData>)(object)FilePanel.ats);
    }
  }


  /// <summary>
  /// Lazy sequence over FilePanel.ats with one inner enumerator per active tabble. Only Pts atoms
  /// with PtsTag produce an element.
  /// </summary>
  [CompilationMappingAttribute(SourceConstructFlags.Closure)]
  [Serializable]
  internal sealed class AtomsNotInDragSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<Tabbles_decl.phTabble>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public BelmeVan.wnd_file_panel FilePanel;
    /// <summary>
    /// The active tabble being examined. It is cleared once its inner sequence is done.
    /// </summary>
    public Tabbles_decl.activeTabbleAndData ActiveTabble;
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public Tabbles_decl.phTabble matchValue;
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public IEnumerator<Tabbles_decl.activeTabbleAndData> @enum;
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public Tabbles_decl.phTabble Value;
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public IEnumerator<Tabbles_decl.phTabble> enum0;
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public int State;
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public Tabbles_decl.phTabble current;

    public AtomsNotInDragSequence(BelmeVan.wnd_file_panel fp, Tabbles_decl.activeTabbleAndData at, Tabbles_decl.phTabble matchValue, IEnumerator<Tabbles_decl.activeTabbleAndData> @enum, Tabbles_decl.phTabble v, IEnumerator<Tabbles_decl.phTabble> enum0, int pc, Tabbles_decl.phTabble current)
      : base()
    {
      this.FilePanel = fp;
      this.ActiveTabble = at;
      this.matchValue = matchValue;
      this.@enum = @enum;
      this.Value = v;
      this.enum0 = enum0;
      this.State = pc;
      this.current = current;
    }

    /// <summary>
    /// Yields at_ak for every active tabble in the panel whose phTabble is a Pts with set Tag
    /// 0. Any other tabble produces an empty inner sequence and is skipped. State 0 means not
    /// started, 1 means outer loop, 2 means inner enumerator open, 3 means just yielded from inner,
    /// and 4 means finished.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<Tabbles_decl.phTabble> next)
    {
      if (State == 4)
      {
        this.current = null;
        return 0;
      }

      bool finished = State == 1;
      bool inInner = State == 3;
      if (State == 3)
      {
        // Resuming after a yield: inInner is true, so the loop skips fetching a new tabble and
        // asks the same inner cursor for its next element.
        this.Value = null;
      }
      else if (State == 2)
      {
        // Entering in state 2 means an inner cursor is still open. It is disposed before the outer
        // loop moves on.
        State = 1;
        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tabbles_decl.phTabble>>(enum0);
        this.enum0 = null;
        this.matchValue = null;
        this.ActiveTabble = null;
      }
      else if (!finished)
      {
        // First call only: the outer cursor is opened over the panel's current ats.
        @enum = ((IEnumerable<Tabbles_decl.activeTabbleAndData>)(object)FilePanel.ats).GetEnumerator();
        State = 1;
      }

      while (!finished)
      {
        if (!inInner)
        {
          // When the outer cursor is exhausted, control drops to the final cleanup below.
          if (!(((System.Collections.IEnumerator)@enum).MoveNext()))
            break;
          this.ActiveTabble = @enum.Current;
          this.matchValue = ActiveTabble.atdAt.at_ak;
          // The inner sequence has either one element or none. The only match that yields is
          // Pts with Tag 0.
          IEnumerable<Tabbles_decl.phTabble> atoms = Microsoft.FSharp.Collections.SeqModule.Empty<Tabbles_decl.phTabble>();
          if ((object)this.matchValue is Tabbles_decl.phTabble.Pts)
          {
            Tabbles_decl.phTabble.Pts v_2 = (Tabbles_decl.phTabble.Pts)(object)matchValue;
            if (v_2.Item.Tag == Tabbles_decl.physicalTabbleSet.Tags.PtsTag)
            {
              atoms = Microsoft.FSharp.Collections.SeqModule.Singleton<Tabbles_decl.phTabble>(ActiveTabble.atdAt.at_ak);
            }
          }

          // The inner sequence is opened even when it is empty. The MoveNext below then fails and
          // the loop moves to the next tabble.
          this.enum0 = atoms.GetEnumerator();
          State = 2;
        }

        inInner = false;
        // For ats [Pts(PtsTag x), other], the first call yields x and the second call empties the
        // inner cursor. The other tabble gives an empty inner sequence, and the sequence ends.
        if (((System.Collections.IEnumerator)enum0).MoveNext())
        {
          this.Value = enum0.Current;
          State = 3;
          this.current = Value;
          return 1;
        }

        // Inner sequence exhausted: dispose it, clear the per-tabble fields and return to the
        // outer loop.
        State = 1;
        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tabbles_decl.phTabble>>(enum0);
        this.enum0 = null;
        this.matchValue = null;
        this.ActiveTabble = null;
      }

      State = 4;
      // The outer cursor is disposed only after the last inner one has been released.
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tabbles_decl.activeTabbleAndData>>(@enum);
      @enum = null;
      State = 4;
      this.current = null;
      return 0;
    }

    /// <summary>
    /// Early-stop cleanup. An open inner cursor is released before the outer one.
    /// </summary>
    public override void Close()
    {
      Exception v = null;
      while (State != 4)
      {
        try
        {
          if (State != 0)
          {
            if (State != 1)
            {
              // State drops to 1 before the inner Dispose. If that Dispose throws, the next pass
              // of the loop still disposes the outer cursor.
              State = 1;
              LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tabbles_decl.phTabble>>(enum0);
            }
            State = 4;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tabbles_decl.activeTabbleAndData>>(@enum);
          }
          State = 4;
          this.current = null;
        }
        catch (Exception _e_)
        {
          object e = _e_ is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)_e_).WrappedException : _e_;
          Exception exn = (Exception)e;
          v = exn;
        }
      }

      if (v != null)
      {
        // Only the last exception caught during cleanup is rethrown.
        Exception e_1 = v;
        throw e_1;
      }
    }

    /// <summary>
    /// True in states 1 to 3, where at least the outer cursor may be open.
    /// </summary>
    public override bool CheckClose
    {
      get
      {
        switch (State)
        {
          case 0:
          case 4:
            return false;
          default:
            return true;
        }
      }
    }

    [DebuggerNonUserCode]
    public override Tabbles_decl.phTabble LastGenerated
    {
      get
      {
        return current;
      }
    }

    [DebuggerNonUserCode]
    public override IEnumerator<Tabbles_decl.phTabble> GetFreshEnumerator()
    {
      // A fresh enumeration keeps only the panel reference and starts in state 0.
      return new mainRec.AtomsNotInDragSequence(FilePanel, null, null, null, null, null, 0, null);
    }
  }


  /// <summary>
  /// Drag handler for the panel's main body that picks feedback based on the drag data.
  /// </summary>
  [CompilationMappingAttribute(SourceConstructFlags.Closure)]
  [Serializable]
  internal sealed class DropMainBodyHandler
  {
    public BelmeVan.wnd_file_panel FilePanel;

    public DropMainBodyHandler(BelmeVan.wnd_file_panel fp) : base()
    {
      this.FilePanel = fp;
    }

    internal void Invoke(object sender, DragEventArgs e)
    {
      BelmeVan.AkDataObject v = (BelmeVan.AkDataObject)(e.Data.GetData(typeof(BelmeVan.AkDataObject)));
      // Without an AkDataObject the drag is treated as files through OnFileDragOver. With one,
      // ShowAkDragExplanation receives the data object.
      if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<BelmeVan.AkDataObject>(v, (BelmeVan.AkDataObject)(null)))
      {
        mainRec.OnFileDragOver(FilePanel, e, null);
      }
      else
      {
        mainRec.ShowAkDragExplanation(FilePanel, e, v, null);
      }

      return;
    }
  }


  /// <summary>
  /// Subscribes the given delegate to the captured DockPanel's DragLeave event.
  /// </summary>
  [Serializable]
  internal class DragLeaveAttacher2 : FSharpFunc<DragEventHandler, Unit>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public System.Windows.Controls.DockPanel eventTarget;

    public DragLeaveAttacher2(System.Windows.Controls.DockPanel eventTarget) : base()
    {
      this.eventTarget = eventTarget;
    }

    public override Unit Invoke(DragEventHandler eventDelegate)
    {
      ((System.Windows.UIElement)eventTarget).DragLeave += eventDelegate;
      return null;
    }
  }


  /// <summary>
  /// Unsubscribes from DragLeave. It needs the same delegate instance that was attached.
  /// </summary>
  [Serializable]
  internal class DragLeaveDetacher2 : FSharpFunc<DragEventHandler, Unit>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public System.Windows.Controls.DockPanel eventTarget;

    public DragLeaveDetacher2(System.Windows.Controls.DockPanel eventTarget) : base()
    {
      this.eventTarget = eventTarget;
    }

    public override Unit Invoke(DragEventHandler eventDelegate)
    {
      ((System.Windows.UIElement)eventTarget).DragLeave -= eventDelegate;
      return null;
    }
  }


  /// <summary>
  /// Same forwarding adapter as DragEventInvoker: it invokes the curried callback with sender and
  /// event args.
  /// </summary>
  [CompilationMappingAttribute(SourceConstructFlags.Closure)]
  [Serializable]
  internal sealed class DragCallbackWrapper
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback;

    public DragCallbackWrapper(FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback) : base()
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, DragEventArgs e)
    {
      FSharpFunc<object, DragEventArgs>.InvokeFast<Unit>(callback, sender, e);
      return;
    }
  }


  [Serializable]
  internal partial class CallbackBinder : FSharpFunc<FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>>, DragEventHandler>
  {
    /// <summary>
    /// Holds no captured state. Its base type makes it a function from a curried drag callback to a
    /// DragEventHandler.
    /// </summary>
    public CallbackBinder() : base()
    {

    }
  }
}
