/*
 * Stand-in for GMap.NET.Singleton: one instance of T per program, made on first use.
 */
namespace GMap.NET
{
    public class Singleton<T> where T : new()
    {
        private static readonly object s_Lock = new object();
        private static T s_Instance;
        private static bool s_Made;

        public static T Instance
        {
            get
            {
                lock (s_Lock)
                {
                    if (!s_Made)
                    {
                        s_Instance = new T();
                        s_Made = true;
                    }
                    return s_Instance;
                }
            }
        }
    }
}
