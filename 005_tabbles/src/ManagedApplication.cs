using System.Windows;
using System.Windows.Controls;

namespace tabbles
{
	public class ManagedApplication : Application
	{
		protected override void OnStartup (StartupEventArgs e) {
			base.OnStartup (e);
			// The program lives in the tray: closing a window (the language choice and the login come
			// first, alone) does not end it.
			this.ShutdownMode = ShutdownMode.OnExplicitShutdown;
			// A word of the jump list goes to the instance already running, and this start ends.
			if (Tabbles_logic.manageCommandLineTabblesRunning (e.Args)) {
				this.Shutdown ();
				return;
			}
			// The brushes and styles that windows and controls look up by key.
			this.Resources.MergedDictionaries.Add ((ResourceDictionary) Application.LoadComponent (new System.Uri ("/tabbles;component/AppResources.xaml", System.UriKind.Relative)));
			var output_window = Tabbles_logic.wizards_before_win_created (e.Args);
			// TsrExit ends the application before any main logic initialization runs.
			if (!output_window.IsTsrStart) {
				this.Shutdown ();
				return;
			}
			Tabbles_logic.init (((Tabbles_logic.tabblesStartupResult.TsrStart) output_window).item);
		}
    }
}
