// Stand-in for Rebex.Net.SftpItem, SftpItemCollection, SftpAttributes and SftpPermissions (Rebex SFTP), used by Class_SFTP.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Renci.SshNet.Sftp;

namespace Rebex.Net
{
    /// <summary>Unix mode bits (0777 and above), made by a cast from an int.</summary>
    [Flags]
    public enum SftpPermissions
    {
    }

    /// <summary>One entry of a directory listing.</summary>
    public class SftpItem
    {
        internal SftpItem(ISftpFile file)
        {
            Name = file.Name;
            Size = file.Length;
            IsFile = file.IsRegularFile;
            IsDirectory = file.IsDirectory;
            IsSymlink = file.IsSymbolicLink;
            Modified = file.LastWriteTime;
            var a = file.Attributes;
            bool[] bits = { a.OwnerCanRead, a.OwnerCanWrite, a.OwnerCanExecute, a.GroupCanRead, a.GroupCanWrite, a.GroupCanExecute, a.OthersCanRead, a.OthersCanWrite, a.OthersCanExecute };
            for (int i = 0; i < bits.Length; i++)
                if (bits[i]) Permissions |= (SftpPermissions)(256 >> i);
        }

        public string Name { get; }
        public long Size { get; }
        public bool IsFile { get; }
        public bool IsDirectory { get; }
        public bool IsSymlink { get; }
        public DateTime Modified { get; }
        public SftpPermissions Permissions { get; }
    }

    /// <summary>A directory listing.</summary>
    public class SftpItemCollection : Collection<SftpItem>
    {
        internal SftpItemCollection(IList<SftpItem> items) : base(items) { }
    }

    /// <summary>Attributes to change with <see cref="Sftp.SetAttributes"/>; unset ones stay as they are.</summary>
    public class SftpAttributes
    {
        int? userId, groupId;

        public SftpPermissions? Permissions { get; set; }

        public void SetUserAndGroup(int uid, int gid)
        {
            userId = uid;
            groupId = gid;
        }

        internal void ApplyTo(SftpFileAttributes attributes)
        {
            // SSH.NET takes the mode as its octal digits read as a decimal number (0755 -> 755).
            if (Permissions.HasValue)
                attributes.SetPermissions(short.Parse(Convert.ToString((int)Permissions.Value & 511, 8)));
            if (userId.HasValue)
            {
                attributes.UserId = userId.Value;
                attributes.GroupId = groupId.Value;
            }
        }
    }
}
