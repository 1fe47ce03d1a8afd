// Stand-in for the dznet zip component: CDUnZipNET reads one text entry of a zip archive with
// System.IO.Compression. Each assignment to ActionDZ runs that step at once and sets ErrorCode
// (0 = success). Encrypted entries cannot be read here and end with an error code.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

// The callers name CDUnZipNET without a namespace import, so it stands in the global namespace.
public class CDUnZipNET
{
    public enum DUZACTION
    {
        DUZ_NOACTION = 0,
        DUZ_OPEN,
        DUZ_GET,
        DUZ_EXTRACT_STRING,
        DUZ_VIEW_FIRST,
        DUZ_VIEW_NEXT,
        DUZ_UNZIP_STRING,
    }

    public const int ERROR_NONE = 0;
    public const int ERROR_OPEN = 1;
    public const int ERROR_NOT_FOUND = 2;
    public const int ERROR_READ = 3;

    private ZipArchiveEntry[] entries_ = null;
    private int current_ = -1;
    private DUZACTION action_ = DUZACTION.DUZ_NOACTION;

    public string ZIPFile { get; set; }
    public string Filespec { get; set; }
    public int UnZIPStringSize { get; set; }
    public int UnZIPStringSizeH { get; set; }
    public int UnZIPStringOffset { get; set; }
    public int UnZIPStringOffsetH { get; set; }
    public bool DecryptFlag { get; set; }
    public string DecryptCode { get; set; }
    public bool QuietFlag { get; set; }

    /// <summary>Result of the last action: 0 on success.</summary>
    public int ErrorCode { get; private set; }

    /// <summary>Uncompressed size of the entry found by the last search step.</summary>
    public int zi_oSize { get; private set; }

    /// <summary>Text of the entry extracted by the last extract step.</summary>
    public string UnZIPString { get; private set; }

    /// <summary>Setting an action runs it.</summary>
    public DUZACTION ActionDZ
    {
        get { return action_; }
        set
        {
            action_ = value;
            switch (value)
            {
                case DUZACTION.DUZ_OPEN:
                case DUZACTION.DUZ_VIEW_FIRST:
                    Open();
                    break;
                case DUZACTION.DUZ_GET:
                case DUZACTION.DUZ_VIEW_NEXT:
                    FindNext();
                    break;
                case DUZACTION.DUZ_EXTRACT_STRING:
                case DUZACTION.DUZ_UNZIP_STRING:
                    Extract();
                    break;
            }
        }
    }

    private void Open()
    {
        entries_ = null;
        current_ = -1;
        try
        {
            using (ZipArchive archive = ZipFile.OpenRead(ZIPFile))
            {
                entries_ = archive.Entries.ToArray();
            }
            ErrorCode = ERROR_NONE;
        }
        catch (Exception)
        {
            ErrorCode = ERROR_OPEN;
        }
    }

    /// <summary>Moves to the next entry whose name matches Filespec.</summary>
    private void FindNext()
    {
        if (entries_ == null)
        {
            ErrorCode = ERROR_OPEN;
            return;
        }
        for (int i = current_ + 1; i < entries_.Length; i++)
        {
            if (string.Equals(entries_[i].FullName, Filespec, StringComparison.OrdinalIgnoreCase)
                || string.Equals(entries_[i].Name, Filespec, StringComparison.OrdinalIgnoreCase))
            {
                current_ = i;
                zi_oSize = (int)entries_[i].Length;
                ErrorCode = ERROR_NONE;
                return;
            }
        }
        ErrorCode = ERROR_NOT_FOUND;
    }

    private void Extract()
    {
        if (entries_ == null || current_ < 0)
        {
            ErrorCode = ERROR_NOT_FOUND;
            return;
        }
        try
        {
            using (ZipArchive archive = ZipFile.OpenRead(ZIPFile))
            using (StreamReader reader = new StreamReader(archive.Entries[current_].Open(), Encoding.Default))
            {
                string text = reader.ReadToEnd();
                UnZIPString = text.Length > UnZIPStringSize ? text.Substring(0, UnZIPStringSize) : text;
            }
            ErrorCode = ERROR_NONE;
        }
        catch (Exception)
        {
            ErrorCode = ERROR_READ;
        }
    }
}
