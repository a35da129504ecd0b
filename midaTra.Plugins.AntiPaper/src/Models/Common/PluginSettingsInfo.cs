/*
 * A plain settings bag with no behavior. It holds an upload URL with session, document and user
 * identifiers, the file type, capture and compression options whose names match PluginWrapper
 * setters, and a list of named page sizes. Nothing here validates or applies the values.
 */
using midaTra.Plugins.AntiPaper.Enums;
using System;
using System.Collections.Generic;

namespace midaTra.Plugins.AntiPaper.Models.Common
{
    public class PluginSettingsInfo
    {
        public string UploadUrl { get; set; }
        public string SessionId { get; set; }
        public Guid DocumentId { get; set; }
        public int DocumentType { get; set; }
        public FileTypes FileType { get; set; }
        public Guid UserId { get; set; }

        public bool AutoCompress { get; set; }
        public bool BackgroundCompression { get; set; }
        public bool AutoPause { get; set; }
        public int ThumbnailSize { get; set; }
        public int ImageQuality { get; set; }

        public int UploadRetryCount { get; set; }

        public List<PageSizeInfo> PageSizes { get; set; }
    }
}
