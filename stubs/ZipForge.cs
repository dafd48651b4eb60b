// Stand-in for the outside archiver ComponentAce ZipForge (no registry serves it): only the members
// that Main.PriemSprFTP calls, reading the archive through the framework's System.IO.Compression.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;

namespace ComponentAce.Compression.Archiver
{
    public class ArchiveItem
    {
        /// <summary>Folder part of the entry's name, with its trailing separator; "" at the top.</summary>
        public string StoredPath = "";
        public string FileName = "";
    }
}

namespace ComponentAce.Compression.ZipForge
{
    using ComponentAce.Compression.Archiver;

    public class ZipForge
    {
        public string FileName = "";
        public string BaseDir = "";
        /// <summary>Full entry names (or masks of them) that ExtractFiles leaves out.</summary>
        public List<string> ExclusionMasks = new List<string>();

        ZipArchive archive;
        string findMask;
        int findIndex;

        public void OpenArchive(FileMode mode)
        {
            archive = new ZipArchive(new FileStream(FileName, mode, FileAccess.Read), ZipArchiveMode.Read);
        }

        public bool FindFirst(string mask, ref ArchiveItem item)
        {
            findMask = mask;
            findIndex = -1;
            return FindNext(ref item);
        }

        public bool FindNext(ref ArchiveItem item)
        {
            while (++findIndex < archive.Entries.Count)
            {
                string name = archive.Entries[findIndex].FullName;
                if (!Matches(findMask, name)) continue;
                int slash = name.LastIndexOfAny(new char[] { '/', '\\' }) + 1;
                item.StoredPath = name.Substring(0, slash);
                item.FileName = name.Substring(slash);
                return true;
            }
            return false;
        }

        /// <summary>Writes every entry that matches mask and no exclusion mask under BaseDir.</summary>
        public void ExtractFiles(string mask)
        {
            foreach (ZipArchiveEntry entry in archive.Entries)
            {
                if (!Matches(mask, entry.FullName) || ExclusionMasks.Exists(m => Matches(m, entry.FullName))) continue;
                string target = Path.Combine(BaseDir, entry.FullName);
                if (entry.Name == "") { Directory.CreateDirectory(target); continue; }
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(target)));
                entry.ExtractToFile(target, true);
            }
        }

        public void CloseArchive()
        {
            archive.Dispose();
            archive = null;
        }

        /// <summary>A mask without a folder applies to the file name; "*.*" takes every name.</summary>
        static bool Matches(string mask, string fullName)
        {
            string name = fullName;
            if (mask.IndexOfAny(new char[] { '/', '\\' }) == -1)
                name = fullName.Substring(fullName.LastIndexOfAny(new char[] { '/', '\\' }) + 1);
            if (mask == "*.*") return true;
            string pattern = "^" + Regex.Escape(mask).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
            return Regex.IsMatch(name, pattern, RegexOptions.IgnoreCase);
        }
    }
}
