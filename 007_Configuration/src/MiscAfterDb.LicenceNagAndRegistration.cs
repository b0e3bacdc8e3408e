using System;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using Microsoft.FSharp.Core;
using static Tabbles_decl;
using BelmeVan;
using Db;

/// <summary>The licence nag and the registration window.</summary>
public static partial class MiscAfterDb
{
    /// <summary>Why the nag is shown; it gives the nag window its title.</summary>
    [Serializable]
    public sealed class nagTitle : Misc.TagUnion
    {
        nagTitle(int t) : base(t) { }
        public static readonly nagTitle NtLicenseExpired = new nagTitle(0), NtLicenseTooOldForThisVersion = new nagTitle(1);
    }

    [Serializable]
    public sealed class showHideBtnBuyAndEnterSerial : Misc.TagUnion
    {
        showHideBtnBuyAndEnterSerial(int t) : base(t) { }
        public static readonly showHideBtnBuyAndEnterSerial ShowBtnBuyAndEnterSerial = new showHideBtnBuyAndEnterSerial(0), HideBtnBuyAndEnterSerial = new showHideBtnBuyAndEnterSerial(1);
    }

    /// <summary>The nag is shown at most once in this interval.</summary>
    private static readonly TimeSpan nagInterval = TimeSpan.FromMinutes(30.0);

    /// <summary>
    /// Checks the licence of the logged-in user each time a file panel is activated: an expired
    /// licence, or one whose updates end before this build, shows the nag (at most once every
    /// nagInterval, and never twice at once).
    /// </summary>
    public static void maybeShowNag(FSharpOption<Window> parent)
    {
        bool due = critSec<bool>(FSharpFunc<Unit, bool>.FromConverter(_ =>
            !gNagVisible && (gLastShownNag == null || DateTime.Now - gLastShownNag.Value >= nagInterval)));
        if (!due)
            return;
        var lic = Misc.getUid().udLicense;
        licenseData ld;
        switch (lic.Tag)
        {
            case tabbles_version_you_have_bought.Tags.Tv_corporate_v3: ld = ((tabbles_version_you_have_bought.Tv_corporate_v3)lic).Item; break;
            case tabbles_version_you_have_bought.Tags.Tv_business_v3: ld = ((tabbles_version_you_have_bought.Tv_business_v3)lic).Item; break;
            case tabbles_version_you_have_bought.Tags.Tv_basic_v3: ld = ((tabbles_version_you_have_bought.Tv_basic_v3)lic).Item; break;
            case tabbles_version_you_have_bought.Tags.Tv_home_v3: ld = ((tabbles_version_you_have_bought.Tv_home_v3)lic).Item; break;
            case tabbles_version_you_have_bought.Tags.Tv_student_v3: ld = ((tabbles_version_you_have_bought.Tv_student_v3)lic).Item; break;
            default: return;
        }
        if (ld.ldExpiration != null && ld.ldExpiration.Value < DateTime.Now)
        {
            showNagLicenseExp(parent);
            return;
        }
        var tooOld = currentLicenseIsTooOldForVersion(File.GetLastWriteTime(typeof(MiscAfterDb).Assembly.Location));
        if (tooOld != null)
            showNagLicenseTooOldForThisVersionOfTabbles(parent, tooOld.Value);
    }

    [Serializable]
    internal class NagLicenseExpiredFunction<TWindow> : FSharpFunc<Unit, Unit> where TWindow : Window
    {
        public FSharpOption<TWindow> parent;
        internal NagLicenseExpiredFunction(FSharpOption<TWindow> parent) { this.parent = parent; }
        public override Unit Invoke(Unit unitVar0)
        {
            ShowNagWindow(nagTitle.NtLicenseExpired, showHideBtnBuyAndEnterSerial.ShowBtnBuyAndEnterSerial, parent,
                BelmeVan.Resource1.licenseExpiredText);
            return null;
        }
    }

    [Serializable]
    internal class NagLicenseTooOldFunction<TWindow> : FSharpFunc<Unit, Unit> where TWindow : Window
    {
        public FSharpOption<TWindow> parent;
        public string dateOfLastSupportedRelease;
        internal NagLicenseTooOldFunction(FSharpOption<TWindow> parent, string dateOfLastSupportedRelease) { this.parent = parent; this.dateOfLastSupportedRelease = dateOfLastSupportedRelease; }
        public override Unit Invoke(Unit unitVar0)
        {
            ShowNagWindow(nagTitle.NtLicenseTooOldForThisVersion, showHideBtnBuyAndEnterSerial.ShowBtnBuyAndEnterSerial, parent,
                BelmeVan.Resource1.licenseTooOldText.Replace("{D}", dateOfLastSupportedRelease));
            return null;
        }
    }

