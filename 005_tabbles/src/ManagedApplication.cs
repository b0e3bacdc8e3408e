using System.Windows;
using System.Windows.Controls;

namespace tabbles
{
	public class ManagedApplication : Application
	{
		protected override void OnStartup (StartupEventArgs e) {
			base.OnStartup (e);
			bool? output_window = Tabbles_logic.wizards_before_win_created (e);
			// A null result ends the application before any main logic initialization runs.
			if (!output_window.HasValue) {
				this.Shutdown ();
				return;
			}
			Tabbles_logic.init (output_window.Value);
		}
    }
}
