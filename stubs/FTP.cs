// Stand-in for the outside FTP wrapper Vintegra_FTP.FTP (a WinInet-style library that no registry
// serves): only the members that Main.cs calls, each doing the real transfer through the framework's
// System.Net.FtpWebRequest. Folders are taken from the login folder of the server.
using System;
using System.IO;
using System.Net;

namespace Vintegra_FTP
{
    public class FTP
    {
        string server = "", user = "", password = "", folder = "";
        int port = 21;
        bool passive = true;

        /// <summary>Status text shown while connecting.</summary>
        public string ConnectToNet(string url)
        {
            return "подключение к " + url;
        }

        /// <summary>The device's dial-up check: here the network is simply there.</summary>
        public bool InternetAttemptConnect()
        {
            return true;
        }

        public IntPtr InternetOpen()
        {
            return new IntPtr(1);
        }

        /// <summary>flag 1 is passive mode, 0 active.</summary>
        public IntPtr InternetConnect(IntPtr handle, string server, int port, string user, string password, int flag)
        {
            this.server = server; this.port = port; this.user = user; this.password = password;
            passive = flag != 0;
            folder = "";
            return handle;
        }

        /// <summary>False when the folder is not on the server.</summary>
        public bool ChangeDirectory(IntPtr handle, string folder)
        {
            string path = "";
            foreach (string part in folder.Split('/', '\\'))
                if (part != "") path = path + part + "/";
            try
            {
                Request(path, WebRequestMethods.Ftp.ListDirectory).GetResponse().Close();
            }
            catch (WebException) { return false; }
            this.folder = path;
            return true;
        }

        /// <summary>Sends localFile into the current folder as remoteName.</summary>
        public bool UploadFile(IntPtr handle, string localFile, string remoteName)
        {
            try
            {
                byte[] data = File.ReadAllBytes(localFile);
                FtpWebRequest request = Request(folder + remoteName, WebRequestMethods.Ftp.UploadFile);
                using (Stream s = request.GetRequestStream()) s.Write(data, 0, data.Length);
                request.GetResponse().Close();
                return true;
            }
            catch (Exception) { return false; }
        }

        /// <summary>Fetches remoteName from the current folder into localFile; no file is left when it fails.</summary>
        public bool DownloadFile(IntPtr handle, string remoteName, string localFile)
        {
            try
            {
                MemoryStream data = new MemoryStream();
                using (WebResponse response = Request(folder + remoteName, WebRequestMethods.Ftp.DownloadFile).GetResponse())
                    response.GetResponseStream().CopyTo(data);
                File.WriteAllBytes(localFile, data.ToArray());
                return true;
            }
            catch (Exception) { return false; }
        }

        /// <summary>Each request above opens and closes its own connection, so nothing is left open.</summary>
        public void CloseConnection(IntPtr handle)
        {
        }

        FtpWebRequest Request(string path, string method)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri("ftp://" + server + ":" + port + "/" + path));
            request.Method = method;
            request.Credentials = new NetworkCredential(user, password);
            request.UsePassive = passive;
            request.UseBinary = true;
            request.KeepAlive = false;
            return request;
        }
    }
}
