using GalveRix;

namespace PXProg_IpcServerInstance
{
    class Program
    {
        static bool run = true;
        static object ExitObj = new object();
        static void server_OnExit(object sender)
        {
            lock(ExitObj)
            {
                run = false;
            }
        }
    }
}
