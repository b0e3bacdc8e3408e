/*
 * Entry point: Main runs a new ManagedApplication on an STA thread.
 */
using System;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tabbles.Tests")]

namespace tabbles
{
	public static class Program
	{
		[STAThread]
		public static void Main () {
			new ManagedApplication ().Run ();
		}
	}
}
