/*
 * Holds lookup tables that turn logon status, sub-status and error codes, written as hex strings,
 * into readable text, plus display text for three audit policy values. The static constructor
 * fills all four public static dictionaries once, before any member of the class is first used, so
 * callers read them as ready-made tables. Two helpers go between IP addresses and host names
 * through DNS after stripping '$' characters. A third tests whether a string holds a SID-shaped
 * token. DNS and regex failures are caught inside each helper and come back as fallback values or
 * an out message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;

namespace LogonCommonLibrary
{
    public class LogonCommonMembers
    {
        /// <summary>
        /// Sub-status code text keyed by hex string; the default comparer is ordinal and
        /// case-sensitive, so "0xc000006E" and "0xC000006E" are separate entries and a lookup must
        /// match the caller's casing exactly.
        /// </summary>
        public static Dictionary<string, string> SubStatus;
        /// <summary>
        /// Status code text; every key here is written in lowercase hex, so a lookup with
        /// "0xC000006D" finds nothing.
        /// </summary>
        public static Dictionary<string, string> StatusCode;
        /// <summary>
        /// Error text keyed by hex string; many codes appear twice, once in lowercase and once in
        /// uppercase hex, with different wording for each form.
        /// </summary>
        public static Dictionary<string, string> ErrorLog;
        /// <summary>
        /// Two-line display text for each audit policy, with the category before the newline and
        /// the setting after it.
        /// </summary>
        public static Dictionary<LogonAuditPolicy, string> AuditPoliciesText;
        //Populate the list.
        static LogonCommonMembers()
        {
            SubStatus = new Dictionary<String, String>();
            StatusCode = new Dictionary<String, String>();
            ErrorLog = new Dictionary<String, String>();
            AuditPoliciesText = new Dictionary<LogonAuditPolicy, string>();

            // Add throws on a key that is already present, which would fail the static constructor
            // and leave the class unusable, so a new entry must not repeat an existing key in the
            // same casing.
            SubStatus.Add("0xc0000064", "Account name does not exist.");
            SubStatus.Add("0xc000006a", "Account exists, but the password was incorrect.");
            SubStatus.Add("0xc0000234", "User account is locked out.");
            SubStatus.Add("0xc0000072", "Account currently disabled.");
            SubStatus.Add("0xc000006f", "User tried to logon outside his day of week or time of day restrictions.");
            SubStatus.Add("0xc0000070", "The user has requested logon from a workstation of host that is not allowed to logon to this account.");
            SubStatus.Add("0xc0000193", "Account has expired.");
            SubStatus.Add("0xc0000133", "Clocks between DC and other computer too far out of sync.");
            SubStatus.Add("0xc0000224", "User is required to change password at next logon.");
            SubStatus.Add("0xc0000413", "The machine you are logging onto is protected by an authentication firewall. The specified account is not allowed to authenticate to the machine.");
            SubStatus.Add("0xc000015b", "The user has not been granted the requested logon type (aka logon right) at this machine.");
            SubStatus.Add("0xc000006d", "This is either due to a bad username or authentication information.");
            SubStatus.Add("0x0", "Success.");
            SubStatus.Add("0xc000002d", "Attempt to use the LAN manager password returned a negative sub-status code.");
            SubStatus.Add("0xc000006E", "Account restriction is preventing this user from signing in. For example: blank password not allowed, sign-in restriction, and so on.");
            // Differs from the "0xc000015b" key above only by letter case, so both entries coexist
            // and each answers only its own spelling.
            SubStatus.Add("0xc000015B", "The user has not been granted the requested logon type (aka logon right) at this machine.");
            SubStatus.Add("0xC0000006", "For local user accounts, this error code means that the account name does not exist on the computer. For domain-joined computers, this error code means that the account name does not exist in the domain.");
            SubStatus.Add("0xC000015b", "The logon account is missing a required logon right.");
            SubStatus.Add("0xC000006E", "Account restriction is preventing this user from signing in. For example: blank password not allowed, sign-in restriction, and so on.");
            SubStatus.Add("0xC000006F", "The user tried to sign in outside their allowed time.");
            SubStatus.Add("0xC0000070", "The workstation is not permitted.");

            // Keys repeat the lowercase sub-status codes, but the text describes the status from
            // the user's side.
            StatusCode.Add("0xc0000064","User logon with misspelled or bad user account" );
            StatusCode.Add("0xc000006a","User logon with misspelled or bad password" );
            StatusCode.Add("0xc0000234","User logon to account locked out by administrator" );
            StatusCode.Add("0xc0000072","User logon to account disabled by administrator" );
            StatusCode.Add("0xc000006f","User logon outside authorized time" );
            StatusCode.Add("0xc0000070","User logon from unauthorized workstation" );
            StatusCode.Add("0xc0000193","User logon to account expired by administrator" );
            StatusCode.Add("0xc0000133","Clocks between DC and other computer too far out of sync" );
            StatusCode.Add("0xc0000224","User is forced to change password at next logon" );
            StatusCode.Add("0xc0000413","The machine you are logging onto is protected by an authentication firewall. The specified account is not allowed to authenticate to the machine." );
            StatusCode.Add("0xc000015b","The user has not been granted the requested logon type (aka logon right) at this machine" );
            StatusCode.Add("0xc000006d","This is either due to a bad username or authentication information" );
            StatusCode.Add("0x0","Logon successful" );
            StatusCode.Add("0xc000002d","Logon failure: Attempt to use the LAN manager password returned a negative sub-status code." );
            StatusCode.Add("0xc000006e","Logon failure: Account restriction is preventing this user from signing in. For example: blank password not allowed, sign-in restriction, and so on." );
            StatusCode.Add("0xc0000006", "Logon failure: For local user accounts, this error code means that the account name does not exist on the computer. For domain-joined computers, this error code means that the account name does not exist in the domain.");

            // Mixes short codes such as "0x1007" with full status codes; only exact string matches
            // are found.
            ErrorLog.Add("0x1007", "PAC: Failed to verify signature.");
            ErrorLog.Add("0x1008", "PAC: Failed to verify signature with NULL settings.");
            ErrorLog.Add("0xC0000234", "Failure Reason:	Account Locked Out.");
            ErrorLog.Add("0xC0000232", "Failure Reason:	Account is currently disabled.");
            ErrorLog.Add("0xC000006D", "The user name or password is incorrect.");
            ErrorLog.Add("0x2714", "PAC: Failed to verify signature with NULL session key.");
            ErrorLog.Add("0xC0000221", "User profile claims quota has been exceeded.");
            ErrorLog.Add("0xC000006F", "The user tried to sign in outside their allowed tome.");
            ErrorLog.Add("0xc000006d", "This is either due to a bad username or authentication information.");
            ErrorLog.Add("0xc0000064", "User logon with misspelled or bad user account.");
            ErrorLog.Add("0xc000006a", "User logon with misspelled or bad password.");
            ErrorLog.Add("0xc0000234", "User logon to account locked out by administrator.");
            ErrorLog.Add("0xc0000072", "User logon to account disabled by administrator.");
            ErrorLog.Add("0xc000006f", "User logon outside authorized time.");
            ErrorLog.Add("0xc0000070", "User logon from unauthorized workstation.");
            ErrorLog.Add("0xc0000193", "User logon to account expired by administrator.");
            ErrorLog.Add("0xc0000133", "Clocks between DC and other computer too far out of sync.");
            ErrorLog.Add("0xc0000224", "User is forced to change password at next logon.");
            ErrorLog.Add("0xc0000413", "The machine you are logging onto is protected by an authentication firewall. The specified account is not allowed to authenticate to the machine.");
            ErrorLog.Add("0xc000015b", "The user has not been granted the requested logon type (aka logon right) at this machine.");
            ErrorLog.Add("0xC0000064", "Logon failure: Account name does not exist.");
            ErrorLog.Add("0xC000006A", "Logon failure: Account exists, but the password was incorrect.");
            ErrorLog.Add("0xC0000072", "Logon failure: Account currently disabled.");
            ErrorLog.Add("0xC0000070", "Logon failure: The user has requested logon from a workstation of host that is not allowed to logon to this account.");
            ErrorLog.Add("0xC0000193", "Logon failure: Account has expired.");
            ErrorLog.Add( "0xC0000133", "Logon failure: Clocks between DC and other computer too far out of sync.");
            ErrorLog.Add( "0xC0000224", "Logon failure: User is required to change password at next logon.");
            ErrorLog.Add("0xC0000413", "Logon failure: The machine you are logging onto is protected by an authentication firewall. The specified account is not allowed to authenticate to the machine.");
            ErrorLog.Add("0xC000015B", "Logon failure: The user has not been granted the requested logon type (aka logon right) at this machine.");
            ErrorLog.Add("0xC000005E", "There are currently no logon servers available to service the logon request.");

            // Only these three policy values get text, so indexing with any other LogonAuditPolicy
            // value throws KeyNotFoundException.
            AuditPoliciesText.Add(LogonAuditPolicy.ACCOUNT_LOGON, "Account Logon\nAudit Account Logon events");
            AuditPoliciesText.Add(LogonAuditPolicy.LOGON, "Logon/Logoff\nAudit Logon events");
            AuditPoliciesText.Add(LogonAuditPolicy.KERBEROS, "Privilege Use\nAudit Privilege Use");
        }

        // Return the computer name for the ipAddress entered
        // in the case of the machine not being able to resolve the input
        // well return the ipAddress instead.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetComputerName(string ipAddress, out string dnsName)
        {
            // Both outputs start as the '$'-free input, so any lookup failure still leaves a
            // usable name. For example, "HOST$" gives "HOST" even when DNS is unreachable.
            string Result = string.Empty;
            // Remove any $ characters from the address.
            string fixedAddress = ipAddress.Replace("$", string.Empty);
            Result = fixedAddress;
            dnsName = fixedAddress;
            try
            {
                // This placeholder is overwritten by TryParse on the next line.
                IPAddress x = new IPAddress(0);
                // Try to get the address as an object.
                if (IPAddress.TryParse(fixedAddress, out x))
                {
                    IPHostEntry ipHostEntry = Dns.GetHostEntry(x);
                    Result = ipHostEntry.HostName;
                    dnsName = ipHostEntry.HostName;
                }
                else
                {
                    // A name gets a forward lookup that updates only dnsName, so the method
                    // returns the input name unchanged and the resolved name comes back through
                    // the out parameter.
                    IPHostEntry ipHostEntry = Dns.GetHostEntry(fixedAddress);
                    dnsName = ipHostEntry.HostName;
                }
            }
            catch
            {
            }
            // Lookup errors are swallowed by the empty catch, so the result is either a resolved
            // name or the cleaned input.
            return Result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetIPFromComputerName(string computerName)
        {
            IPAddress x = new IPAddress(0);
            string Result = "";

            // The '$' removal sits inside the try, so a null name or a failed lookup such as an
            // unknown host ends in the catch and returns "".
            try
            {
                // Remove any $ characters from the name.
                computerName = computerName.Replace("$", string.Empty);
                IPAddress[] ipAddressArray;
                // Get all the IP address.
                ipAddressArray = Dns.GetHostAddresses(computerName);
                for (int i = 0; i < ipAddressArray.Length; i++)
                {
                    // Get the address as an object.
                    x = ipAddressArray[i];
                    // On a failed parse TryParse sets x to null. If that happened to the last
                    // address, the ToString after the loop throws and the catch turns it into "".
                    if (IPAddress.TryParse(x.ToString(), out x))
                    {
                        // We have the address.
                        Result = x.ToString();
                        // Let's just use the whole address
                        // and not bother with seperated addresses
                        break;
                    }
                }
                // The result is always taken from x after the loop, so the break only serves to
                // keep x on the chosen address.
                Result = x.ToString();
            }
            catch
            {
                // Every failure collapses to the empty string, so callers cannot tell an unknown
                // host from a null input.
                Result = "";
            }
            return Result;
        }
        
        // This is the police that check that the SID is indeed
        // a SID and not some log entry that has been screwed up.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckSID(string sid, out string message)
        {
            // A false result with an empty message means the text did not look like a SID. A false
            // result with a non-empty message means the check itself threw.
            bool Result = false;
            message = string.Empty;
            try
            {
                // Match a valid sid an see if it is indeed a sid.
                string sPattern = "S-[0-9]-[0-5]-[0-9]{1,10}-[0-9]{1,10}-[0-9]{1,10}-[0-9]{1,5}";
                // The pattern is unanchored, so it only needs to appear somewhere in the text.
                // "S-1-5-21-1004336348-1177238915-682003330-512" matches, but the short well-known
                // SID "S-1-5-18" does not, because four numeric groups must follow the authority
                // digit.
                Result = Regex.IsMatch(sid, sPattern);
            }
            catch (Exception ex)
            {
                // A null sid makes Regex.IsMatch throw ArgumentNullException; its text is passed
                // back here and the method returns false.
                message = ex.Message;
            }
            return Result;
        }
    }
}
