/*
 * Part of the stand-in for the USI device (see Program.cs): the serial line. A pseudo-terminal made
 * through the C library; the program under test opens its slave end (or a symlink to it) as its port,
 * the stand-in reads and writes the master end. The slave end is kept open here too, so a client that
 * closes and reopens the port never leaves the master reading EIO.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace UsiDevice
{
    public sealed class Pty : IDisposable
    {
        const int O_RDWR = 2, O_NOCTTY = 0x100, TCSANOW = 0;
        const short POLLIN = 1;

        [StructLayout(LayoutKind.Sequential)]
        struct PollFd { public int fd; public short events; public short revents; }

        [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] static extern int unlockpt(int fd);
        [DllImport("libc", SetLastError = true)] static extern int ptsname_r(int fd, byte[] buf, IntPtr len);
        [DllImport("libc", SetLastError = true)] static extern int open(string path, int flags);
        [DllImport("libc", SetLastError = true)] static extern int close(int fd);
        [DllImport("libc", SetLastError = true)] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] static extern void cfmakeraw(byte[] termios);
        [DllImport("libc", SetLastError = true)] static extern int tcsetattr(int fd, int action, byte[] termios);
        [DllImport("libc", SetLastError = true)] static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] static extern int poll([In, Out] PollFd[] fds, uint nfds, int timeout);
        [DllImport("libc", SetLastError = true)] static extern int symlink(string target, string link);
        [DllImport("libc", SetLastError = true)] static extern int unlink(string path);

        int master = -1, slave = -1;
        string link;

        /// <summary>Path of the slave end (/dev/pts/N).</summary>
        public string SlaveName { get; private set; }

        /// <summary>Makes a raw pseudo-terminal; with a link path, also a symlink there to its slave end.</summary>
        public Pty(string linkPath)
        {
            master = Check(posix_openpt(O_RDWR | O_NOCTTY), "posix_openpt");
            Check(grantpt(master), "grantpt");
            Check(unlockpt(master), "unlockpt");
            byte[] name = new byte[256];
            if (ptsname_r(master, name, (IntPtr)name.Length) != 0) throw new InvalidOperationException("ptsname_r failed");
            SlaveName = Encoding.ASCII.GetString(name, 0, Array.IndexOf(name, (byte)0));
            slave = Check(open(SlaveName, O_RDWR | O_NOCTTY), "open " + SlaveName);
            byte[] termios = new byte[256];
            Check(tcgetattr(slave, termios), "tcgetattr");
            cfmakeraw(termios);
            Check(tcsetattr(slave, TCSANOW, termios), "tcsetattr");
            if (linkPath != null)
            {
                unlink(linkPath);
                Check(symlink(SlaveName, linkPath), "symlink " + linkPath);
                link = linkPath;
            }
        }

        /// <summary>Reads what the client sent; 0 when nothing came within the timeout.</summary>
        public int Read(byte[] buffer, int timeoutMs)
        {
            PollFd[] fds = { new PollFd { fd = master, events = POLLIN } };
            if (poll(fds, 1, timeoutMs) <= 0) return 0;
            return Check((int)read(master, buffer, (IntPtr)buffer.Length), "read");
        }

        public void Write(byte[] data)
        {
            Check((int)write(master, data, (IntPtr)data.Length), "write");
        }

        public void Dispose()
        {
            if (link != null) { unlink(link); link = null; }
            if (slave >= 0) { close(slave); slave = -1; }
            if (master >= 0) { close(master); master = -1; }
        }

        static int Check(int result, string what)
        {
            if (result < 0) throw new InvalidOperationException(what + " failed, errno " + Marshal.GetLastWin32Error());
            return result;
        }
    }
}
