using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;

namespace GeneralLib.ImpersonateUtil
{
  public partial class ImpersonateUserRights
  {
    private SafeTokenHandle _handle;

    /// <summary>
    /// SetLastError lets Marshal.GetLastWin32Error give the reason when this returns false. Unicode
    /// binds to LogonUserW.
    /// </summary>
    [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
    private static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword,
        int dwLogonType, int dwLogonProvider, out SafeTokenHandle phToken);

    [DllImport("kernel32.dll")]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool CloseHandle(IntPtr handle);

    public sealed partial class SafeTokenHandle
    {
      /// <summary>
      /// The marshaller needs a parameterless constructor to create the handle returned through
      /// LogonUser's out parameter.
      /// </summary>
      private SafeTokenHandle() : base(true) { }
    }
  }
}
