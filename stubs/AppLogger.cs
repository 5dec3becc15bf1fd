// Stand-in for the analytics SDK: each event is printed, nothing is sent.
using System;

namespace Tianti
{
    public static class AppLogger
    {
        public static void onSubStart(string level) => Console.WriteLine("[analytics] onSubStart " + level);
        public static void onSubEnd(string level) => Console.WriteLine("[analytics] onSubEnd " + level);
        public static void onPassFail(bool pass) => Console.WriteLine("[analytics] onPassFail " + pass);
    }
}