    internal partial class NagDialogArgs<b>
    {
        /// <summary>
        /// Builds the nag window: its close button unlocks after the countdown and closing is
        /// refused until then; buy opens the shop, enter serial opens the registration window.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            var w = new wndNagScr();
            w.Title = nagTitle.Equals(MiscAfterDb.nagTitle.NtLicenseExpired) ? BelmeVan.Resource1.licenseExpired : BelmeVan.Resource1.licenseTooOldForThisVersion;
            w.lblText.Text = text;
            var buttons = showHideBtnBuyAndEnterSerial.Equals(MiscAfterDb.showHideBtnBuyAndEnterSerial.ShowBtnBuyAndEnterSerial) ? Visibility.Visible : Visibility.Collapsed;
            w.btnBuy.Visibility = buttons;
            w.btnEnterSerial.Visibility = buttons;
            if (parent != null)
                Misc.setOwnerSafe(w, parent.Value);
            var canClose = new FSharpRef<bool>(false);
            w.Closing += new CloseGuard(canClose).Invoke;
            w.Closed += new ExecInThreadStarter().Invoke;
            var timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(0.2) };
            timer.Tick += new CountdownTickHandler(w, timer, new FSharpRef<DateTime>(DateTime.Now), canClose).Invoke;
            w.btnClose.Click += new CloseWindowHandler(w).Invoke;
            w.btnBuy.Click += new BuyAndCloseHandler(w).Invoke;
            w.btnEnterSerial.Click += new CloseAndShowRegisterHandler(w).Invoke;
            critSec<Unit>(FSharpFunc<Unit, Unit>.FromConverter(_ => { gNagVisible = true; return null; }));
            timer.Start();
            return new ShowNagOnDispatcher(w).Invoke(null);
        }
    }

    /// <summary>Checks the typed serial; only a valid one goes on to the registration.</summary>
    [Serializable]
    internal sealed class RegisterButtonClickHandler
    {
        public wnd_register w;
        public RegisterButtonClickHandler(wnd_register w) { this.w = w; }
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            var res = Licensing.serial_parse(w.txt_serial.Text.Trim());
            if (res is Misc.serial_parse_result.Spr_good)
                ApplyRegistrationResult(w, res, null);
            else
                MessageBoxUtils.showWithOwner(w, BelmeVan.Resource1.serialNotValid, BelmeVan.Resource1.error);
        }
    }

    /// <summary>
    /// Goes back to the free version: the database drops the licence stored with the user, whose
    /// data is then read again; the window closes.
    /// </summary>
    [Serializable]
    internal sealed class RevertButtonClickHandler
    {
        public wnd_register w;
        public RevertButtonClickHandler(wnd_register w) { this.w = w; }
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            var user = Misc.getUid();
            sqlServerInterop.ccr(FSharpFunc<tabblesEntities, Unit>.FromConverter(dd =>
            {
                int? noAuth = null;
                dd.deactivateTabbles(user.udUserName, user.udPassword, ref noAuth);
                Misc.failIfNoAuth(noAuth);
                return null;
            }));
            updateUidFromDb(user.udUserName, user.udPassword);
            w.Close();
        }
    }

    /// <summary>Stores a licence with the user (its serial is the activation key); the database's error code is the outcome.</summary>
    [Serializable]
    internal class RegistrationAttemptFunction : FSharpFunc<tabblesEntities, int>
    {
        public licenseData license;
        public userData user;
        internal RegistrationAttemptFunction(licenseData license, userData user) { this.license = license; this.user = user; }
        public override int Invoke(tabblesEntities dd)
        {
            int? noAuth = null, error = null;
            dd.activateTabblesCorporate(user.udUserName, user.udPassword, ref noAuth, license.ldSerial, ref error);
            Misc.failIfNoAuth(noAuth);
            return error ?? 0;
        }
    }

    /// <summary>Reads the logged-in user's data again, e.g. after its licence or activation changed.</summary>
    public static void updateUidFromDb(string username, string pwd)
    {
        var r = dbFunctionsWithTransactions.getUserDataAndDbVersion(username, pwd) as Misc.maybeUserCanceled<FSharpOption<Tuple<int?, userData>>>.UserDidNotCancel;
        if (r != null && r.Item != null)
            Misc.gUid2 = r.Item.Value.Item2;
    }
}
