/*
 * Passes the arguments to explorer_listener.main; its result becomes the process exit code.
 */
namespace JobQueue
{
    public static class Program
    {
        public static int Main(string[] argv)
        {
            return explorer_listener.main(argv);
        }
    }
}
