using System;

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
