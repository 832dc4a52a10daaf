/*
 * Closes the wrapped token handle when the SafeHandle base class frees it, returning CloseHandle's
 * result as the success of the release.
 */
using System;
using System.Security.Permissions;
using System.Security.Principal;
using Microsoft.Win32.SafeHandles;
using GeneralLib.GeneralUtil;
using System.Runtime.CompilerServices;

namespace GeneralLib.ImpersonateUtil {
    /// <summary>
    /// 操作に必要な権限を(一時的に)取得する。
    /// </summary>
    [PermissionSetAttribute(SecurityAction.Demand, Name = "FullTrust")]
    public partial class ImpersonateUserRights : IDisposable {

        #region Win32 API 利用箇所
        public sealed partial class SafeTokenHandle : SafeHandleZeroOrMinusOneIsInvalid {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
             protected override bool ReleaseHandle() {
                // The base class skips this call for 0 or -1, so only a real handle reaches
                // CloseHandle; returning false reports a failed release.
                return CloseHandle(handle);
            }
        }

        #endregion

    }
}
