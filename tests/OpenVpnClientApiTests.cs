/*
 * Exercises the wrapper types that keep their fields behind native handles. Each field is set and
 * read back through its property, a null string is rejected, and ownership is checked: a list read
 * from its parent is borrowed, and setting it copies it. An owned object is freed once by Dispose
 * or, if never disposed, by its finalizer. Memory release is measured on the C heap through
 * glibc's mallinfo2.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Xunit;

namespace Tests
{
    public class OpenVpnClientApiTests
    {
        [Fact]
        public void SettingsAndCredentialsKeepEveryFieldInNativeMemory()
        {
            using var config = new ConfigCommon();
            Assert.Equal("", config.serverOverride);
            config.serverOverride = "vpn.example.com";
            config.privateKeyPassword = "key pass";
            config.connTimeout = 30;
            // 4000000000 is above int.MaxValue, so the round trip shows the full unsigned 32-bit
            // range is kept.
            config.clockTickMS = 4000000000u;
            config.tunPersist = true;
            Assert.Equal("vpn.example.com", config.serverOverride);
            Assert.Equal("key pass", config.privateKeyPassword);
            Assert.Equal(30, config.connTimeout);
            Assert.Equal(4000000000u, config.clockTickMS);
            Assert.True(config.tunPersist);
            Assert.False(config.dco);

            using var creds = new ClientAPI_ProvideCreds();
            creds.username = "alice";
            // The non-ASCII 'ä' checks that text survives the string conversion both ways.
            creds.password = "pässword";
            creds.cachePassword = true;
            Assert.Equal("alice", creds.username);
            Assert.Equal("pässword", creds.password);
            Assert.True(creds.cachePassword);
            Assert.False(creds.replacePasswordWithSessionID);
        }

        [Fact]
        public void NullTextRaisesArgumentNullExceptionAtThatSetter()
        {
            using var config = new ConfigCommon();
            config.guiVersion = "1.0";
            // The rejected set must leave the earlier value "1.0" in place, which the next line
            // checks.
            Assert.Throws<ArgumentNullException>(() => config.guiVersion = null);
            Assert.Equal("1.0", config.guiVersion);

            using var creds = new ClientAPI_ProvideCreds();
            Assert.Throws<ArgumentNullException>(() => creds.password = null);
            // After the rejected null, password still holds its default empty string.
            Assert.Equal("", creds.password);
        }

        [Fact]
        public void EngineResultsCarryTheirFields()
        {
            using var eval = new ClientAPI_EvalConfig();
            eval.error = true;
            eval.message = "bad profile";
            eval.remotePort = "443";
            Assert.True(eval.error);
            Assert.Equal("bad profile", eval.message);
            Assert.Equal("443", eval.remotePort);

            using var ev = new ClientAPI_Event();
            ev.fatal = true;
            ev.name = "AUTH_FAILED";
            Assert.True(ev.fatal);
            Assert.Equal("AUTH_FAILED", ev.name);

            using var transport = new ClientAPI_TransportStats();
            // 5000000000 does not fit in 32 bits, so this round trip needs a 64-bit field; -1
            // below checks that the field is signed.
            transport.bytesIn = 5000000000L;
            transport.lastPacketReceived = -1;
            Assert.Equal(5000000000L, transport.bytesIn);
            Assert.Equal(-1, transport.lastPacketReceived);

            using var iface = new ClientAPI_InterfaceStats();
            iface.errorsOut = 7;
            Assert.Equal(7, iface.errorsOut);
            Assert.Equal(0, iface.errorsIn);
        }

        [Fact]
        public void ServerListIsBorrowedFromItsEvalConfig()
        {
            using var first = new ClientAPI_EvalConfig();
            using var second = new ClientAPI_EvalConfig();
            var list = first.serverList;
            Assert.NotNull(list);
            // Two reads of serverList give the same handle, so the getter exposes first's own
            // storage instead of a copy.
            Assert.Equal(ClientAPI_ServerEntryVector.getCPtr(list).Handle, ClientAPI_ServerEntryVector.getCPtr(first.serverList).Handle);

            // set copies the list into the other EvalConfig instead of sharing it.
            second.serverList = list;
            Assert.NotEqual(ClientAPI_ServerEntryVector.getCPtr(list).Handle, ClientAPI_ServerEntryVector.getCPtr(second.serverList).Handle);

            // A borrowed wrapper refuses to give its memory away and never frees it.
            Assert.Throws<ApplicationException>(() => ClientAPI_ServerEntryVector.swigRelease(list));
            list.Dispose();
            Assert.Equal(IntPtr.Zero, ClientAPI_ServerEntryVector.getCPtr(list).Handle);
            Assert.NotEqual(IntPtr.Zero, ClientAPI_ServerEntryVector.getCPtr(first.serverList).Handle);
        }

        [StructLayout(LayoutKind.Sequential)]
        struct MallInfo2
        {
            /// <summary>
            /// The fields mirror glibc's struct mallinfo2, each a size_t, in the same order, so
            /// sequential layout lets the returned struct match.
            /// </summary>
            public UIntPtr arena, ordblks, smblks, hblks, hblkhd, usmblks, fsmblks, uordblks, fordblks, keepcost;
        }

        [DllImport("libc")]
        static extern MallInfo2 mallinfo2();

        static long NativeBytesInUse()
        {
            var info = mallinfo2();
            // uordblks counts bytes in use on the main heap, and hblkhd counts bytes in mmap'd
            // blocks, where large strings usually land, so both are summed.
            return (long)info.uordblks + (long)info.hblkhd;
        }

        const int Megabyte = 1 << 20;

        [Fact]
        public void DisposeFreesOnceAndLeavesAZeroHandle()
        {
            var config = new ConfigCommon();
            config.gremlinConfig = new string('x', 8 * Megabyte);
            long before = NativeBytesInUse();
            config.Dispose();
            // The string holds 8 MB of ASCII 'x'; the 7 MB threshold leaves slack for other
            // allocations between the two readings.
            Assert.True(before - NativeBytesInUse() >= 7 * Megabyte);
            Assert.Equal(IntPtr.Zero, ConfigCommon.getCPtr(config).Handle);
            // A second Dispose must not free again or throw, and releasing an already disposed
            // wrapper throws.
            config.Dispose();
            Assert.Throws<ApplicationException>(() => ConfigCommon.swigRelease(config));
        }

        /// <summary>
        /// A static field keeps the events reachable until the test clears it.
        /// </summary>
        static ClientAPI_Event[] undisposed;

        /// <summary>
        /// NoInlining keeps the loop's references in their own stack frame, so nothing in the test
        /// method's frame still roots the events when GC.Collect runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void HoldUndisposedEvents()
        {
            undisposed = new ClientAPI_Event[64];
            for (int i = 0; i < undisposed.Length; i++)
            {
                undisposed[i] = new ClientAPI_Event();
                undisposed[i].info = new string('x', Megabyte);
            }
        }

        [Fact]
        public void FinalizerFreesWhatWasNeverDisposed()
        {
            HoldUndisposedEvents();
            long held = NativeBytesInUse();
            undisposed = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // 64 events with 1 MB of text each make about 64 MB; requiring 60 MB tolerates slack
            // in the heap counts.
            Assert.True(held - NativeBytesInUse() >= 60L * Megabyte);
        }
    }
}
