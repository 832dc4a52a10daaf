using System;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace GeneralLib.ImpersonateUtil
{
  [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
  public partial class ImpersonateUserRights : IDisposable
  {
    private const int LOGON32_LOGON_NEW_CREDENTIALS = 9;

    private readonly WindowsImpersonationContext _context;

    public ImpersonateUserRights(string domain, string username, string password)
    {
      // Logon type 9 keeps the local identity and uses these credentials only for outbound network
      // access; provider 0 picks the default.
      if (LogonUser(username, domain, password, LOGON32_LOGON_NEW_CREDENTIALS, 0, out _handle))
        _context = WindowsIdentity.Impersonate(_handle.DangerousGetHandle());
      else
      {
        var errCode = Marshal.GetLastWin32Error();
        throw new ApplicationException($"LogonUser failed with error code: {errCode}");
      }
    }

    public void Dispose()
    {
      // Revert impersonation before closing the token it came from.
      _context.Dispose();
      _handle.Dispose();
    }
  }
}
