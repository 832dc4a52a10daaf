using System;
using System.Security;
using System.Security.Principal;
using System.Security.Permissions;
using Microsoft.Win32.SafeHandles;
using System.Runtime.CompilerServices;
using System.Runtime;

namespace GeneralLib.ImpersonateUtil
{
    // This class allows consumers to impersonate a user
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public partial class ImpersonateUserRights : IDisposable
    {
        // This safe handle class ensures the handle returned by the Win32 API is closed
        public sealed partial class SafeTokenHandle : SafeHandleZeroOrMinusOneIsInvalid
        {
            /// <summary>
            /// The base class calls this only for a handle that is neither zero nor -1; returning
            /// false tells the runtime the release failed.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override bool ReleaseHandle()
            {
                return CloseHandle(handle);
            }
        }
    }
}
