// Stands in for Crestron's SIMPL# runtime (Crestron.SimplSharp): the console and the thread primitives
// that the library and the user module use.
using System;
using System.Threading;

namespace Crestron.SimplSharp
{
    public static class CrestronConsole
    {
        public static void PrintLine(string message)
        {
            Console.WriteLine(message);
        }
    }

    public class CCriticalSection
    {
    }

    public class CEvent
    {
        readonly AutoResetEvent signal = new AutoResetEvent(false);

        public void Close() { signal.Dispose(); }
        public bool Reset() { return signal.Reset(); }
        public bool Set() { return signal.Set(); }
        public bool Wait(int timeOutInMs) { return signal.WaitOne(timeOutInMs); }
    }

    public class CMutex
    {
        readonly Mutex mutex = new Mutex();

        public void Close() { mutex.Dispose(); }
        public void ReleaseMutex() { mutex.ReleaseMutex(); }
        public bool WaitForMutex() { return mutex.WaitOne(); }
    }
}
