/*
 * Turns overlay-handler messages and annotated database files into lazily produced F# sequences,
 * plus a few small function objects. DrainPendingMessagesFunc takes a snapshot of the shared
 * global message queue and empties it. FileInDbSequence yields each message's file.
 * AnnotatedFileSequence and TagChangeSequence walk annotated files and match each one back to its
 * message by structural file equality. TagChangeSequence keeps only the pairs whose tag state
 * disagrees, and its output type is the input type of WrongFilesXmlSequence, which renders each
 * pair as a "file" XML element. Every sequence is a resumable state machine keyed on ResumePoint:
 * GenerateNext advances it one step, Close disposes the inner enumerator, and GetFreshEnumerator
 * restarts it at state 0 over the same input list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

public static partial class Tabbles_logic
{
  internal sealed partial class ShortcutTabbleSequence : GeneratedSequenceBase<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<Tabbles_decl.phTabble>, Misc.updateTabbleInTree>>
  {
    /// <summary>
    /// Reports whether Close still has an enumerator to release. It is false before the start (0)
    /// and after the end (3). It is true at 1, and at 2 through the break that falls to the final
    /// return. Any other state value also returns true.
    /// </summary>
    public override bool CheckClose
    {
      get
      {
        switch (this.StepIndex)
        {
          case 0:
            return false;
          case 1:
            return true;
          case 2:
            break;
          case 3:
            return false;
        }
        return true;
      }
    }
    [DebuggerNonUserCode]
    public override Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<Tabbles_decl.phTabble>, Misc.updateTabbleInTree> LastGenerated
    {
      get
      {
        return this.current;
      }
    }
    [DebuggerNonUserCode]
    public override IEnumerator<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<Tabbles_decl.phTabble>, Misc.updateTabbleInTree>> GetFreshEnumerator()
    {
      // Builds a new instance from only UserData and res, with every cursor field null and the
      // state set to 0. Each enumeration therefore starts over from the inputs instead of sharing
      // this instance's position.
      return new Tabbles_logic.ShortcutTabbleSequence(UserData, res, null, null, null, 0, null);
    }
  }
  [global::System.Serializable]
  internal class DbUpdateAction : FSharpFunc<Unit, Unit>
  {
    internal DbUpdateAction()
    {
    }
    public override Unit Invoke(Unit unitVar0)
    {
      // The same user id is passed to the query factory and to the sequence that interprets the
      // query results.
      var userData = Misc.getUid();
      // sqlServerInterop.ccr runs the work described by DefaultShortcutsFactory and returns an F#
      // list of createDefaultShortcutsIfNeeded results, which ShortcutTabbleSequence then walks.
      var results = sqlServerInterop.ccr<FSharpList<Db.createDefaultShortcutsIfNeededResult>>(new Tabbles_logic.DefaultShortcutsFactory(userData));
      // SeqModule.ToList forces the whole lazy sequence before mainRec is called, so the handler
      // receives a finished list of tuples rather than a sequence that would reread results on
      // each enumeration.
      mainRec.onAksModifiedInDbUpdateDesktopAndFps(SeqModule.ToList<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<Tabbles_decl.phTabble>, Misc.updateTabbleInTree>>((IEnumerable<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<Tabbles_decl.phTabble>, Misc.updateTabbleInTree>>)new Tabbles_logic.ShortcutTabbleSequence(userData, results, null, null, null, 0, null)), userData);
      // Null is how the F# unit value is represented, so the action returns nothing meaningful.
      return null;
    }
  }
  [global::System.Serializable]
  internal class DrainPendingMessagesFunc : FSharpFunc<Unit, FSharpList<MiscBeforeDb.messageFromOverlayHandler>>
  {
    internal DrainPendingMessagesFunc()
    {
    }
    public override FSharpList<MiscBeforeDb.messageFromOverlayHandler> Invoke(Unit unitVar0)
    {
      // Copies the global queue into a new immutable F# list before anything else. The returned
      // list therefore stays intact after the queue is cleared on the next line.
      var messages = SeqModule.ToList<MiscBeforeDb.messageFromOverlayHandler>((IEnumerable<MiscBeforeDb.messageFromOverlayHandler>) MiscBeforeDb.gFilesToCheckIfInDbAndSendToOverlayHandlerGeneric);
      // This must run after the copy. Clearing first would make the function return an empty list
      // and drop every pending message.
      MiscBeforeDb.gFilesToCheckIfInDbAndSendToOverlayHandlerGeneric.Clear();
      return messages;
    }
  }
  [CompilationMapping(SourceConstructFlags.Closure)]
  [global::System.Serializable]
  internal sealed class FileInDbSequence : GeneratedSequenceBase<Tabbles_decl.fileInDbFormat>
  {
    /// <summary>
    /// The input message list. It is kept so that GetFreshEnumerator can restart over the same
    /// data.
    /// </summary>
    public FSharpList<MiscBeforeDb.messageFromOverlayHandler> messaggi;
    public MiscBeforeDb.messageFromOverlayHandler CurrentMessage;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<MiscBeforeDb.messageFromOverlayHandler> @enum;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int ResumePoint;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Tabbles_decl.fileInDbFormat current;
    /// <summary>
    /// Every piece of state is a constructor argument, so a fresh instance can be built at state 0
    /// with empty cursors.
    /// </summary>
    public FileInDbSequence(FSharpList<MiscBeforeDb.messageFromOverlayHandler> messaggi, MiscBeforeDb.messageFromOverlayHandler currentMessage, IEnumerator<MiscBeforeDb.messageFromOverlayHandler> @enum, int resumePoint, Tabbles_decl.fileInDbFormat current) : base()
    {
      this.messaggi = messaggi;
      this.CurrentMessage = currentMessage;
      this.@enum = @enum;
      this.ResumePoint = resumePoint;
      this.current = current;
    }
    /// <summary>
    /// Returns 1 after storing the next item in current, and 0 when the walk is over. For messages
    /// [m1; m2], successive calls give 1 (m1.file), 1 (m2.file), then 0.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<Tabbles_decl.fileInDbFormat> next)
    {
      bool moveOn = true;
      switch (ResumePoint)
      {
        case 1:
          // State 1 is only set just before MoveNext. Entering here at 1 skips MoveNext and goes
          // straight to the finishing branch.
          moveOn = false;
          break;
        case 2:
          // Resuming after a yield drops the previous message before advancing to the next one.
          CurrentMessage = null;
          break;
        case 3:
          // Once finished, further calls keep returning 0 without touching the disposed
          // enumerator.
          current = (Tabbles_decl.fileInDbFormat) null;
          return 0;
        default:
          // State 0 opens the enumerator. Nothing is read from messaggi until the first
          // GenerateNext call.
          @enum = ((IEnumerable<MiscBeforeDb.messageFromOverlayHandler>) messaggi).GetEnumerator();
          ResumePoint = 1;
          break;
      }
      // This is an if rather than a loop: each call yields at most one file, and every message
      // yields exactly one.
      if (moveOn && @enum.MoveNext())
      {
        CurrentMessage = @enum.Current;
        ResumePoint = 2;
        current = CurrentMessage.file;
        return 1;
      }
      // The state is set to 3 before Dispose runs, so Close sees the sequence as already finished
      // even if disposal throws.
      ResumePoint = 3;
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<MiscBeforeDb.messageFromOverlayHandler>>(@enum);
      // Clearing the field keeps a later Close from disposing the same enumerator a second time.
      @enum = null;
      ResumePoint = 3;
      current = (Tabbles_decl.fileInDbFormat) null;
      return 0;
    }
    public override void Close()
    {
      Exception exception = null;
      // Each pass sets ResumePoint to 3, so the loop body runs once at most. An exception from
      // Dispose is kept and rethrown only after the state has been set.
      while (ResumePoint != 3)
      {
        try
        {
          // At state 0 no enumerator exists yet, so there is nothing to dispose.
          if (ResumePoint != 0)
          {
            ResumePoint = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<MiscBeforeDb.messageFromOverlayHandler>>(@enum);
          }
          ResumePoint = 3;
          current = (Tabbles_decl.fileInDbFormat) null;
        }
        catch (Exception ex)
        {
          exception = ex;
        }
      }
      if (exception != null)
        throw exception;
    }
    public override bool CheckClose
    {
      get
      {
        // Close has work to do only while the enumerator is open, which is states 1 and 2.
        switch (ResumePoint)
        {
          case 0:
            return false;
          case 1:
            return true;
          case 2:
            break;
          case 3:
            return false;
        }
        return true;
      }
    }
    [DebuggerNonUserCode]
    public override Tabbles_decl.fileInDbFormat LastGenerated
    {
      get
      {
        return current;
      }
    }
    [DebuggerNonUserCode]
    public override IEnumerator<Tabbles_decl.fileInDbFormat> GetFreshEnumerator()
    {
      // Only messaggi carries over, so two enumerations of the same sequence walk the list
      // independently.
      return new Tabbles_logic.FileInDbSequence(messaggi, null, null, 0, null);
    }
  }
  [global::System.Serializable]
  internal class TargetFileMatcher : FSharpFunc<MiscBeforeDb.messageFromOverlayHandler, bool>
  {
    /// <summary>
    /// The annotated entry whose file is being looked for in the message list.
    /// </summary>
    public Misc.logicalFileWithTagInfo TargetFile;
    internal TargetFileMatcher(Misc.logicalFileWithTagInfo targetFile)
    {
      this.TargetFile = targetFile;
    }
    /// <summary>
    /// Predicate handed to ListUtils.pick. It returns true for the first message whose file equals
    /// TargetFile.file.
    /// </summary>
    public override bool Invoke(MiscBeforeDb.messageFromOverlayHandler me)
    {
      var fileInDbFormat = me.file;
      Tabbles_decl.fileInDbFormat targetFileInDb = this.TargetFile.file;
      // This uses F# structural equality through GenericEqualityComparer rather than reference
      // equality, so a separately built but equal file still matches.
      return fileInDbFormat.Equals((object) targetFileInDb, LanguagePrimitives.GenericEqualityComparer);
    }
  }
  [CompilationMapping(SourceConstructFlags.Closure)]
  [global::System.Serializable]
  internal sealed class AnnotatedFileSequence : GeneratedSequenceBase<Misc.logicalFileWithTagInfo>
  {
    public FSharpList<MiscBeforeDb.messageFromOverlayHandler> messaggi;
    /// <summary>
    /// The annotated files that are walked in order. Each entry yields exactly one output item.
    /// </summary>
    public FSharpList<Misc.logicalFileWithTagInfo> filesAnnotated;
    public Misc.logicalFileWithTagInfo CurrentFile;
    /// <summary>
    /// Path taken from the matching message, which is needed for the metadata check on tagged
    /// files.
    /// </summary>
    public string fullPath;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<Misc.logicalFileWithTagInfo> @enum;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int ResumePoint;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Misc.logicalFileWithTagInfo current;
    public AnnotatedFileSequence(FSharpList<MiscBeforeDb.messageFromOverlayHandler> messaggi, FSharpList<Misc.logicalFileWithTagInfo> filesAnnotated, Misc.logicalFileWithTagInfo currentFile, string fullPath, IEnumerator<Misc.logicalFileWithTagInfo> @enum, int resumePoint, Misc.logicalFileWithTagInfo current) : base()
    {
      this.messaggi = messaggi;
      this.filesAnnotated = filesAnnotated;
      this.CurrentFile = currentFile;
      this.fullPath = fullPath;
      this.@enum = @enum;
      this.ResumePoint = resumePoint;
      this.current = current;
    }
    /// <summary>
    /// Every branch inside the loop returns 1, so each call consumes one input entry. The output
    /// has as many items as filesAnnotated, in the same order, as long as the message lookup
    /// succeeds.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<Misc.logicalFileWithTagInfo> next)
    {
      bool moveOn = true;
      switch (ResumePoint)
      {
        case 1:
          // Resuming at 1 skips MoveNext and finishes the sequence.
          moveOn = false;
          break;
        case 2:
        case 3:
          // After a tagged entry, both the path and the entry are cleared before moving to the
          // next one.
          fullPath = null;
          CurrentFile = (Misc.logicalFileWithTagInfo) null;
          break;
        case 4:
          // Untagged entries never set fullPath, so only CurrentFile needs clearing here.
          CurrentFile = (Misc.logicalFileWithTagInfo) null;
          break;
        case 5:
          current = (Misc.logicalFileWithTagInfo) null;
          return 0;
        default:
          // State 0 opens the enumerator over filesAnnotated. The message list is read only
          // through the pick lookups.
          @enum = ((IEnumerable<Misc.logicalFileWithTagInfo>) filesAnnotated).GetEnumerator();
          ResumePoint = 1;
          break;
      }
      while (moveOn && @enum.MoveNext())
      {
        CurrentFile = @enum.Current;
        if (CurrentFile.hasTags)
        {
          var sequence = this;
          // pick takes the first message whose file equals this entry's file. If none matches, fail2
          // is called instead of leaving fullPath null, so every tagged file must have a matching
          // message in messaggi.
          var fsharpOption = ListUtils.pick<MiscBeforeDb.messageFromOverlayHandler>(new Tabbles_logic.TargetFileMatcher(CurrentFile), this.messaggi);
          sequence.fullPath = fsharpOption != null ? fsharpOption.Value.path : Tabbles_decl.fail2<string>("vfjk8ru84ufr834nhjmcx");
          // Only tags 1 and 2 keep the file as it is. Any other result yields a copy with hasTags
          // forced to false, so a tagged file loses that flag unless its metadata asks for the
          // special overlay.
          switch (MiscBeforeDb.fileMustHaveSpecialOverlayDueToMetadata(fullPath).Tag)
          {
            case 1:
            case 2:
              // State 3 marks a tagged file passed through unchanged, and state 2 marks the
              // untagged copy below. Both resume the same way.
              ResumePoint = 3;
              current = CurrentFile;
              return 1;
          }
          ResumePoint = 2;
          // Builds a new record with the same file and hasTags false instead of changing the input
          // entry.
          current = new Misc.logicalFileWithTagInfo(CurrentFile.file, false);
          return 1;
        }
        // Files with hasTags false are yielded without the overlay lookup, so they need no matching
        // message.
        ResumePoint = 4;
        current = CurrentFile;
        return 1;
      }
      // Finishing mirrors the other sequences: mark state 5, dispose the enumerator, then clear
      // the field and current.
      ResumePoint = 5;
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Misc.logicalFileWithTagInfo>>(@enum);
      @enum = null;
      ResumePoint = 5;
      current = (Misc.logicalFileWithTagInfo) null;
      return 0;
    }
    public override void Close()
    {
      Exception exception = null;
      while (ResumePoint != 5)
      {
        try
        {
          // State 0 means no enumerator was ever opened, so there is nothing to dispose.
          if (ResumePoint != 0)
          {
            ResumePoint = 5;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Misc.logicalFileWithTagInfo>>(@enum);
          }
          ResumePoint = 5;
          current = (Misc.logicalFileWithTagInfo) null;
        }
        catch (Exception ex)
        {
          exception = ex;
        }
      }
      if (exception != null)
        throw exception;
    }
    public override bool CheckClose
    {
      get
      {
        // States 1 to 4 all hold an open enumerator that Close must release. Only 0 and 5 need no
        // cleanup.
        switch (ResumePoint)
        {
          case 0:
            return false;
          case 1:
            return true;
          case 2:
            return true;
          case 3:
            return true;
          case 4:
            return true;
          case 5:
            return false;
        }
        return true;
      }
    }
    [DebuggerNonUserCode]
    public override Misc.logicalFileWithTagInfo LastGenerated
    {
      get
      {
        return current;
      }
    }
    [DebuggerNonUserCode]
    public override IEnumerator<Misc.logicalFileWithTagInfo> GetFreshEnumerator()
    {
      // A restart reuses both input lists and resets the path, the current file, the enumerator
      // and the state.
      return new Tabbles_logic.AnnotatedFileSequence(messaggi, filesAnnotated, null, null, null, 0, null);
    }
  }
  [global::System.Serializable]
  internal class OldMessageMatcher : FSharpFunc<MiscBeforeDb.messageFromOverlayHandler, bool>
  {
    /// <summary>
    /// The annotated entry whose old overlay message TagChangeSequence needs.
    /// </summary>
    public Misc.logicalFileWithTagInfo TargetFile;
    internal OldMessageMatcher(Misc.logicalFileWithTagInfo targetFile)
    {
      this.TargetFile = targetFile;
    }
    /// <summary>
    /// Same structural file comparison as TargetFileMatcher, used here to find the message paired
    /// with each annotated file.
    /// </summary>
    public override bool Invoke(MiscBeforeDb.messageFromOverlayHandler me)
    {
      var fileInDbFormat = me.file;
      Tabbles_decl.fileInDbFormat targetFileInDb = this.TargetFile.file;
      return fileInDbFormat.Equals((object) targetFileInDb, LanguagePrimitives.GenericEqualityComparer);
    }
  }
  [CompilationMapping(SourceConstructFlags.Closure)]
  [global::System.Serializable]
  internal sealed class TagChangeSequence : GeneratedSequenceBase<Tuple<Misc.logicalFileWithTagInfo, MiscBeforeDb.messageFromOverlayHandler>>
  {
    public FSharpList<MiscBeforeDb.messageFromOverlayHandler> messaggi;
    public FSharpList<Misc.logicalFileWithTagInfo> filesAnnotated;
    public Misc.logicalFileWithTagInfo CurrentFile;
    /// <summary>
    /// The message matched to CurrentFile. Its cachedValue is the tag state the overlay last had.
    /// </summary>
    public MiscBeforeDb.messageFromOverlayHandler oldF;
    /// <summary>
    /// hasTags from the annotated entry, which is the current tag state.
    /// </summary>
    public bool isTagged;
    /// <summary>
    /// cachedValue from the matched message, which is the earlier state to compare against.
    /// </summary>
    public bool wasTagged;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<Misc.logicalFileWithTagInfo> @enum;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int ResumePoint;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Tuple<Misc.logicalFileWithTagInfo, MiscBeforeDb.messageFromOverlayHandler> current;
    public TagChangeSequence(FSharpList<MiscBeforeDb.messageFromOverlayHandler> messaggi, FSharpList<Misc.logicalFileWithTagInfo> filesAnnotated, Misc.logicalFileWithTagInfo currentFile, MiscBeforeDb.messageFromOverlayHandler oldF, bool isTagged, bool wasTagged, IEnumerator<Misc.logicalFileWithTagInfo> @enum, int resumePoint, Tuple<Misc.logicalFileWithTagInfo, MiscBeforeDb.messageFromOverlayHandler> current) : base()
    {
      this.messaggi = messaggi;
      this.filesAnnotated = filesAnnotated;
      this.CurrentFile = currentFile;
      this.oldF = oldF;
      this.isTagged = isTagged;
      this.wasTagged = wasTagged;
      this.@enum = @enum;
      this.ResumePoint = resumePoint;
      this.current = current;
    }
    /// <summary>
    /// Unlike AnnotatedFileSequence, the loop goes on past entries that agree without returning, so
    /// one call can consume several inputs. For [a (hasTags true, cachedValue true); b (false,
    /// true)], the first call skips a and yields (b, message of b), and the second call returns 0.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<Tuple<Misc.logicalFileWithTagInfo, MiscBeforeDb.messageFromOverlayHandler>> next)
    {
      bool moveOn = true;
      switch (ResumePoint)
      {
        case 1:
          moveOn = false;
          break;
        case 2:
          // Resuming after a yield clears the per-item fields of the pair just returned.
          wasTagged = false;
          isTagged = false;
          oldF = (MiscBeforeDb.messageFromOverlayHandler) null;
          CurrentFile = (Misc.logicalFileWithTagInfo) null;
          break;
        case 3:
          current = (Tuple<Misc.logicalFileWithTagInfo, MiscBeforeDb.messageFromOverlayHandler>) null;
          return 0;
        default:
          // State 0 opens the enumerator over filesAnnotated. messaggi is only searched, never
          // walked directly.
          @enum = ((IEnumerable<Misc.logicalFileWithTagInfo>) filesAnnotated).GetEnumerator();
          ResumePoint = 1;
          break;
      }
      while (moveOn && @enum.MoveNext())
      {
        CurrentFile = @enum.Current;
        var sequence = this;
        // As with the annotated-file lookup, a file with no message of equal file makes fail2 take
        // over. Every file compared here must therefore come from the same messaggi.
        var fsharpOption = ListUtils.pick<MiscBeforeDb.messageFromOverlayHandler>(new Tabbles_logic.OldMessageMatcher(CurrentFile), this.messaggi);
        sequence.oldF = fsharpOption != null ? fsharpOption.Value : Tabbles_decl.fail2<MiscBeforeDb.messageFromOverlayHandler>("cdovjf994i9094dko4");
        isTagged = CurrentFile.hasTags;
        wasTagged = oldF.cachedValue;
        // Only mismatches are yielded. For example, a file with hasTags true whose message has cachedValue
        // false is yielded as (file, message), and one with both true is dropped.
        if (isTagged != wasTagged)
        {
          ResumePoint = 2;
          current = new Tuple<Misc.logicalFileWithTagInfo, MiscBeforeDb.messageFromOverlayHandler>(CurrentFile, oldF);
          return 1;
        }
        // Dropped entries clear their per-item fields before the next iteration, so a skipped file
        // leaves no state behind.
        wasTagged = false;
        isTagged = false;
        oldF = (MiscBeforeDb.messageFromOverlayHandler) null;
        CurrentFile = (Misc.logicalFileWithTagInfo) null;
      }
      // Reached when the input runs out. A walk in which every file agrees therefore yields
      // nothing and ends on its first call.
      ResumePoint = 3;
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Misc.logicalFileWithTagInfo>>(@enum);
      @enum = null;
      ResumePoint = 3;
      current = (Tuple<Misc.logicalFileWithTagInfo, MiscBeforeDb.messageFromOverlayHandler>) null;
      return 0;
    }
    public override void Close()
    {
      Exception exception = null;
      while (ResumePoint != 3)
      {
        try
        {
          // Only state 0 lacks an open enumerator. States 1 and 2 both dispose it.
          if (ResumePoint != 0)
          {
            ResumePoint = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Misc.logicalFileWithTagInfo>>(@enum);
          }
          ResumePoint = 3;
          current = (Tuple<Misc.logicalFileWithTagInfo, MiscBeforeDb.messageFromOverlayHandler>) null;
        }
        catch (Exception ex)
        {
          exception = ex;
        }
      }
      if (exception != null)
        throw exception;
    }
    public override bool CheckClose
    {
      get
      {
        switch (ResumePoint)
        {
          case 0:
            return false;
          case 1:
            return true;
          case 2:
            return true;
          case 3:
            return false;
        }
        return true;
      }
    }
    [DebuggerNonUserCode]
    public override Tuple<Misc.logicalFileWithTagInfo, MiscBeforeDb.messageFromOverlayHandler> LastGenerated
    {
      get
      {
        return current;
      }
    }
    [DebuggerNonUserCode]
    public override IEnumerator<Tuple<Misc.logicalFileWithTagInfo, MiscBeforeDb.messageFromOverlayHandler>> GetFreshEnumerator()
    {
      // The two boolean flags restart as false, along with the null cursors and state 0.
      return new Tabbles_logic.TagChangeSequence(messaggi, filesAnnotated, null, null, false, false, null, 0, null);
    }
  }
  [CompilationMapping(SourceConstructFlags.Closure)]
  [global::System.Serializable]
  internal sealed class WrongFilesXmlSequence : GeneratedSequenceBase<XElement>
  {
    /// <summary>
    /// The (annotated file, old message) pairs to render. Each pair becomes exactly one element.
    /// </summary>
    public FSharpList<Tuple<Misc.logicalFileWithTagInfo, MiscBeforeDb.messageFromOverlayHandler>> filesWrongInDb;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Tuple<Misc.logicalFileWithTagInfo, MiscBeforeDb.messageFromOverlayHandler> matchValue;
    public MiscBeforeDb.messageFromOverlayHandler oldF;
    public Misc.logicalFileWithTagInfo CurrentFile;
    /// <summary>
    /// Attribute list for the current element, with the path first and correct_value second.
    /// </summary>
    public FSharpList<XAttribute> oarr;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<Tuple<Misc.logicalFileWithTagInfo, MiscBeforeDb.messageFromOverlayHandler>> @enum;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int ResumePoint;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public XElement current;
    public WrongFilesXmlSequence(FSharpList<Tuple<Misc.logicalFileWithTagInfo, MiscBeforeDb.messageFromOverlayHandler>> filesWrongInDb, Tuple<Misc.logicalFileWithTagInfo, MiscBeforeDb.messageFromOverlayHandler> matchValue, MiscBeforeDb.messageFromOverlayHandler oldF, Misc.logicalFileWithTagInfo currentFile, FSharpList<XAttribute> oarr, IEnumerator<Tuple<Misc.logicalFileWithTagInfo, MiscBeforeDb.messageFromOverlayHandler>> @enum, int resumePoint, XElement current) : base()
    {
      this.filesWrongInDb = filesWrongInDb;
      this.matchValue = matchValue;
      this.oldF = oldF;
      this.CurrentFile = currentFile;
      this.oarr = oarr;
      this.@enum = @enum;
      this.ResumePoint = resumePoint;
      this.current = current;
    }
    /// <summary>
    /// Yields one XElement per call, with no filtering. The output count equals the number of input
    /// pairs.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<XElement> next)
    {
      bool moveOn = true;
      switch (ResumePoint)
      {
        case 1:
          moveOn = false;
          break;
        case 2:
          // Resuming after a yield clears all four per-item fields before the next pair is read.
          oarr = null;
          CurrentFile = (Misc.logicalFileWithTagInfo) null;
          oldF = (MiscBeforeDb.messageFromOverlayHandler) null;
          matchValue = null;
          break;
        case 3:
          current = (XElement) null;
          return 0;
        default:
          @enum = ((IEnumerable<Tuple<Misc.logicalFileWithTagInfo, MiscBeforeDb.messageFromOverlayHandler>>) filesWrongInDb).GetEnumerator();
          ResumePoint = 1;
          break;
      }
      if (moveOn && @enum.MoveNext())
      {
        matchValue = @enum.Current;
        oldF = matchValue.Item2;
        CurrentFile = matchValue.Item1;
        var sequence = this;
        // The path comes from the overlay message (path), not from the file, so the output names
        // the path the overlay handler reported.
        var xattrPath = new XAttribute(XName.Get("path"), (object) oldF.path);
        // XAttribute writes the boolean hasTags as "true" or "false".
        var xattrCorrect = new XAttribute(XName.Get("correct_value"), (object) CurrentFile.hasTags);
        sequence.oarr = FSharpList<XAttribute>.Cons(xattrPath, FSharpList<XAttribute>.Cons(xattrCorrect, FSharpList<XAttribute>.Empty));
        ResumePoint = 2;
        current = new XElement(XName.Get("file"), (object) oarr);
        return 1;
      }
      // Reaching the end of the pairs disposes the enumerator and leaves current null, so the last
      // element is not reported again.
      ResumePoint = 3;
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tuple<Misc.logicalFileWithTagInfo, MiscBeforeDb.messageFromOverlayHandler>>>(@enum);
      @enum = null;
      ResumePoint = 3;
      current = (XElement) null;
      return 0;
    }
    public override void Close()
    {
      Exception exception = null;
      while (ResumePoint != 3)
      {
        try
        {
          // No enumerator exists at state 0, so Dispose is only called after GenerateNext has run.
          if (ResumePoint != 0)
          {
            ResumePoint = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tuple<Misc.logicalFileWithTagInfo, MiscBeforeDb.messageFromOverlayHandler>>>(@enum);
          }
          ResumePoint = 3;
          current = (XElement) null;
        }
        catch (Exception ex)
        {
          exception = ex;
        }
      }
      if (exception != null)
        throw exception;
    }
    public override bool CheckClose
    {
      get
      {
        // Only states 1 and 2 leave an open enumerator that Close must release.
        switch (ResumePoint)
        {
          case 0:
            return false;
          case 1:
            return true;
          case 2:
            break;
          case 3:
            return false;
        }
        return true;
      }
    }
    [DebuggerNonUserCode]
    public override XElement LastGenerated
    {
      get
      {
        return current;
      }
    }
    [DebuggerNonUserCode]
    public override IEnumerator<XElement> GetFreshEnumerator()
    {
      // A restart reuses filesWrongInDb and resets every per-item field to null and the state to
      // 0.
      return new Tabbles_logic.WrongFilesXmlSequence(filesWrongInDb, null, null, null, null, null, 0, null);
    }
  }
  [global::System.Serializable]
  internal class IgnoreExceptionFunc : FSharpFunc<Exception, Unit>
  {
    internal IgnoreExceptionFunc()
    {
    }
    /// <summary>
    /// Returns unit for every exception passed in, so using this as a handler discards the
    /// exception without acting on it.
    /// </summary>
    public override Unit Invoke(Exception _e)
    {
      return null;
    }
  }
  [global::System.Serializable]
  internal partial class XmlDocumentSaveAction : FSharpFunc<Unit, Unit>
  {
    /// <summary>
    /// The XDocument this action works on, fixed when the action is constructed.
    /// </summary>
    public XDocument Document;
    internal XmlDocumentSaveAction(XDocument document)
    {
      this.Document = document;
    }
  }
  [global::System.Serializable]
  internal partial class XmlDocumentExportAction : FSharpFunc<Unit, Unit>
  {
    /// <summary>
    /// The XDocument this export action works on, fixed at construction in the same way as for the
    /// save action.
    /// </summary>
    public XDocument Document;
    internal XmlDocumentExportAction(XDocument document)
    {
      this.Document = document;
    }
  }
}
