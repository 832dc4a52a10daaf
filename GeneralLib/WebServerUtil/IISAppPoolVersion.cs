namespace GeneralLib.WebServerUtil
{
    /// <summary>.NET version of an IIS application pool.</summary>
    public enum IISAppPoolVersion { V2, V4 }
}
