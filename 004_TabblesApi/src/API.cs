/*
 * Runs delegates on the WPF application's dispatcher thread, optionally while holding
 * Tabbles_decl.g_lock, and declares the interfaces a plugin can implement for events,
 * initialization, main-menu items, metadata and thumbnails.
 */
using System;
using System.Windows;
using System.Collections.Generic;

namespace TabblesApi
{
	public static class API
	{
		public static void ExecuteActionInGuiThread(Action code)
		{
			// On the dispatcher thread the delegate runs at once; from any other thread, Invoke
			// blocks the caller until the delegate has finished on the dispatcher thread.
			if(Application.Current.Dispatcher.CheckAccess())
			{
				code();
			}
			else
			{
				Application.Current.Dispatcher.Invoke(code);
			}
		}

		public static T ExecuteFuncInGuiThread<T>(Func<T> code)
		{

			var res = default(T);
			if(Application.Current.Dispatcher.CheckAccess())
			{
				res = code();
				return res;
			}

			// Reached only off the dispatcher thread; the caller waits here for the delegate's
			// return value.
			var r = Application.Current.Dispatcher.Invoke(code);
			return (T) r;
		}
		/// <summary>
		/// The lock is always taken on the dispatcher thread, so code run under g_lock here always
		/// runs there, whichever thread called.
		/// </summary>
		public static T LockDbF<T>(Func<T> code)
		{
			if(Application.Current.Dispatcher.CheckAccess())
			{
				lock(Tabbles_decl.g_lock)
				{
					var r = code();
					return r;
				}
			}
			
			var q = ExecuteFuncInGuiThread(() =>
			{
    				lock (Tabbles_decl.g_lock)
    				{
    					var r = code();
					return r;
				}
			});

			return q;
		}

		public static void LockDbA(Action code)
		{
			if(Application.Current.Dispatcher.CheckAccess())
			{
				lock(Tabbles_decl.g_lock)
				{
					code();
				}
				return;
			}

			// Like LockDbF, but for code that returns nothing.
			ExecuteActionInGuiThread(() =>
			{
    				lock (Tabbles_decl.g_lock)
    				{
        				code();
				}
			});

		}


	}

	public class MenuItem {
		public string Name { get; set; }
		public string Tooltip { get; set; }
		public string Parent { get; set; }
		public Action onItemClicked { get; set; }

	}

	public interface IEventListener
	{
		void onCtsTagged(IEnumerable<Tabbles_decl.ctInDbFormat> cts, IEnumerable<Tabbles_decl.phTag> tags);

		void onCtsUntagged(IEnumerable<Tabbles_decl.ctInDbFormat> cts, IEnumerable<Tabbles_decl.phTag> tags);

		void onAksDeleted(IEnumerable<Tabbles_decl.phTabble> aks);

		void onAkCreated(Tabbles_decl.phTabble ak);
	}

	public interface IInitializable {
		void Initialize();
	}

	public interface IMainMenuExtender {
		IEnumerable<MenuItem> menuItems();
	}

	public interface IPlugin {
		string Name { get; }
		string PluginVersion { get; }
		string RequiredTabblesVersion { get; }
		string Author { get; }
	}

	public interface IThumbnailBuilder {
		bool thumbnailSupportedForCt(Tabbles_decl.ctInDbFormat ct);

		System.IO.MemoryStream getThumbnailForCt(Tabbles_decl.ctInDbFormat ct, int thumbnailPixelWidth);
	}

}
