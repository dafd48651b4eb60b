/*
 * Runs a throwaway FTP server for the FTP tests and points the program's registry settings at it.
 * The constructor makes the folders, starts the server and blocks until it accepts connections.
 * Dispose stops the server and deletes everything it served.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;

/// <summary>A local FTP server (Debian's pyftpdlib) on 127.0.0.1:21 over a fresh folder, with
/// upload/ and download/ made; it stops when disposed.</summary>
public class FtpServer : IDisposable
{
    public readonly string Root = Path.Combine(Path.GetTempPath(), "ftp" + Guid.NewGuid().ToString("N")) + "/";
    readonly Process process;

    public FtpServer()
    {
        Directory.CreateDirectory(Root + "upload/GPS");
        Directory.CreateDirectory(Root + "upload/reports");
        Directory.CreateDirectory(Root + "download");
        // The -w switch allows writing, so uploads land under Root, where the tests read them
        // directly. The user and secret given here must match Configure.
        process = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p 21 -w -d " + Root + " -u user -P secret")
        { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
        process.BeginErrorReadLine();
        process.BeginOutputReadLine();
        // Polls the port up to 100 times, 100 ms apart, which is about ten seconds, before giving
        // up.
        for (int i = 0; i < 100; i++)
        {
            try { new TcpClient("127.0.0.1", 21).Close(); return; }
            catch (SocketException) { Thread.Sleep(100); }
        }
        throw new Exception("the FTP server did not start");
    }

    /// <summary>Points the connection settings at this server.</summary>
    public static void Configure(Harness h)
    {
        h.Set("AutoFTP", true);
        h.Set("IPServerFTP", "127.0.0.1");
        h.Set("UserNameFTP", "user");
        h.Set("PasswordFTP", "secret");
        h.Set("FolderUploadFTP", "upload");
        h.Set("FolderDownLoadFTP", "download");
    }

    public void Dispose()
    {
        // Kills the server only if it is still running, and waits for it to exit before its folder
        // is deleted.
        if (!process.HasExited) process.Kill();
        process.WaitForExit();
        Directory.Delete(Root, true);
    }
}
