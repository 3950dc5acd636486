// Unity engine stand-in: the log, printed to the console.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Player.Print(message.ToString());
        }
    }
}
