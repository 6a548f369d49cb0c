// A plain stand-in for Unity's Debug: the console is standard output; the engine is not rebuilt.
namespace UnityEngine
{
    public static class Debug
    {
        public static void LogWarning(object message)
        {
            System.Console.WriteLine("Warning: " + message);
        }
    }
}
