/*
 * Runs a batch activation of license serials for a list of users and reports the outcome in a
 * message box. ActivateBatchAction first calls dbDeactivateTabblesForUsersSubordinate on the
 * usernames and branches on the result tag. Tag 1 posts a NotInOrgMessage, and any tag other than
 * 1 or 2 posts a NotSupervisorMessage. Tag 2 runs a long blocking operation with a progress bar
 * and then closes the batch window. ActivationWorker calls ActivateUsersBatch, splits the returned
 * result list into five string lists through resumable sequence classes, and turns their counts
 * into a newline-joined summary shown on the dispatcher. The three sequence classes here share one
 * state protocol: 0 means fresh, 1 means the enumerator is open, 2 means a value was just yielded,
 * and 3 means finished.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using BelmeVan;

public static partial class usersDialog {
    internal sealed partial class LicenseConflictUserNameSequence : GeneratedSequenceBase<string> {
        /// <summary>
        /// Callers pass only res and use null/0 for the other arguments, so a new instance always
        /// starts in state 0 with no enumerator yet.
        /// </summary>
        public LicenseConflictUserNameSequence(FSharpList<resultActivateUsers> res, resultActivateUsers currentResult, resultActivateUsers.RauFailLicenseUsedByAnotherUser unionCase, IEnumerator<resultActivateUsers> @enum, int programCounter, string current){
            this.res = res;
            this.currentResult = currentResult;
            this.unionCase = unionCase;
            this.@enum = @enum;
            this.programCounter = programCounter;
            this.current = current;
        }
        /// <summary>
        /// Returns 1 after placing the next matching serial in current, and 0 once the list is
        /// exhausted. The next parameter is never assigned.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<string> next){
            var resume = programCounter;
            if (resume == 3){
                current = null;
                return 0;
            }
            // Resuming after a yield drops the previous match, then falls into the loop below on
            // the same enumerator, so scanning continues where it stopped instead of restarting.
            if (resume == 2){
                unionCase = null;
                currentResult = null;
            }
            else if (resume != 1){
                @enum = ((IEnumerable<resultActivateUsers>) res).GetEnumerator();
                programCounter = 1;
            }
            if (resume != 1){
                while (@enum.MoveNext()){
                    currentResult = @enum.Current;
                    // Only RauFailLicenseUsedByAnotherUser items are yielded; other items are
                    // skipped by clearing currentResult. Example: [RauFailLicenseInvalid "A";
                    // UsedByAnotherUser "B"; UsedByAnotherUser "C"] yields "B", then "C", then
                    // returns 0.
                    if (currentResult.Tag == resultActivateUsers.Tags.RauFailLicenseUsedByAnotherUser){
                        unionCase = (resultActivateUsers.RauFailLicenseUsedByAnotherUser) currentResult;
                        programCounter = 2;
                        current = unionCase._serial;
                        return 1;
                    }
                    currentResult = null;
                }
            }
            // State 3 is set before disposal, so any later GenerateNext call returns 0 at once and
            // Close has nothing left to do.
            programCounter = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<resultActivateUsers>>(@enum);
            @enum = null;
            current = null;
            return 0;
        }
        /// <summary>
        /// In state 0 no enumerator was created, so only current is cleared. Otherwise the
        /// enumerator is disposed. State is set to 3 before Dispose, so a throwing Dispose still
        /// ends the loop after one pass, and the caught exception is rethrown afterwards.
        /// </summary>
        public override void Close(){
            Exception error = null;
            while (programCounter != 3){
                try{
                    if (programCounter != 0){
                        programCounter = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<resultActivateUsers>>(@enum);
                    }
                    programCounter = 3;
                    current = null;
                }
                catch (Exception e){
                    error = e;
                }
            }
            if (error != null){
                throw error;
            }
        }
        public override bool CheckClose {
            // True only in states 1 and 2, the states in which an enumerator is open and must be
            // disposed.
            get { return programCounter != 0 && programCounter != 3; }
        }
        public override string LastGenerated {
            get { return current; }
        }
        public override IEnumerator<string> GetFreshEnumerator(){
            // Each enumeration gets its own instance that shares only res, so repeated
            // enumerations never share a cursor.
            return new LicenseConflictUserNameSequence(res, null, null, null, 0, null);
        }
    }
    /// <summary>
    /// Uses the same resumable state machine as LicenseConflictUserNameSequence, with the counter
    /// named state. It yields the _serial of each RauFailLicenseInvalid result in list order, and
    /// ActivationWorker uses its length as the count of invalid keys.
    /// </summary>
    internal sealed class InvalidLicenseSerials : GeneratedSequenceBase<string> {
        public FSharpList<resultActivateUsers> res;
        public resultActivateUsers currentResult;
        public resultActivateUsers.RauFailLicenseInvalid unionCase;
        public IEnumerator<resultActivateUsers> @enum;
        public int state;
        public string current;
        public InvalidLicenseSerials(FSharpList<resultActivateUsers> res, resultActivateUsers currentResult, resultActivateUsers.RauFailLicenseInvalid unionCase, IEnumerator<resultActivateUsers> @enum, int state, string current){
            this.res = res;
            this.currentResult = currentResult;
            this.unionCase = unionCase;
            this.@enum = @enum;
            this.state = state;
            this.current = current;
        }
        public override int GenerateNext(ref IEnumerable<string> next){
            var resume = state;
            if (resume == 3){
                current = null;
                return 0;
            }
            if (resume == 2){
                unionCase = null;
                currentResult = null;
            }
            else if (resume != 1){
                @enum = ((IEnumerable<resultActivateUsers>) res).GetEnumerator();
                state = 1;
            }
            if (resume != 1){
                while (@enum.MoveNext()){
                    currentResult = @enum.Current;
                    // Example: [RauFailLicenseInvalid "X"; RauFailAuthFailureUserSubord "u";
                    // RauFailLicenseInvalid "Y"] yields "X" and "Y". Each match moves the state to
                    // 2 so the next call resumes the loop.
                    if (currentResult.Tag == resultActivateUsers.Tags.RauFailLicenseInvalid){
                        unionCase = (resultActivateUsers.RauFailLicenseInvalid) currentResult;
                        state = 2;
                        current = unionCase._serial;
                        return 1;
                    }
                    currentResult = null;
                }
            }
            state = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<resultActivateUsers>>(@enum);
            @enum = null;
            current = null;
            return 0;
        }
        public override void Close(){
            Exception error = null;
            while (state != 3){
                try{
                    if (state != 0){
                        state = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<resultActivateUsers>>(@enum);
                    }
                    state = 3;
                    current = null;
                }
                catch (Exception e){
                    error = e;
                }
            }
            if (error != null){
                throw error;
            }
        }
        public override bool CheckClose {
            get { return state != 0 && state != 3; }
        }
        public override string LastGenerated {
            get { return current; }
        }
        public override IEnumerator<string> GetFreshEnumerator(){
            return new InvalidLicenseSerials(res, null, null, null, 0, null);
        }
    }
    /// <summary>
    /// Uses the same state machine again. It yields _username, not a serial, for each
    /// RauFailAuthFailureUserSubord result, and its length becomes the "other errors" count in the
    /// summary.
    /// </summary>
    internal sealed class SubordinateAuthFailureUsernames : GeneratedSequenceBase<string> {
        public FSharpList<resultActivateUsers> res;
        public resultActivateUsers currentResult;
        public resultActivateUsers.RauFailAuthFailureUserSubord unionCase;
        public IEnumerator<resultActivateUsers> @enum;
        public int state;
        public string current;
        public SubordinateAuthFailureUsernames(FSharpList<resultActivateUsers> res, resultActivateUsers currentResult, resultActivateUsers.RauFailAuthFailureUserSubord unionCase, IEnumerator<resultActivateUsers> @enum, int state, string current){
            this.res = res;
            this.currentResult = currentResult;
            this.unionCase = unionCase;
            this.@enum = @enum;
            this.state = state;
            this.current = current;
        }
        public override int GenerateNext(ref IEnumerable<string> next){
            var resume = state;
            if (resume == 3){
                current = null;
                return 0;
            }
            if (resume == 2){
                unionCase = null;
                currentResult = null;
            }
            else if (resume != 1){
                @enum = ((IEnumerable<resultActivateUsers>) res).GetEnumerator();
                state = 1;
            }
            if (resume != 1){
                while (@enum.MoveNext()){
                    currentResult = @enum.Current;
                    if (currentResult.Tag == resultActivateUsers.Tags.RauFailAuthFailureUserSubord){
                        unionCase = (resultActivateUsers.RauFailAuthFailureUserSubord) currentResult;
                        state = 2;
                        // A username is yielded here, whereas the other two classes yield serials,
                        // so the list mixes neither kind.
                        current = unionCase._username;
                        return 1;
                    }
                    currentResult = null;
                }
            }
            state = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<resultActivateUsers>>(@enum);
            @enum = null;
            current = null;
            return 0;
        }
        public override void Close(){
            Exception error = null;
            while (state != 3){
                try{
                    if (state != 0){
                        state = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<resultActivateUsers>>(@enum);
                    }
                    state = 3;
                    current = null;
                }
                catch (Exception e){
                    error = e;
                }
            }
            if (error != null){
                throw error;
            }
        }
        public override bool CheckClose {
            get { return state != 0 && state != 3; }
        }
        public override string LastGenerated {
            get { return current; }
        }
        public override IEnumerator<string> GetFreshEnumerator(){
            return new SubordinateAuthFailureUsernames(res, null, null, null, 0, null);
        }
    }
    /// <summary>
    /// This is the step function for ListModule.Fold. It places a platform newline between the
    /// accumulated text and the next line. Example: with seed "", folding ["a"; "b"] gives NewLine
    /// + "a" + NewLine + "b".
    /// </summary>
    internal class LineJoiner : OptimizedClosures.FSharpFunc<string, string, string> {
        internal LineJoiner(){
        }
        public override string Invoke(string a, string b){
            return a + Environment.NewLine + b;
        }
    }
    /// <summary>
    /// Captures the window and the finished text so the message box can be shown later through
    /// RunOnDispatcher. The box is owned by batchWindow and titled with Resource1.operationResult.
    /// </summary>
    internal class ShowResultMessage : FSharpFunc<Unit, Unit> {
        public wndActivateUsersBatch batchWindow;
        public string str;
        internal ShowResultMessage(wndActivateUsersBatch batchWindow, string str){
            this.batchWindow = batchWindow;
            this.str = str;
        }
        public override Unit Invoke(Unit unitVar0){
            MessageBoxUtils.showWithOwner(batchWindow, str, Resource1.operationResult);
            // Returning null is how F# code represents the Unit value.
            return null;
        }
    }
    /// <summary>
    /// This is the body of the blocking operation. It receives a token and the progress bar, runs
    /// the activation, and posts the summary. The three captured fields are fixed at construction.
    /// </summary>
    internal class ActivationWorker<TToken> : OptimizedClosures.FSharpFunc<TToken, ProgressBar, Unit> {
        public FSharpList<string> usernames;
        public wndActivateUsersBatch batchWindow;
        public FSharpList<string> serials;
        internal ActivationWorker(FSharpList<string> usernames, wndActivateUsersBatch batchWindow, FSharpList<string> serials){
            this.usernames = usernames;
            this.batchWindow = batchWindow;
            this.serials = serials;
        }
        /// <summary>
        /// The token parameter is never read, so cancellation does not stop ActivateUsersBatch from
        /// this method.
        /// </summary>
        public override Unit Invoke(TToken _cancToken, ProgressBar pb){
            // The progress bar is handed to ActivateUsersBatch together with both lists and an
            // empty result accumulator.
            var res = ActivateUsersBatch(pb, 0, usernames, serials, FSharpList<resultActivateUsers>.Empty);
            // Each ToList call creates its own sequence instance over the same res, so the five
            // lists are computed independently from one result list.
            var ok = SeqModule.ToList<string>(new OkUserNameSequence(res, null, null, null, 0, null));
            var failNotUserSvoya = SeqModule.ToList<string>(new NotInOrgUserNameSequence(res, null, null, null, 0, null));
            var failLoUsed = SeqModule.ToList<string>(new LicenseConflictUserNameSequence(res, null, null, null, 0, null));
            var failLoInvalid = SeqModule.ToList<string>(new InvalidLicenseSerials(res, null, null, null, 0, null));
            var failOther = SeqModule.ToList<string>(new SubordinateAuthFailureUsernames(res, null, null, null, 0, null));
            // The summary lines appear in this fixed order: activated, requested, supplied,
            // invalid keys, keys already used, users not in the organisation, and other errors.
            // Each {N} is replaced with a count formatted in the invariant culture, so digits do
            // not depend on the user's locale.
            var str = FSharpList<string>.Cons(Resource1.usersActivatedN.Replace("{N}", ok.Length.ToString(CultureInfo.InvariantCulture)),
                FSharpList<string>.Cons(Resource1.usersYouAskedToActivateN.Replace("{N}", usernames.Length.ToString(CultureInfo.InvariantCulture)),
                FSharpList<string>.Cons(Resource1.activationKeysYouSuppliedN.Replace("{N}", serials.Length.ToString(CultureInfo.InvariantCulture)),
                FSharpList<string>.Cons(Resource1.actKeysIgnoredBecauseInvalid.Replace("{N}", failLoInvalid.Length.ToString(CultureInfo.InvariantCulture)),
                FSharpList<string>.Cons(Resource1.actKeysIgnoredBecauseAlreadyUsed.Replace("{N}", failLoUsed.Length.ToString(CultureInfo.InvariantCulture)),
                FSharpList<string>.Cons(Resource1.usersSkippedBecauseNotInYourOrgN.Replace("{N}", failNotUserSvoya.Length.ToString(CultureInfo.InvariantCulture)),
                FSharpList<string>.Cons(Resource1.otherErrorsN.Replace("{N}", failOther.Length.ToString(CultureInfo.InvariantCulture)), FSharpList<string>.Empty)))))));
            // Because the seed is empty, the joined text begins with a newline before the first
            // line.
            var str3 = ListModule.Fold<string, string>(new LineJoiner(), "", str);
            // The message box is posted through RunOnDispatcher at Normal priority instead of
            // being shown directly from the worker.
            return Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new ShowResultMessage(batchWindow, str3));
        }
    }
    /// <summary>
    /// This is passed as the third argument of executeLongBlockingOperation and does nothing when
    /// invoked.
    /// </summary>
    internal class NoOpAction : FSharpFunc<Unit, Unit> {
        internal NoOpAction(){
        }
        public override Unit Invoke(Unit a){
            return null;
        }
    }
    /// <summary>
    /// This is posted to the dispatcher only after the blocking operation call returns in the tag 2
    /// branch.
    /// </summary>
    internal class CloseWindowAction : FSharpFunc<Unit, Unit> {
        public wndActivateUsersBatch batchWindow;
        internal CloseWindowAction(wndActivateUsersBatch batchWindow){
            this.batchWindow = batchWindow;
        }
        public override Unit Invoke(Unit unitVar0){
            batchWindow.Close();
            return null;
        }
    }
    /// <summary>
    /// Binds the usernames, serials and window so the whole check-then-activate flow can run as one
    /// Unit function.
    /// </summary>
    internal class ActivateBatchAction : FSharpFunc<Unit, Unit> {
        public FSharpList<string> usernames;
        public wndActivateUsersBatch batchWindow;
        public FSharpList<string> serials;
        internal ActivateBatchAction(FSharpList<string> usernames, wndActivateUsersBatch batchWindow, FSharpList<string> serials){
            this.usernames = usernames;
            this.batchWindow = batchWindow;
            this.serials = serials;
        }
        public override Unit Invoke(Unit unitVar0){
            // Only tag 2 leads to activation. Tag 1 and every other tag only post a message and
            // leave the window open.
            switch (dbFunctionsWithTransactions.dbDeactivateTabblesForUsersSubordinate(usernames).Tag){
                case 1:
                    return Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new NotInOrgMessage(batchWindow));
                case 2:
                    // The progress maximum is the smaller list length, since that is the most
                    // pairs that can be formed. Example: 5 serials and 3 usernames give Some 3.0.
                    progressBar.executeLongBlockingOperation<Unit>(FSharpOption<double>.Some(Math.Min(serials.Length, usernames.Length)), CreateActivateUsersHandler<CancellationToken>(usernames, batchWindow, serials), new NoOpAction(), null, FSharpOption<Window>.Some(batchWindow));
                    // The window close is queued after executeLongBlockingOperation returns, and
                    // the summary from ActivationWorker is also posted to the dispatcher.
                    return Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new CloseWindowAction(batchWindow));
                default:
                    return Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new NotSupervisorMessage(batchWindow));
            }
        }
    }
    internal sealed partial class ActivateSerialsClickHandler {
        /// <summary>
        /// Holds the usernames and the batch window for the activate-serials click. Unlike
        /// ActivateBatchAction, no serials list is stored in this part of the class.
        /// </summary>
        public FSharpList<string> usernames;
        public wndActivateUsersBatch BatchWindow;
        public ActivateSerialsClickHandler(FSharpList<string> usernames, wndActivateUsersBatch BatchWindow){
            this.usernames = usernames;
            this.BatchWindow = BatchWindow;
        }
    }
}
