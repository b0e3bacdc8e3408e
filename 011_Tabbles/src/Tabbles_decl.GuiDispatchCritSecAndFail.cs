using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

/// <summary>
/// The module's functions. No static field here holds a WPF object: WPF values are made by the
/// functions and properties when called, so the module loads where WPF does not.
/// </summary>
public static partial class Tabbles_decl
{
  /// <summary>
  /// The one lock of the program's critical sections (critSec, and the plug-in API's database
  /// calls).
  /// </summary>
  public static readonly object g_lock = new object();

  /// <summary>
  /// An assertion that does not hold: raises an exception carrying the assertion's code. The
  /// result type lets it stand in any branch.
  /// </summary>
  public static T fail2<T>(string code)
  {
    throw new Exception(code);
  }

  /// <summary>
  /// Runs f on the GUI thread at the given priority and returns its result; on the GUI thread it
  /// runs at once. No caller passes the first argument (always None).
  /// </summary>
  public static R RunOnDispatcher<T, R>(FSharpOption<FSharpFunc<T, Unit>> unused, DispatcherPriority dp, FSharpFunc<Unit, R> f)
  {
    Dispatcher d = Application.Current.Dispatcher;
    if (d.CheckAccess())
      return f.Invoke(null);
    return (R)d.Invoke(dp, new Func<R>(() => f.Invoke(null)));
  }

  /// <summary>
  /// The curried form of RunOnDispatcher: gui2 dp f runs f on the GUI thread at priority dp.
  /// </summary>
  public static FSharpFunc<FSharpFunc<Unit, T>, T> gui2<T>(DispatcherPriority dp)
  {
    return new gui2Runner<T>(dp);
  }

  [Serializable]
  internal sealed class gui2Runner<T> : FSharpFunc<FSharpFunc<Unit, T>, T>
  {
    public DispatcherPriority dp;

    internal gui2Runner(DispatcherPriority dp)
    {
      this.dp = dp;
    }

    public override T Invoke(FSharpFunc<Unit, T> f)
    {
      return RunOnDispatcher<object, T>(null, dp, f);
    }
  }

  /// <summary>
  /// Runs f while holding g_lock, so that only one critical section runs at a time.
  /// </summary>
  public static T critSec<T>(FSharpFunc<Unit, T> f)
  {
    lock (g_lock)
    {
      return f.Invoke(null);
    }
  }

  /// <summary>
  /// The functions that call it wait on the GUI thread through gui2/RunOnDispatcher, so they must
  /// run on a background thread: on the GUI thread this fails rather than freeze the GUI.
  /// </summary>
  public static void verificaCheLaGuiNonSiaBloccata()
  {
    Application app = Application.Current;
    if (app != null && app.Dispatcher.CheckAccess())
      fail2<Unit>("this must not run on the gui thread");
  }

  /// <summary>
  /// Gives the keyboard focus to el once the dispatcher has laid it out.
  /// </summary>
  public static void setFocus(UIElement el)
  {
    el.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
    {
      el.Focus();
      Keyboard.Focus(el);
    }));
  }

  /// <summary>
  /// Opens url with the program the system associates with it. Returns None, or Some of the
  /// exception when it cannot be opened.
  /// </summary>
  public static FSharpOption<Exception> openUrlInBrowserSafe(string url)
  {
    try
    {
      Process.Start(url);
      return null;
    }
    catch (Exception e)
    {
      return FSharpOption<Exception>.Some(e);
    }
  }

  public static System.Windows.Media.Color windowsColorOfColor(color c)
  {
    return System.Windows.Media.Color.FromRgb(c.r, c.g, c.b);
  }

  /// <summary>
  /// The colour halfway between a and b, channel by channel (alpha included).
  /// </summary>
  public static System.Windows.Media.Color fondi_colori(System.Windows.Media.Color a, System.Windows.Media.Color b)
  {
    return System.Windows.Media.Color.FromArgb((byte)((a.A + b.A) / 2), (byte)((a.R + b.R) / 2), (byte)((a.G + b.G) / 2), (byte)((a.B + b.B) / 2));
  }

  /// <summary>
  /// The colour that mouse-over blends into a gradient's stops: white, so they turn lighter.
  /// </summary>
  public static System.Windows.Media.Color mouse_over_color
  {
    get { return System.Windows.Media.Color.FromRgb(255, 255, 255); }
  }

  /// <summary>
  /// The value of opt, or def when opt is None.
  /// </summary>
  public static T ifNone<T>(T def, FSharpOption<T> opt)
  {
    return opt == null ? def : opt.Value;
  }

  /// <summary>
  /// The formula without the tabbles' init data.
  /// </summary>
  public static formula_key formulaOfFormulaWithData(formulaWithData f)
  {
    if (f is formulaWithData.FkdTabble)
      return formula_key.NewFkTabble(((formulaWithData.FkdTabble)f).item.ltiLt);
    return formula_key.NewFkCombo(ListModule.Map<logicalTabbleWithInitData, phTabble>(
      FSharpFunc<logicalTabbleWithInitData, phTabble>.FromConverter(l => l.ltiLt), ((formulaWithData.FkdCombo)f).item));
  }

  /// <summary>
  /// The text of an exception for the log: type, message and stack, then its inner exceptions,
  /// each indented one step more and numbered by depth.
  /// </summary>
  public static string create_message_of_exception(Exception exc, string indent, int depth)
  {
    string s = indent + (depth > 0 ? "inner exception " + depth + ": " : "") + exc.GetType().FullName + ": " + exc.Message
               + Environment.NewLine + indent + exc.StackTrace;
    if (exc.InnerException == null)
      return s;
    return s + Environment.NewLine + create_message_of_exception(exc.InnerException, indent + "  ", depth + 1);
  }

  /// <summary>
  /// The elements of a non-generic sequence, as a list.
  /// </summary>
  public static FSharpList<object> listOfIenum(IEnumerable e)
  {
    return SeqModule.ToList<object>(new UntypedSequence(e, null, null, 0, null));
  }

  /// <summary>
  /// The log written when debugging crashes outside .NET is enabled.
  /// </summary>
  public static class debugCrashOutsideDotNet
  {
    public static string logPath
    {
      get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Tabbles", "debug_crash_outside_dotnet.log"); }
    }
  }
}
