using System;

namespace ArchivingIntegrationDll
{
    /// <summary>Converts the server's time for the client: a UTC time to local time.</summary>
    internal class TimeConverter
    {
        public DateTime Converter(DateTime time)
        {
            return time.Kind == DateTimeKind.Utc ? time.ToLocalTime() : time;
        }
    }

    /// <summary>The viewer's quality: the original file or its lighter copy.</summary>
    internal enum HighOrLowQuality
    {
        HighQuality,
        LowQuality
    }

    /// <summary>How an attachment is opened.</summary>
    internal enum AttachMood
    {
        ViewMood,
        InsertMood,
        EditMood
    }

    /// <summary>What PreviewDoc shows (its Tree_Mood): a document or an attachment.</summary>
    internal enum preview_mode
    {
        ViewDoc = 2,
        ViewFile = 4
    }

    /// <summary>Ids of the AppSettings rows that AppSettings.GetByID reads.</summary>
    internal enum AppSettingsType
    {
        FilesAddressDataBase = 4
    }

    internal static class ImportAttachment
    {
        /// <summary>How an attachment is imported: as a new one, or appended to the current one (insertMode.Attachment).</summary>
        internal enum Attachment_Mode
        {
            New,
            Append
        }
    }

    internal static class ArchiveObject
    {
        /// <summary>The DocType of a stored row.</summary>
        internal enum FileAttType
        {
            Document,
            Attachment,
            Audio,
            Video
        }
    }
}
