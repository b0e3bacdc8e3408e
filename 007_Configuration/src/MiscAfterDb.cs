/*
 * Collects UI-side operations that run once the database is available: a user-confirmed deletion
 * run behind a progress bar, toggling the animated plus badge on a side-tree tabble, and filling
 * the registration window and license nag dialogs. Several static properties forward straight to
 * fields of AppGlobals.ggi, so they share state with any other code using that object. License
 * helpers inspect the current user's license case by case; the five paid editions are handled
 * alike, and the trial case falls through to empty text or null. Dialog and popup work is passed
 * to RunOnDispatcher at Normal priority instead of being run inline.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using System.Windows.Threading;
using System.Windows.Controls;
using BelmeVan;
using System.Windows.Media.Animation;
using System.Windows;
using System.Transactions;
using Microsoft.Win32;
using System.Globalization;
using static Tabbles_decl;

public static partial class MiscAfterDb
{
    /// <summary>
    /// Builds the whole set of entries before asking anything: the files reached from cts, the cts
    /// themselves, the files in directories tied to HTML files among them, and what
    /// CombinedFileEnumerable yields for the combined file list. The confirmation text replaces [N]
    /// with that total, so the user sees how many entries will go, not how many were selected.
    /// Nothing is touched unless the answer is Yes.
    /// </summary>
    public static void uiDeleteCtsFromDiskAndDb(Misc.recalculateSuggestedAndUpdateAks recalcSuggested, IEnumerable<ctInDbFormat> cts, FSharpOption<wnd_file_panel> fp)
    {
        Misc.myLog.printDisp.Invoke(" uiDeleteCtsFromDiskAndDb ");

        // innerfiles feeds both the HTML-directory lookup and the final file list, so it is
        // materialised once as an F# list.
        var innerfiles = SeqModule.ToList<fileInDbFormat>(new FileDbRecordEnumerable(cts, null, null, null, 0, null));
        var allcts = SeqModule.ToList<ctInDbFormat>(new CtDbRecordEnumerable(cts, null, null, 0, null));
        var htmldirs = dirsAssociatedToHtmlFiles(innerfiles);
        var memberFiles = SeqModule.ToList<fileInDbFormat>(new DirectoryFileEnumerable(htmldirs, null, null, 0, null));
        // allfiles is the files from cts followed by the files found in the HTML-associated
        // directories; for example, 3 inner files and 2 member files give a list of 5.
        var allfiles = ListModule.Append(innerfiles, memberFiles);
        // This list's Length is both the number shown to the user and the progress maximum; for
        // example, 5 entries from the files plus 2 from allcts give 7.
        var allctsToDelete = ListModule.Append(SeqModule.ToList<ctInDbFormat>(new CombinedFileEnumerable(allfiles, null, null, 0, null)), allcts);

        // The count is formatted with the invariant culture, so it never carries locale-specific
        // grouping.
        var result = MessageBox.Show((BelmeVan.Resource1.confirmdel + " " + BelmeVan.Resource1.confirmdeleteFileExplanation).Replace("[N]", allctsToDelete.Length.ToString(System.Globalization.CultureInfo.InvariantCulture)), BelmeVan.Resource1.question, MessageBoxButton.YesNo);
        if (result == MessageBoxResult.Yes)
        {
            // A null fp (None) gives a None parent; otherwise the file panel becomes the owner of
            // the progress dialog.
            FSharpOption<Window> parent = fp != null ? FSharpOption<Window>.Some(fp.Value) : null;
            // The three refs start empty on every call and are handed to both the delete function
            // and the cleanup function, so both work on the same three lists.
            var fileListRef1 = new FSharpRef<FSharpList<fileInDbFormat>>(FSharpList<fileInDbFormat>.Empty);
            var fileListRef2 = new FSharpRef<FSharpList<fileInDbFormat>>(FSharpList<fileInDbFormat>.Empty);
            var fileListRef3 = new FSharpRef<FSharpList<fileInDbFormat>>(FSharpList<fileInDbFormat>.Empty);
            // The progress maximum is the total entry count; NoOpUnitFunction fills the optional
            // extra step with one that does nothing.
            progressBar.executeLongBlockingOperation<Unit>(
                        FSharpOption<double>.Some((double)allctsToDelete.Length),
                        new ProgressBarDeleteFunction(recalcSuggested, allctsToDelete, fileListRef1, fileListRef2, fileListRef3),
                        new ClearFileListsFunction(fileListRef1, fileListRef2, fileListRef3),
                        FSharpOption<FSharpFunc<Unit, Unit>>.Some(new NoOpUnitFunction()),
                        parent);
        }
    }

    /// <summary>
    /// Turning this off makes kitSetCombinableAspectInTree fade out the plus badge for every tabble
    /// it is called for.
    /// </summary>
    public static bool gHighlightCombinableTabblesInSideTree
    {
        get { return AppGlobals.ggi.highlightCombinableTabblesInSideTree; }
        set { AppGlobals.ggi.highlightCombinableTabblesInSideTree = value; }
    }
        
    /// <summary>
    /// Decides whether ak should show the combinable plus badge in the side tree, then animates
    /// that badge on whichever nucleus control kit currently holds.
    /// </summary>
    public static void kitSetCombinableAspectInTree(ucTabbleTree kit, wnd_file_panel fp, FSharpList<logicalTabbleWithInitData> iaks, phTabble ak, bool siamoSulDesktop)
    {
        bool isCombInTree;
        // Highlighting is always off when the global switch is off or when on the desktop. A Where
        // tabble qualifies only if it is a file-type tabble. A Set tabble qualifies only when its Tag is
        // 0 or 2. In every qualifying case it must also be found in iaks.
        isCombInTree = !gHighlightCombinableTabblesInSideTree ? false
            : siamoSulDesktop ? false
            : ak is phTabble.Ptw ? (((phTabble.Ptw)ak).Item.IsPtwExtensionIs ? SeqModule.Exists<logicalTabbleWithInitData>(new ContainsTabbleFilter(ak), iaks) : false)
            : (((phTabble.Pts)ak).Item.Tag == physicalTabbleSet.Tags.PtsTag || ((phTabble.Pts)ak).Item.Tag == physicalTabbleSet.Tags.PtsIsUrl) ? SeqModule.Exists<logicalTabbleWithInitData>(new ContainsTabbleFilter(ak), iaks) : false;
        // The nucleus child must be set before this call; a null child is reported through fail2.
        var border = kit.border_icon.Child;
        if (border == null) { fail2<Unit>("You haven't yet filled the nucleus of ucTabbleTree");}
        {
          // Showing makes the badge visible and fades its opacity to 1 over half a second; hiding
          // only fades it to 0 and leaves Visibility unchanged, so a hidden badge stays laid out
          // but transparent. A child that is none of the three control types gets no animation.
          if (border is ucTabbleBall) { var bill = (ucTabbleBall)border; if (isCombInTree) {
                           bill.imgPlus.Visibility = Visibility.Visible; 
                           var animation = new DoubleAnimation { Duration = new Duration(TimeSpan.FromSeconds(0.5)), To = 1 }; 
                           bill.imgPlus.BeginAnimation(UIElement.OpacityProperty, animation);
                      } else {
                           var animation = new DoubleAnimation { Duration = new Duration(TimeSpan.FromSeconds(0.5)), To = 0 }; 
                           bill.imgPlus.BeginAnimation(UIElement.OpacityProperty, animation); 
                      }
                }
          else if (border is ucTabbleSquare) { var square = (ucTabbleSquare)border; if (isCombInTree) {
                           square.imgPlus.Visibility = Visibility.Visible; 
                           var animation = new DoubleAnimation { Duration = new Duration(TimeSpan.FromSeconds(0.5)), To = 1 }; 
                           square.imgPlus.BeginAnimation(UIElement.OpacityProperty, animation);
                      } else {
                           var animation = new DoubleAnimation { Duration = new Duration(TimeSpan.FromSeconds(0.5)), To = 0 }; 
                           square.imgPlus.BeginAnimation(UIElement.OpacityProperty, animation);
                      }
                }
          else if (border is ucTabbleNucleusRound) { var itanut = (ucTabbleNucleusRound)border; if (isCombInTree) {
                           itanut.itnImgPlus.Visibility = Visibility.Visible; 
                           var animation = new DoubleAnimation { Duration = new Duration(TimeSpan.FromSeconds(0.5)), To = 1}; 
                           itanut.itnImgPlus.BeginAnimation(UIElement.OpacityProperty, animation); 
                      } else {
                           var animation = new DoubleAnimation { Duration = new Duration(TimeSpan.FromSeconds(0.5)), To = 0}; 
                           itanut.itnImgPlus.BeginAnimation(UIElement.OpacityProperty, animation); 
                      }
                }
        }
    }

    /// <summary>
    /// Forwards to the applied-rules window held in AppGlobals.ggi; setting it replaces the shared
    /// reference.
    /// </summary>
    public static wndAppliedRules gWndAppliedRules
    {
        get { return AppGlobals.ggi.appliedRulesWindow; }
        set { AppGlobals.ggi.appliedRulesWindow = value; }
    }

    /// <summary>
    /// The removal is passed to RunOnDispatcher at Normal priority instead of being run inline.
    /// </summary>
    public static void uiRemovePopupAndHistoryForFile(fileInDbFormat oldFile)
    {
        RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new RemovePopupForFileFunction(oldFile));
    }

    /// <summary>
    /// Returns an empty string when the license has no expiration; otherwise the localised label, a
    /// space, the date in the current culture's short format and a full stop.
    /// </summary>
    internal static string ExpirationDateText(licenseData x)
    {
        var a = x.ldExpiration;
        return a == null ? "" : BelmeVan.Resource1.expirationDate + " " + a.Value.ToShortDateString() + ".";
    }

    /// <summary>
    /// Expects res to be the Spr_good case, since the cast throws InvalidCastException for any
    /// other case. The license is taken from whichever of the five paid editions it holds, and
    /// registration is attempted through sqlServerInterop.ccr. Outcome 0 re-reads the user and
    /// shows the edition's success message, 3 shows a license-violation warning, and any other
    /// value goes to fail2. The window is closed on every path that reaches the end.
    /// </summary>
    internal static void ApplyRegistrationResult(wnd_register w, Misc.serial_parse_result res, Unit unitVar)
    {
        var version = ((Misc.serial_parse_result.Spr_good)res).item;
        licenseData license;
        if (version.IsTv_corporate_v3) { license = ((tabbles_version_you_have_bought.Tv_corporate_v3)version).Item; }
        else if (version.IsTv_business_v3) { license = ((tabbles_version_you_have_bought.Tv_business_v3)version).Item; }
        else if (version.IsTv_student_v3) { license = ((tabbles_version_you_have_bought.Tv_student_v3)version).Item; }
        else if (version.IsTv_home_v3) { license = ((tabbles_version_you_have_bought.Tv_home_v3)version).Item; }
        else if (version.IsTv_basic_v3) { license = ((tabbles_version_you_have_bought.Tv_basic_v3)version).Item; }
        else
        {
            // An edition outside the five paid ones is reported, and the window closes without any
            // database call.
            fail2<Unit>("dj8c2a_");
            w.Close();
            return;
        }

        // The same user record supplies the name and password used after a successful
        // registration.
        var user = Misc.getUid();
        int outcome = sqlServerInterop.ccr<int>(new RegistrationAttemptFunction(license, user));
        if (outcome == 0)
        {
            // Re-reads the user by name and password only after the database call returned 0.
            updateUidFromDb(user.udUserName, user.udPassword);
            if (version.IsTv_corporate_v3) { MessageBox.Show(BelmeVan.Resource1.reg_corporate, BelmeVan.Resource1.success); }
            else if (version.IsTv_business_v3) { MessageBox.Show(BelmeVan.Resource1.reg_business, BelmeVan.Resource1.success); }
            else if (version.IsTv_basic_v3) { MessageBox.Show(BelmeVan.Resource1.reg_basic, BelmeVan.Resource1.success); }
            else if (version.IsTv_home_v3) { MessageBox.Show(BelmeVan.Resource1.reg_home, BelmeVan.Resource1.success); }
            else if (version.IsTv_student_v3) { MessageBox.Show(BelmeVan.Resource1.reg_student, BelmeVan.Resource1.success); }
            else { fail2<Unit>("vdvfvrf494j4ih5y8f9oiso"); }
        }
        else if (outcome == 3)
        {
            MessageBox.Show(BelmeVan.Resource1.licenseUsedByMoreThanOneUser2, BelmeVan.Resource1.licenseViolation);
        }
        else
        {
            fail2<Unit>("license err not managed");
        }
        w.Close();
    }

    /// <summary>
    /// Opens the registration window modally and fills it from the current license. Trial users see
    /// the not-registered label; paid users see both registered labels, their serial, edition name
    /// and expiration text, and a revert button. Both click handlers are attached before
    /// ShowDialog, which blocks until the window closes.
    /// </summary>
    public static void ui_show_register_wnd_no_registry()
    {
        var wndreg = new wnd_register();
        wndreg.Topmost = true;
        var myLic = Misc.getUid();
        // Focus is requested before the window is shown.
        setFocus(wndreg.txt_serial);

        wndreg.lbl_not_registered.Visibility = myLic.udLicense.IsTv_trial ? Visibility.Visible : Visibility.Collapsed;
        wndreg.lbl_registered1_.Visibility = myLic.udLicense.IsTv_trial ? Visibility.Collapsed : Visibility.Visible;
        wndreg.lbl_registered2_.Visibility = myLic.udLicense.IsTv_trial ? Visibility.Collapsed : Visibility.Visible;
        // Each of these chains checks the five paid editions in the same order and falls back to
        // an empty string, so a trial license leaves serial, edition name and expiration blank.
        wndreg.run_serial.Text = myLic.udLicense.IsTv_corporate_v3 ? ((tabbles_version_you_have_bought.Tv_corporate_v3)myLic.udLicense).Item.ldSerial : myLic.udLicense.IsTv_business_v3 ? ((tabbles_version_you_have_bought.Tv_business_v3)myLic.udLicense).Item.ldSerial : myLic.udLicense.IsTv_basic_v3 ? ((tabbles_version_you_have_bought.Tv_basic_v3)myLic.udLicense).Item.ldSerial : myLic.udLicense.IsTv_home_v3 ? ((tabbles_version_you_have_bought.Tv_home_v3)myLic.udLicense).Item.ldSerial : myLic.udLicense.IsTv_student_v3 ? ((tabbles_version_you_have_bought.Tv_student_v3)myLic.udLicense).Item.ldSerial : "";
        wndreg.run_reg_mode.Text = myLic.udLicense.IsTv_corporate_v3 ? "Tabbles Corporate Edition" : myLic.udLicense.IsTv_business_v3 ? "Tabbles Business Edition" : myLic.udLicense.IsTv_basic_v3 ? "Tabbles Basic Edition" : myLic.udLicense.IsTv_home_v3 ? "Tabbles Home Edition" : myLic.udLicense.IsTv_student_v3 ? "Tabbles Student Edition" : "";
        wndreg.runExpirationDate.Text = myLic.udLicense.IsTv_corporate_v3 ? ExpirationDateText(((tabbles_version_you_have_bought.Tv_corporate_v3)myLic.udLicense).Item) : myLic.udLicense.IsTv_business_v3 ? ExpirationDateText(((tabbles_version_you_have_bought.Tv_business_v3)myLic.udLicense).Item) : myLic.udLicense.IsTv_basic_v3 ? ExpirationDateText(((tabbles_version_you_have_bought.Tv_basic_v3)myLic.udLicense).Item) : myLic.udLicense.IsTv_home_v3 ? ExpirationDateText(((tabbles_version_you_have_bought.Tv_home_v3)myLic.udLicense).Item) : myLic.udLicense.IsTv_student_v3 ? ExpirationDateText(((tabbles_version_you_have_bought.Tv_student_v3)myLic.udLicense).Item) : "";
        // Revert is hidden for trial licenses, matching the label visibility above.
        wndreg.btnRevertToFreeVersion.Visibility = myLic.udLicense.IsTv_trial ? Visibility.Collapsed : Visibility.Visible;
        wndreg.btnRevertToFreeVersion.Click += new RoutedEventHandler(new RevertButtonClickHandler(wndreg).Invoke);
        wndreg.btn_register.Click += new RoutedEventHandler(new RegisterButtonClickHandler(wndreg).Invoke);

        wndreg.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        wndreg.ShowDialog();
    }

    /// <summary>
    /// Both nag properties forward to fields of AppGlobals.ggi, so any code using those fields sees
    /// the same values.
    /// </summary>
    public static FSharpOption<DateTime> gLastShownNag
    {
        get { return AppGlobals.ggi.itt; }
        set { AppGlobals.ggi.itt = value; }
    }

    public static bool gNagVisible
    {
        get { return AppGlobals.ggi.itu; }
        set { AppGlobals.ggi.itu = value; }
    }

    /// <summary>
    /// parent may be None; the dialog itself is built by the function handed to RunOnDispatcher.
    /// </summary>
    public static void showNagLicenseExp<TWindow>(FSharpOption<TWindow> parent) where TWindow : Window
    {
        RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new NagLicenseExpiredFunction<TWindow>(parent));
    }

    /// <summary>
    /// The date string is passed unchanged to the dialog function.
    /// </summary>
    public static void showNagLicenseTooOldForThisVersionOfTabbles<TWindow>(FSharpOption<TWindow> parent, string dateOfLastSupportedRelease) where TWindow : Window
    {
        RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new NagLicenseTooOldFunction<TWindow>(parent, dateOfLastSupportedRelease));
    }
    
    /// <summary>
    /// Returns the last allowed update date as short-date text only when the running build is
    /// strictly newer than it. For example, a build one day past the limit yields Some, while an
    /// equal date or a missing limit yields None (null).
    /// </summary>
    internal static Microsoft.FSharp.Core.FSharpOption<string> GetLastAllowedUpdateText(DateTime buildDateOfVersion, licenseData ld)
    {
        var a = ld.ldBuildDateOfLastAllowedUpdate;
        if (a != null) { var b = a.Value; if (buildDateOfVersion > b) { return FSharpOption<string>.Some(b.ToShortDateString()); } else {return null; } } else {return null; }
    }

    /// <summary>
    /// Only the five paid editions reach GetLastAllowedUpdateText; a trial or any other tag skips
    /// the switch and returns None, so it is never reported as too old.
    /// </summary>
    public static FSharpOption<string> currentLicenseIsTooOldForVersion(DateTime buildDateOfVersion)
    {
        var myLic = Misc.getUid();
        switch (myLic.udLicense.Tag)
        {
            case tabbles_version_you_have_bought.Tags.Tv_corporate_v3: { var x = (tabbles_version_you_have_bought.Tv_corporate_v3)myLic.udLicense; return GetLastAllowedUpdateText(buildDateOfVersion, x.Item); }
            case tabbles_version_you_have_bought.Tags.Tv_business_v3: { var x = (tabbles_version_you_have_bought.Tv_business_v3)myLic.udLicense; return GetLastAllowedUpdateText(buildDateOfVersion, x.Item); }
            case tabbles_version_you_have_bought.Tags.Tv_basic_v3: { var x = (tabbles_version_you_have_bought.Tv_basic_v3)myLic.udLicense; return GetLastAllowedUpdateText(buildDateOfVersion, x.Item); }
            case tabbles_version_you_have_bought.Tags.Tv_home_v3: { var x = (tabbles_version_you_have_bought.Tv_home_v3)myLic.udLicense; return GetLastAllowedUpdateText(buildDateOfVersion, x.Item); }
            case tabbles_version_you_have_bought.Tags.Tv_student_v3: { var x = (tabbles_version_you_have_bought.Tv_student_v3)myLic.udLicense; return GetLastAllowedUpdateText(buildDateOfVersion, x.Item); }
        }
        return null;

    }

    /// <summary>
    /// Bundles the title choice, button visibility, parent and text into NagDialogArgs and hands it
    /// to RunOnDispatcher at Normal priority, like the other nag helpers.
    /// </summary>
    internal static void ShowNagWindow<TWindow>(MiscAfterDb.nagTitle nagTitle, MiscAfterDb.showHideBtnBuyAndEnterSerial showHideBtnBuyAndEnterSerial, Microsoft.FSharp.Core.FSharpOption<TWindow> parent, string text) where TWindow : System.Windows.Window
    {
        RunOnDispatcher<object, Unit>(null, System.Windows.Threading.DispatcherPriority.Normal, new NagDialogArgs<TWindow>(nagTitle, showHideBtnBuyAndEnterSerial, parent, text));
    }
}
