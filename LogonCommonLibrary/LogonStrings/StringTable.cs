// The string table of LogonCommonLibrary and LogonTableManager (XML element names, default values and messages of the mail
// content settings, and the status mapping file of the logon failures). Their call sites read it by id.
using System.Collections.Generic;

namespace LogonStrings
{
    /// <summary>
    /// Lookup from a numeric id to text. The ids are sparse and each call site has its own, so the
    /// same text is held under many ids.
    /// </summary>
    public static class StringTable
    {
        /// <summary>
        /// Each element name is stored once per reading or writing call site. For example,
        /// "Contents" is held at 564, 584, 2318, 2338, 4072 and 5024. Renaming an element means
        /// changing every id that carries it. Otherwise files written by Save no longer load
        /// through Load or GetObjectFromXmlString. The writers join admin ids with "," (4286,
        /// 5238), which matches the ',' the readers split on. The readers first strip " " (1072,
        /// 2826). The table is filled once by the initializer and only read afterwards.
        /// </summary>
        private static readonly Dictionary<int, string> strings = new Dictionary<int, string>
        {
            { 564, "Contents" }, { 584, "Contents" }, { 604, "Subject" }, { 622, "Subject" },
            { 640, "Content" }, { 658, "Content" }, { 676, "NotifyReceiver" }, { 708, "NotifyReceiver" },
            { 740, "Optional" }, { 760, "Action" }, { 776, "Action" }, { 792, "MacroSet" },
            { 812, "UserMailAttr" }, { 840, "UserMailAttr" }, { 868, "mail" }, { 880, "UseDefValue" },
            { 906, "UseDefValue" }, { 932, "EnableFailedNotifyAdmin" }, { 982, "EnableFailedNotifyAdmin" }, { 1032, "AdminIds" },
            { 1052, "AdminIds" }, { 1072, " " }, { 1078, "DefMacroVal" }, { 1104, "DefMacroVal" },
            { 1130, "Restore" }, { 1148, "AlwaysRestoreContainer" }, { 1196, "AlwaysRestoreContainer" }, { 1244, "AlwaysRestoreDefault" },
            { 1288, "AlwaysRestoreDefault" }, { 1332, "RestoreChilds" }, { 1362, "RestoreChilds" }, { 1392, "RestoreOption" },
            { 1422, "RestoreOption" }, { 1452, "LKPNotAvailContainer" }, { 1496, "LKPNotAvailContainer" }, { 1540, "Delete" },
            { 1556, "AllowDeleteContainer" }, { 1600, "AllowDeleteContainer" }, { 1644, "DeleteOption" }, { 1672, "DeleteOption" },
            { 1700, "File" }, { 1712, "ExportType" }, { 1736, "ExportType" }, { 1760, "Search" },
            { 1776, "CaseSensitive" }, { 1806, "CaseSensitive" }, { 1836, "ExportParameters" }, { 1872, "ExportParameters" },
            { 1908, "ImageName" }, { 1930, "ImageName" }, { 1952, "FooterText" }, { 1976, "FooterText" },
            { 2000, "Logon Audit Report" }, { 2040, "Theme" }, { 2054, "Theme" }, { 2068, "Red" },
            { 2078, "PageSize" }, { 2098, "PageSize" }, { 2118, "Letter" }, { 2134, "needLogo" },
            { 2154, "needLogo" }, { 2174, "needFooter" }, { 2198, "needFooter" }, { 2222, "needPageNumber" },
            { 2254, "needPageNumber" }, { 2286, "ContentSetting" }, { 2318, "Contents" }, { 2338, "Contents" },
            { 2358, "Subject" }, { 2376, "Subject" }, { 2394, "Content" }, { 2412, "Content" },
            { 2430, "NotifyReceiver" }, { 2462, "NotifyReceiver" }, { 2494, "Optional" }, { 2514, "Action" },
            { 2530, "Action" }, { 2546, "MacroSet" }, { 2566, "UserMailAttr" }, { 2594, "UserMailAttr" },
            { 2622, "mail" }, { 2634, "UseDefValue" }, { 2660, "UseDefValue" }, { 2686, "EnableFailedNotifyAdmin" },
            { 2736, "EnableFailedNotifyAdmin" }, { 2786, "AdminIds" }, { 2806, "AdminIds" }, { 2826, " " },
            { 2832, "DefMacroVal" }, { 2858, "DefMacroVal" }, { 2884, "Restore" }, { 2902, "AlwaysRestoreContainer" },
            { 2950, "AlwaysRestoreContainer" }, { 2998, "AlwaysRestoreDefault" }, { 3042, "AlwaysRestoreDefault" }, { 3086, "RestoreChilds" },
            { 3116, "RestoreChilds" }, { 3146, "RestoreOption" }, { 3176, "RestoreOption" }, { 3206, "LKPNotAvailContainer" },
            { 3250, "LKPNotAvailContainer" }, { 3294, "Delete" }, { 3310, "AllowDeleteContainer" }, { 3354, "AllowDeleteContainer" },
            { 3398, "DeleteOption" }, { 3426, "DeleteOption" }, { 3454, "File" }, { 3466, "ExportType" },
            { 3490, "ExportType" }, { 3514, "Search" }, { 3530, "CaseSensitive" }, { 3560, "CaseSensitive" },
            { 3590, "ExportParameters" }, { 3626, "ExportParameters" }, { 3662, "ImageName" }, { 3684, "ImageName" },
            { 3706, "FooterText" }, { 3730, "FooterText" }, { 3754, "Logon Audit Report" }, { 3794, "Theme" },
            { 3808, "Theme" }, { 3822, "Red" }, { 3832, "PageSize" }, { 3852, "PageSize" },
            { 3872, "Letter" }, { 3888, "needLogo" }, { 3908, "needLogo" }, { 3928, "needFooter" },
            { 3952, "needFooter" }, { 3976, "needPageNumber" }, { 4008, "needPageNumber" }, { 4040, "ContentSetting" },
            { 4072, "Contents" }, { 4092, "Message" }, { 4110, "Action" }, { 4126, "Subject" },
            { 4144, "NotifyReceiver" }, { 4176, "Content" }, { 4194, "MacroSet" }, { 4214, "UseDefValue" },
            { 4240, "DefMacroVal" }, { 4266, "AdminIds" }, { 4286, "," }, { 4292, "EnableFailedNotifyAdmin" },
            { 4342, "UserMailAttr" }, { 4370, "Restore" }, { 4388, "AlwaysRestoreContainer" }, { 4436, "AlwaysRestoreDefault" },
            { 4480, "RestoreChilds" }, { 4510, "RestoreOption" }, { 4540, "LKPNotAvailContainer" }, { 4584, "Delete" },
            { 4600, "AllowDeleteContainer" }, { 4644, "DeleteOption" }, { 4672, "File" }, { 4684, "ExportType" },
            { 4708, "Search" }, { 4724, "CaseSensitive" }, { 4754, "ExportParameters" }, { 4790, "ImageName" },
            { 4812, "FooterText" }, { 4836, "Theme" }, { 4850, "needLogo" }, { 4870, "needFooter" },
            { 4894, "needPageNumber" }, { 4926, "PageSize" }, { 4946, "Settings are updated." }, { 4992, "ContentSetting" },
            { 5024, "Contents" }, { 5044, "Message" }, { 5062, "Action" }, { 5078, "Subject" },
            { 5096, "NotifyReceiver" }, { 5128, "Content" }, { 5146, "MacroSet" }, { 5166, "UseDefValue" },
            { 5192, "DefMacroVal" }, { 5218, "AdminIds" }, { 5238, "," }, { 5244, "EnableFailedNotifyAdmin" },
            { 5294, "UserMailAttr" }, { 5322, "Restore" }, { 5340, "AlwaysRestoreContainer" }, { 5388, "AlwaysRestoreDefault" },
            { 5432, "RestoreChilds" }, { 5462, "RestoreOption" }, { 5492, "LKPNotAvailContainer" }, { 5536, "Delete" },
            { 5552, "AllowDeleteContainer" }, { 5596, "DeleteOption" }, { 5624, "File" }, { 5636, "ExportType" },
            { 5660, "Search" }, { 5676, "CaseSensitive" }, { 5706, "ExportParameters" }, { 5742, "ImageName" },
            { 5764, "FooterText" }, { 5788, "Theme" }, { 5802, "needLogo" }, { 5822, "needFooter" },
            { 5846, "needPageNumber" }, { 5878, "PageSize" }, { 5898, "mail" }, { 6066, "tableName" },
            { 6088, "StatusMapping.xml" }, { 6126, "StatusMapping.xml" }, { 6164, "StatusMapping.xml" }, { 6202, "tableName" },
            { 6224, "StatusMapping.xml" }, { 6262, "StatusMapping.xml" }, { 6300, "StatusMapping.xml" }, { 6338, "FileSystem" },
            { 6362, "select * from {0} where {1} = '{2}'" }, { 6436, "StatusMapping.xml" },
        };

        /// <summary>
        /// An id missing from the table throws KeyNotFoundException; there is no fallback text.
        /// </summary>
        public static string GetString(int id)
        {
            return strings[id];
        }
    }
}
