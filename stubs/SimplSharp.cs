// Stand-in for the control processor's runtime, written from what the module calls: the event and
// mutex run over .NET's own, so that they really signal and lock.
using System.Threading;

namespace Crestron.SimplSharp
{
    public class CCriticalSection { }

    public class CEvent
    {
        readonly AutoResetEvent handle = new AutoResetEvent( false );
        public void Close() { handle.Close(); }
        public bool Reset() { return handle.Reset(); }
        public bool Set() { return handle.Set(); }
        public bool Wait( int timeOutInMs ) { return handle.WaitOne( timeOutInMs ); }
    }

    public class CMutex
    {
        readonly Mutex mutex = new Mutex();
        public void Close() { mutex.Close(); }
        public void ReleaseMutex() { mutex.ReleaseMutex(); }
        public bool WaitForMutex() { return mutex.WaitOne(); }
    }
}
