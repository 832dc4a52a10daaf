/*
 * Wraps Active Directory lookups over LDAP, the directory management API and WMI for a domain
 * described by a ScopeManagement. Most methods follow the same steps. They pick a reachable DC
 * through GetConnectedDC. They bind with the process's own credentials when CheckIsCurrentDomain
 * matches the scope's domain, and with its stored username and password otherwise. They run a
 * search and report failures through an out message or an empty result instead of throwing.
 * GetConnectedDC reads and fills the shared static ScopesWithConnectedDC cache, and
 * CheckDomainStatus refreshes it. Configurable searches build their filter through
 * GetFilterQueryString, SearchFilterQueryStrSupportFunction and GetFilterStrForAttr, and
 * EscapeLdapFilterValue escapes user input.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Linq;
using System.Management;
using System.Security.Principal;
using System.Data;
using System.IO;
using GeneralLib.ADUtil;
using GeneralLib.WMIUtil;
using GeneralLib.DesktopControls;
using LogonCommonLibrary;
using GeneralLib;

namespace ADLibrary
{
    /// <summary>
    /// Apart from ScopesWithConnectedDC the class holds no state: every member is static, so
    /// callers pass the ScopeManagement to use on each call.
    /// </summary>
    public class ADCommonMethods
    {
        /// <summary>
        /// Maps a scope DN, lowercased, to the DC that last accepted a bind for it, so later calls
        /// skip the connection probe. Within this class entries are only added or overwritten. A
        /// cached DC therefore keeps being returned by GetConnectedDC until CheckDomainStatus
        /// succeeds with another DC for that scope.
        /// </summary>
        public static Dictionary<string, string> ScopesWithConnectedDC = new Dictionary<string, string>();

        #region Methods

        /// <summary>
        /// Builds a ScopeManagement for the domain this machine belongs to, with the logged-on
        /// user's name and no password; current-domain binds elsewhere in this class use the
        /// process identity instead. Any failure is swallowed, so the object can come back partly
        /// filled, for example with a DomainName but no DCs. Null is returned only if the
        /// constructor itself throws.
        /// </summary>
        public static ScopeManagement GetLocalScopeManagement()
        {
            ScopeManagement scopeMngmnt = null;
            try
            {
                scopeMngmnt = new ScopeManagement();
                scopeMngmnt.DomainName = Domain.GetCurrentDomain().Name;
                scopeMngmnt.Username = Environment.UserName;
                scopeMngmnt.Scope = Domain.GetCurrentDomain().GetDirectoryEntry().Properties["distinguishedName"][0].ToString();
                // DC names are kept in enumeration order, which is the order in which
                // GetConnectedDC and CheckDomainStatus probe them.
                foreach (DomainController dc in Domain.GetCurrentDomain().DomainControllers)
                {
                    scopeMngmnt.DomainControllers.Add(dc.Name);
                }
            }
            catch
            { }
            return scopeMngmnt;
        }

        /// <summary>
        /// Lists DC names for the scope's domain through the directory API with explicit
        /// credentials. There is no try/catch here, so a failure to reach or authenticate to the
        /// domain throws to the caller; GetDomainDcsCount relies on its own catch for that.
        /// </summary>
        public static List<string> GetAllDomainControllers(ScopeManagement scopeMgmt)
        {
            var adCollection = new List<string>();
            var context = new DirectoryContext(DirectoryContextType.Domain, scopeMgmt.DomainName, scopeMgmt.Username, scopeMgmt.Password);
            var domain = System.DirectoryServices.ActiveDirectory.Domain.GetDomain(context);
            foreach (DomainController dc in domain.DomainControllers)
            {
                adCollection.Add(dc.Name);
            }
            return adCollection;
        }
        /// <summary>
        /// Get the SID for a given sAMAccountName
        /// </summary>
        /// <param name="samAccountName">The SAMAccountName for which to get the SID</param>
        /// <param name="message">Output parameter for any error message</param>
        /// <returns>SID as a string or string.Empty</returns>
        public static string GetSid(ScopeManagement scopeMgmt, string samAccountName, out string message)
        {
            // Looks up the account by sAMAccountName under the scope on the connected DC and
            // converts its binary objectSID to text. When no account matches, FindOne returns null
            // and the property access throws. The method then returns string.Empty with that
            // exception's text in message. Text that GetConnectedDC put in message survives only
            // when the lookup succeeds.
            var sid = string.Empty;
            message = string.Empty;
            DirectorySearcher dSearch = null;

            try
            {
                // The two branches differ only in credentials: the machine's own domain is bound
                // with the process identity, any other domain with the scope's stored username and
                // password.
                if (CheckIsCurrentDomain(scopeMgmt.DomainName))
                {
                    DirectoryEntry curEnt = new DirectoryEntry(string.Format(@"LDAP://{0}/{1}", GetConnectedDC(scopeMgmt, out message), scopeMgmt.Scope));
                    dSearch = new DirectorySearcher(curEnt, string.Format("(samAccountName={0})", EscapeLdapFilterValue(samAccountName)));
                }
                else
                {
                    DirectoryEntry curEnt = new DirectoryEntry(string.Format(@"LDAP://{0}/{1}", GetConnectedDC(scopeMgmt, out message), scopeMgmt.Scope), scopeMgmt.Username, scopeMgmt.Password);
                    dSearch = new DirectorySearcher(curEnt, string.Format("(samAccountName={0})", EscapeLdapFilterValue(samAccountName)));
                }
                SearchResult result = dSearch.FindOne();
                // objectSID is read as raw bytes starting at offset 0, and
                // SecurityIdentifier.Value gives its S-1-... string form.
                sid = new SecurityIdentifier((byte[])result.Properties["objectSID"][0], 0).Value;
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            return sid;
        }

        /// <summary>
        /// Get any DC for any given domain
        /// </summary>
        /// <param name="message">Output parameter for any error message</param>
        /// <returns>DC name as a string or string.Empty</returns>
        public static string GetConnectedDC(ScopeManagement scope, out string message)
        {
            // Returns the cached DC for the scope if one is recorded. Otherwise it probes
            // scope.DomainControllers in order, then caches and returns the first that binds. A
            // cache hit returns without any network check and with an empty message. If every DC
            // fails or the list is empty, the result is string.Empty. A success after earlier
            // failures keeps the earlier error text in message, so a non-empty message does not
            // mean failure here.
            var dcName = string.Empty;
            message = string.Empty;

            // The key is lowercased, so scopes that differ only in letter case share one cache
            // entry.
            if (ScopesWithConnectedDC.ContainsKey(scope.Scope.ToLower()))
            {
                return ScopesWithConnectedDC[scope.Scope.ToLower()];
            }
            if (scope.DomainControllers.Count > 0)
            {
                foreach (string dc in scope.DomainControllers)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(dc))
                        {
                            string dcPath = string.Format(@"LDAP://{0}/{1}", dc, scope.Scope);
                            using (DirectoryEntry directoryRootElement = CheckIsCurrentDomain(scope.DomainName) ? new DirectoryEntry(dcPath) : new DirectoryEntry(dcPath, scope.Username, scope.Password))
                            {
                                // DirectoryEntry binds lazily, and reading NativeObject forces the
                                // bind. An unreachable DC or rejected credentials therefore throw
                                // here, and the loop moves on to the next name.
                                var nativeObject = directoryRootElement.NativeObject;  // To test the connection to the domain.
                                dcName = dc;
                                // The cache is written before the break, so every later call for
                                // this scope reuses this DC without probing.
                                ScopesWithConnectedDC[scope.Scope.ToLower()] = dc;
                                break;  // Once a test is successful, break the loop.
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        message = ex.Message;
                    }
                }
            }
            return dcName;
        }

        /// <summary>
        /// Check the status of the registered domain/server
        /// </summary>
        /// <returns>Returns true if the status is up.</returns>
        public static bool CheckDomainStatus(ScopeManagement scope, out string message)
        {
            // Unlike GetConnectedDC, this always probes and ignores the cache, and on success it
            // overwrites the cached DC for the scope. An empty DC list gives false with "Server
            // not available.". A successful bind gives true with "Connected to <dc>.", and if all
            // fail the result is false with the last exception text. Example: with [dc1, dc2],
            // where dc1 times out and dc2 binds, the result is true, message "Connected to dc2."
            // and cache entry dc2.
            bool status = false;
            message = string.Empty;
            if (scope.DomainControllers.Count > 0)  // If the server is available.
            {
                foreach (string dc in scope.DomainControllers)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(dc))
                        {
                            string dcPath = string.Format(@"LDAP://{0}/{1}", dc, scope.Scope);
                            using (DirectoryEntry directoryRootElement = CheckIsCurrentDomain(scope.DomainName) ? new DirectoryEntry(dcPath) : new DirectoryEntry(dcPath, scope.Username, scope.Password))
                            {
                                var nativeObject = directoryRootElement.NativeObject;  // To test the connection to the domain.
                                ScopesWithConnectedDC[scope.Scope.ToLower()] = dc;
                                status = true;
                                message = string.Format("Connected to {0}.", dc);
                                break;  // Once a test is successful, break the loop.
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        message = ex.Message;
                    }
                }
            }
            else
            {
                message = "Server not available.";
            }
            return status;
        }

        /// <summary>
        /// Reads the schema class named after the lowercased ObjectType from the connected DC and
        /// returns all its attribute names in lower case. Mandatory attributes come first, then
        /// optional ones not already listed. A null scope falls back to GetLocalScopeManagement. On
        /// failure the list is returned as far as it was filled, and message is overwritten with
        /// the exception text.
        /// </summary>
        public static List<string> LoadSchemaAttributes(ScopeManagement scopeMngmnt, ObjectType type, out string message)
        {
            message = string.Empty;
            var attList = new List<string>();
            try
            {
                if (scopeMngmnt == null)
                {
                    scopeMngmnt = GetLocalScopeManagement();
                }
                string connectedDC = GetConnectedDC(scopeMngmnt, out message);
                var contxt = CheckIsCurrentDomain(scopeMngmnt.DomainName) ? new DirectoryContext(DirectoryContextType.DirectoryServer, connectedDC) :
                    new DirectoryContext(DirectoryContextType.DirectoryServer, connectedDC, scopeMngmnt.DomainName + @"\" + scopeMngmnt.Username, scopeMngmnt.Password);
                ActiveDirectorySchema dirSchma = ActiveDirectorySchema.GetSchema(contxt);
                // The class is looked up by the enum member's name in lower case, so ObjectType
                // member names must match schema class names apart from case; a failed lookup
                // lands in the catch.
                var adSchemaClass = dirSchma.FindClass(type.ToString().ToLower());
                foreach (var item in adSchemaClass.MandatoryProperties)
                {
                    attList.Add(item.ToString().ToLower());
                }
                foreach (var item in adSchemaClass.OptionalProperties)
                {
                    // Every name is lowercased before both the check and the add, so a name
                    // repeated between the mandatory and optional sets appears once.
                    if (!attList.Contains(item.ToString().ToLower()))
                    {
                        attList.Add(item.ToString().ToLower());
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return attList;
        }

        /// <summary>
        /// Check if the current domain is a registered domain, according to the LDAP scope configured.
        /// </summary>
        /// <returns>Returns whether the local domain is a registered domain.</returns>
        public static bool CheckIsCurrentDomain()
        {
            // Returns true only when the current domain can be located and its root entry's Name
            // can be read; any exception yields false.
            var status = false;
            try
            {
                Domain.GetCurrentDomain().GetDirectoryEntry().Properties["Name"][0].ToString();
                status = true;
            }
            catch
            {
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Check if the given domain is a registered domain, according to the LDAP scope configured.
        /// </summary>
        /// <returns>Returns whether the local domain is a registered domain.</returns>
        public static bool CheckIsCurrentDomain(string domain)
        {
            // Reading the root entry's Name first makes an unreachable current domain count as
            // false. The current domain's name is then compared with the argument, ignoring case,
            // so "CORP.local" matches "corp.local", while a null argument gives false. Each call
            // contacts the domain, and most methods here call it at least once per operation.
            bool status = false;
            try
            {
                var name = Domain.GetCurrentDomain().GetDirectoryEntry().Properties["Name"][0].ToString();
                if (Domain.GetCurrentDomain().Name.Equals(domain, StringComparison.InvariantCultureIgnoreCase))
                {
                    status = true;
                }
            }
            catch
            {
                status = false;
            }

            return status;
        }

        /// <summary>
        /// Get the list of AD objects based on search criteria
        /// </summary>
        /// <param name="scope">LDAP scope dn</param>
        /// <param name="objectType">Object type such as user, computer, group, OU etc.</param>
        /// <returns>DataTable containing the AD objects list</returns>
        public static DataTable GetADobjProperties(string scope, ObjectType objectType, string keyword, ScopeManagement scopeMgmt)
        {
            // Builds a DataTable whose columns come from the saved SearchSetting for the scope's
            // domain and object type, then adds one row per LDAP match under the given DN. Errors
            // are written to the console, and the table is returned as far as it was filled.
            DataTable dt = null;
            string message = string.Empty;
            try
            {
                message = string.Empty;
                dt = new DataTable("ADObjectsProperties");
                string ldapPath = string.Format(@"LDAP://{0}", scope);
                // The condition reads as (scopeMgmt is null or current domain) because ?: binds
                // more loosely than ||, so that case gets a serverless path with process
                // credentials. Otherwise the path names scopeMgmt.ConnectedDC when it is set, or
                // else the DC from GetConnectedDC, and binds with the stored credentials.
                using (DirectoryEntry directoryRootElement = scopeMgmt == null || CheckIsCurrentDomain(scopeMgmt.DomainName) ? new DirectoryEntry(ldapPath) :
                    new DirectoryEntry(string.Format(@"LDAP://{0}/{1}", string.IsNullOrEmpty(scopeMgmt.ConnectedDC) ? GetConnectedDC(scopeMgmt, out message) : scopeMgmt.ConnectedDC, scope), scopeMgmt.Username, scopeMgmt.Password))
                {
                    DirectorySearcher ldapSearch = new DirectorySearcher(directoryRootElement);
                    // A non-zero PageSize makes the searcher request paged results, so matches
                    // beyond the server's per-query limit are still returned across pages.
                    ldapSearch.PageSize = 10000;
                    // If the loaded settings have no entry for objectType, the indexer below
                    // throws before any column is added, and the caller gets a table with no
                    // columns.
                    var settingData = SearchSetting.Load(scopeMgmt.DomainName);
                    var dicSettings = settingData.searchPars;
                    DataColumn datacolumn;
                    // propColList keys are attribute names used as column names, and its values
                    // are the display captions. The column order set here is the order in which
                    // each row's values are added below.
                    foreach (var keyValue in dicSettings[objectType].propColList)
                    {
                        datacolumn = dt.Columns.Add();
                        datacolumn.Caption = keyValue.Value;
                        datacolumn.ColumnName = keyValue.Key;
                    }
                    ldapSearch.Filter = GetFilterQueryString(dicSettings[objectType], keyword);
                    ldapSearch.SearchScope = System.DirectoryServices.SearchScope.Subtree;

                    foreach (SearchResult srcResult in ldapSearch.FindAll())
                    {
                        string objvalue;
                        var propertyValue = new List<string>();
                        // Values are produced in the same key order as the columns, so each array
                        // index lines up with its column; only the first value of a multi-valued
                        // attribute is kept.
                        foreach (var pro in dicSettings[objectType].propColList.Keys.ToList())
                        {
                            // An absent attribute still takes its position as an empty cell;
                            // skipping it would shift later values into the wrong columns.
                            if (!srcResult.Properties.Contains(pro))
                            {
                                objvalue = string.Empty;
                            }
                            else if (pro.ToLower().Equals("objectguid"))
                            {
                                // objectGUID arrives as raw bytes and is turned into the usual
                                // hyphenated Guid text.
                                var matchGuid = new Guid(srcResult.Properties[pro][0] as byte[]);
                                objvalue = matchGuid.ToString();
                            }
                            else
                            {
                                objvalue = srcResult.Properties[pro][0].ToString();
                            }
                            propertyValue.Add(objvalue);
                        }
                        dt.Rows.Add(propertyValue.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return dt;
        }

        /// <summary>
        /// a function to arrange the fixed search filter query.
        /// </summary>
        public static string GetFilterQueryString(ObjTypeSearchSetting objsearchSetting, string keyword)
        { // To arrange the fixed search filter query.
            // Produces "(&" + the object type's query + the attribute conditions + ")", then fills
            // every {0} placeholder with the escaped keyword. Example: cn with Contains and
            // sAMAccountName with ExactMatch, isNeedAnd false and keyword "jo" give the tail
            // (|(cn=*jo*)(sAMAccountName=jo)). The assembled string goes through string.Format, so
            // a literal brace from the type query or attribute names makes it throw; a null
            // keyword formats as empty.
            string ldapSearchString = string.Empty;

            // The type query is formatted with an empty string, so any {0} inside it is filled
            // with nothing rather than the keyword.
            ldapSearchString = string.Format("(&{0}", string.Format(ReportUtil.GetObjectTypeQuery(objsearchSetting.objType), string.Empty));
            ldapSearchString += SearchFilterQueryStrSupportFunction(objsearchSetting);
            ldapSearchString += ")";
            // Escaping is applied after all templates are assembled, so keyword characters such as
            // * or ( are matched literally and cannot add wildcards or filter terms.
            ldapSearchString = string.Format(ldapSearchString, EscapeLdapFilterValue(keyword));

            return ldapSearchString;
        }

        // To retreive the fixed filter query for the searches
        static string SearchFilterQueryStrSupportFunction(object objsearchSetting)
        {
            // Wraps the per-attribute conditions in (& ... ) or (| ... ) according to isNeedAnd,
            // but only when more than one attribute is configured. A single attribute's conditions
            // are emitted bare. No attributes yields an empty string, leaving the filter as the
            // type query alone.
            string returnValue = string.Empty;

            returnValue += ((ObjTypeSearchSetting)objsearchSetting).propertyWidSearchMode.Count > 1 ? string.Format("({0}", ((ObjTypeSearchSetting)objsearchSetting).isNeedAnd ? "&" : "|") : string.Empty;

            foreach (var attr in ((ObjTypeSearchSetting)objsearchSetting).propertyWidSearchMode.Keys)
            {
                returnValue += GetFilterStrForAttr(attr, ((ObjTypeSearchSetting)objsearchSetting).propertyWidSearchMode[attr]);
            }

            returnValue += ((ObjTypeSearchSetting)objsearchSetting).propertyWidSearchMode.Count > 1 ? ")" : string.Empty;

            return returnValue;
        }

        /// <summary>
        /// Turns one attribute and its mode flags into filter conditions, leaving a literal {0} for
        /// the keyword, in the order GetSearchModeOptListFromEnum returns the modes. For cn:
        /// ExactMatch gives (cn={0}), BeginsWith (cn={0}*), EndsWith (cn=*{0}), Contains (cn=*{0}*)
        /// and ConcludesWith (cn={0}\29), where \29 is the sequence EscapeLdapFilterValue writes
        /// for ')'. Several modes for one attribute are concatenated with no operator of their own.
        /// </summary>
        private static string GetFilterStrForAttr(object attr, int code)
        {
            string returnStr = string.Empty;
            var propSearchModeList = GetSearchModeOptListFromEnum(code);

            foreach (var propSearchModeOpt in propSearchModeList)
            {
                // Modes are compared by member name because GetSearchModeOptListFromEnum returns
                // names, not values.
                if (propSearchModeOpt == SearchMode.ExactMatch.ToString())
                {
                    returnStr += string.Format("({0}={1})", attr, "{0}");
                }
                else if (propSearchModeOpt == SearchMode.ConcludesWith.ToString())
                {
                    returnStr += string.Format("({0}={1}{2})", attr, "{0}", @"\29");
                }
                else if (propSearchModeOpt == SearchMode.Contains.ToString())
                {
                    returnStr += string.Format("({0}={2}{1}{2})", attr, "{0}", @"*");
                }
                else if (propSearchModeOpt == SearchMode.BeginsWith.ToString())
                {
                    returnStr += string.Format("({0}={1}{2})", attr, "{0}", @"*");
                }
                else if (propSearchModeOpt == SearchMode.EndsWith.ToString())
                {
                    returnStr += string.Format("({0}={2}{1})", attr, "{0}", @"*");
                }
            }
            return returnStr;
        }

        /// <summary>
        /// Treats code as a bit set over SearchMode and returns the names of the members whose bits
        /// are all present in it. Example with members valued 1, 2 and 4: code 5 yields the names
        /// for 1 and 4. A member valued zero would match every code. If the enum's values cannot be
        /// read as int, the exception is swallowed and the list is returned as far as it was built.
        /// </summary>
        public static List<string> GetSearchModeOptListFromEnum(int code)
        {
            var returnLst = new List<string>();
            try
            {
                var enumValList = Enum.GetValues(typeof(SearchMode));
                foreach (int iter in enumValList)
                {
                    if ((code & iter) == iter)
                    {
                        returnLst.Add(((SearchMode)iter).ToString());
                    }
                }
            }
            catch (Exception)
            { }
            return returnLst;
        }

        /// <summary>
        /// Get the OU and container objects in the AD based on the distinguishedName
        /// </summary>
        /// <param name="distinguishedName">AD distinguishedName</param>
        /// <returns>List of objects dn</returns>
        public static List<string> GetOUAndContainerObjPropertiesFromDN(string distinguishedName, ScopeManagement scopeMgmt)
        {
            // Returns the DNs of the OUs and containers directly under the given DN, one level
            // deep. A null scopeMgmt or the current domain gives a serverless path with process
            // credentials; otherwise the connected DC and stored credentials are used. Errors go
            // to the console, and the list is returned as far as it was filled.
            List<string> objPropList = new List<string>();
            try
            {
                string message = string.Empty;
                string connectedDc = scopeMgmt == null ? string.Empty : GetConnectedDC(scopeMgmt, out message);
                DirectoryEntry directoryRootElement = scopeMgmt == null || CheckIsCurrentDomain(scopeMgmt.DomainName) ? new DirectoryEntry(string.Format(@"LDAP://{0}", distinguishedName)) :
                    new DirectoryEntry(string.Format(@"LDAP://{0}/{1}", connectedDc, distinguishedName), scopeMgmt.Username, scopeMgmt.Password);
                DirectorySearcher ldapSearch = new DirectorySearcher(directoryRootElement);
                ldapSearch.Filter = "(|(objectClass=organizationalUnit)(objectClass=container))";
                ldapSearch.SearchScope = System.DirectoryServices.SearchScope.OneLevel;

                foreach (SearchResult srcResult in ldapSearch.FindAll())
                {
                    objPropList.Add(srcResult.Properties["distinguishedName"][0].ToString());
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return objPropList;
        }

        // Get domain_controllers policy dn.
        private static string GetGPODomainControllersPolicyDN(object scopeMgmt, out string message)
        {
            // Finds the OU named Domain Controllers under the scope and returns its gPLink
            // attribute text exactly as stored. It returns string.Empty when the OU has no gPLink
            // or any step fails, with the exception text in message. The argument is typed object
            // and cast to ScopeManagement at each use.
            string policyDN;
            message = policyDN = string.Empty;
            try
            {
                var dc = scopeMgmt == null ? string.Empty : GetConnectedDC((ScopeManagement)scopeMgmt, out message);
                DirectoryEntry directoryRootElement = scopeMgmt == null || CheckIsCurrentDomain(((ScopeManagement)scopeMgmt).DomainName) ? new DirectoryEntry(string.Format(@"LDAP://{0}", ((ScopeManagement)scopeMgmt).Scope)) :
                    new DirectoryEntry(string.Format(@"LDAP://{0}/{1}", dc, ((ScopeManagement)scopeMgmt).Scope), ((ScopeManagement)scopeMgmt).Username, ((ScopeManagement)scopeMgmt).Password);
                DirectorySearcher ldapSearch = new DirectorySearcher(directoryRootElement, string.Format("(&(objectCategory={0}){1})", ObjectType.OrganizationalUnit.ToString(), "(name=Domain Controllers)"),
                    new string[] { "distinguishedName", "gPLink" });
                ldapSearch.PageSize = 1000;
                SearchResult result = ldapSearch.FindOne();

                // Names are compared in lower case, so the match does not depend on the letter
                // case of the returned property name.
                foreach (string iter in result.Properties.PropertyNames)
                {
                    if (iter.ToLower().Equals("gplink"))
                    {
                        policyDN = result.Properties[iter][0].ToString();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return policyDN;
        }

        // To check the audit policy setting status.
        public static Dictionary<LogonAuditPolicy, string> GetAuditPolicyStatus(ScopeManagement scopeMgmt, out string message)
        {
            // Queries WMI in the connected DC's RSOP computer namespace for the boolean security
            // settings whose GPOID equals the value from GetGPODomainControllersPolicyDN. Three
            // logon audit settings are mapped to text; others are ignored, and settings not
            // returned are absent from the dictionary. Each step overwrites message in turn, so
            // only the last step's text or the exception text remains.
            var auditPolicyStatus = new Dictionary<LogonAuditPolicy, string>();
            try
            {
                var dc = scopeMgmt == null ? string.Empty : GetConnectedDC(scopeMgmt, out message);
                // Another domain gets a MachineConnection built with the stored credentials,
                // domain and DC; the current domain uses the overload without credentials.
                if (!CheckIsCurrentDomain(scopeMgmt.DomainName))
                {
                    var machineCon = new MachineConnection(@"\ROOT\INTERSYSTEM", scopeMgmt.Username, scopeMgmt.Password, scopeMgmt.DomainName, dc, out message);
                }
                else
                {
                    var machineCon = new MachineConnection(@"\ROOT\INTERSYSTEM", out message);
                }
                ConnectionOptions conOpts = MachineConnection.ProcessConnectionOptions();
                // The RSOP scope targets the DC name from GetConnectedDC, with options from
                // MachineConnection.ProcessConnectionOptions, and is connected before the policy
                // lookup.
                ManagementScope manScope = MachineConnection.ConnectionScope(@"\root\RSOP\computer", dc, conOpts, out message);
                manScope.Connect();

                var policyDn = GetGPODomainControllersPolicyDN(scopeMgmt, out message);

                // The WMI query runs only if the scope reports itself connected; otherwise an
                // empty dictionary is returned.
                if (manScope.IsConnected)
                {
                    string queryString = string.Format("select * from RSOP_SecuritySettingBoolean where GPOID = \"{0}\"", policyDn);

                    ObjectQuery ldapQuery = new ObjectQuery(queryString);

                    ManagementObjectSearcher objSearcher = new ManagementObjectSearcher(manScope, ldapQuery);
                    foreach (ManagementObject obj in objSearcher.Get())
                    {
                        // Two flags become one word: both true gives "success, failure", only
                        // AuditLogonSuccess gives "success", only AuditLogonFailure gives
                        // "failure", and neither gives "disabled". A missing or non-boolean value
                        // makes bool.Parse throw, which ends the whole loop in the catch.
                        string res = bool.Parse(obj.Properties["AuditLogonSuccess"].Value.ToString()) && bool.Parse(obj.Properties["AuditLogonFailure"].Value.ToString()) ? "success, failure" :
                            bool.Parse(obj.Properties["AuditLogonSuccess"].Value.ToString()) ? "success" : bool.Parse(obj.Properties["AuditLogonFailure"].Value.ToString()) ? "failure" : "disabled";
                        // SettingName is lowercased so the match ignores case, and a repeated
                        // setting overwrites the earlier entry for the same key.
                        switch (obj.Properties["SettingName"].Value.ToString().ToLower())
                        {
                            case "auditaccountlogon":
                                auditPolicyStatus[LogonAuditPolicy.ACCOUNT_LOGON] = res;
                                break;
                            case "auditlogonevents":
                                auditPolicyStatus[LogonAuditPolicy.LOGON] = res;
                                break;
                            case "auditkerberosauthenticationservice":
                                auditPolicyStatus[LogonAuditPolicy.KERBEROS] = res;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return auditPolicyStatus;
        }

        /// <summary>
        /// Get the scope dn from the given domain name
        /// </summary>
        /// <param name="domain">LDAP/GC scope domain</param>
        /// <param name="message">Output parameter for any error message encountered</param>
        /// <returns>Scope dn as a string or string.Empty</returns>
        public static string GetScopeDnFromDomain(string domain, out string message)
        {
            // Converts a dotted DNS domain into a DN by prefixing each label with dc= and joining
            // the labels with commas; eu.corp.local becomes dc=eu,dc=corp,dc=local. Input that
            // already contains /dc= returns string.Empty, as does a null domain through the catch.
            // Labels are not trimmed, so a trailing dot adds an empty dc= part.
            string[] dnSets;
            string scopeDn = string.Empty;
            try
            {
                message = "";
                if (!domain.Contains(@"/dc="))
                {
                    dnSets = domain.Split(new string[] { @"." }, System.StringSplitOptions.None);
                    dnSets = dnSets.Select(x => string.Format(@"dc={0}", x)).ToArray();
                    scopeDn = String.Join(@",", dnSets);
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return scopeDn;
        }

        /// <summary>
        /// Get the DC's associated with a given domain
        /// </summary>
        /// <param name="scopeMgmt">Domain whose DC's are to be fetched</param>
        /// <param name="message">Output parameter for any error message encountered</param>
        /// <returns>List of DC's as strings</returns>
        public static List<string> GetDomainDcs(ScopeManagement scopeMgmt, out string message)
        {
            // For the current domain the names come from the directory API's DomainControllers.
            // For any other domain they come from GetAllDcs, which reads computer cn values with
            // the stored credentials and passes its message through. Because the sources differ,
            // the form of the names can differ between the two cases.
            List<string> dcNames = new List<string>();
            try
            {
                message = "";
                if (!CheckIsCurrentDomain(scopeMgmt.DomainName))
                {
                    dcNames = GetAllDcs(scopeMgmt, out message);
                }
                else
                {
                    var context = new DirectoryContext(DirectoryContextType.Domain, scopeMgmt.DomainName);
                    var domain = System.DirectoryServices.ActiveDirectory.Domain.GetDomain(context);
                    foreach (DomainController dc in domain.DomainControllers)
                    {
                        dcNames.Add(dc.Name);
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return dcNames;
        }

        /// <summary>
        /// Gets the Active Directory domains available in the forest
        /// </summary>
        /// <param name="message">Output parameter for any error message encountered</param>
        /// <returns>List of domains as strings</returns>
        public static List<string> GetDomains(out string message)
        {
            // Lists the names of all domains in the forest of the machine's current domain, using
            // the process identity. A failure yields an empty list and the exception text.
            List<string> domains = new List<string>();
            try
            {
                message = "";
                DomainCollection temp = System.DirectoryServices.ActiveDirectory.Forest.GetCurrentForest().Domains;
                foreach (System.DirectoryServices.ActiveDirectory.Domain dc in temp)
                {
                    domains.Add(dc.Name);
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return domains;
        }

        /// <summary>
        /// Gets the number of DC's associated with a given domain
        /// </summary>
        /// <param name="scopeMgmt">Domain whose DC's are to be fetched</param>
        /// <param name="message">Output parameter for any error message encountered</param>
        /// <returns>Number of DC's encountered</returns>
        public static int GetDomainDcsCount(ScopeManagement scopeMgmt, out string message)
        {
            // Counts DCs through the directory API: with the process identity for the current
            // domain, and otherwise through GetAllDomainControllers with stored credentials, whose
            // exceptions land in this catch. Returns 0 with the message on failure. GetDomainDcs
            // uses an LDAP search for other domains, so its list length and this count can
            // disagree.
            var dc = 0;
            try
            {
                message = "";
                if (CheckIsCurrentDomain(scopeMgmt.DomainName))
                {
                    var context = new DirectoryContext(DirectoryContextType.Domain, scopeMgmt.DomainName);
                    var domain = System.DirectoryServices.ActiveDirectory.Domain.GetDomain(context);

                    dc = domain.DomainControllers.Count;
                }
                else
                {
                    dc = GetAllDomainControllers(scopeMgmt).Count;
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return dc;
        }

        /// <summary>
        /// Gets the ObjectGUID for a given list of users
        /// </summary>
        /// <param name="userdnlist">List of users whose ObjectGUID are to be fetched</param>
        /// <param name="scopeMgmt">ScopeManagement instance of connection to be used for querying</param>
        /// <returns>Dictionary which has the user as the key and the ObjectGUID as value</returns>
        public static Dictionary<string, string> GetObjectGuidFromDn(List<string> userdnlist, ScopeManagement scopeMgmt)
        {
            // Each entry of userdnlist is matched against sAMAccountName among user objects, and
            // the result maps that entry to the object's GUID text. Entries with no match or whose
            // lookup throws are missing from the dictionary, and duplicates collapse to one key.
            // The root entry is built once and reused for every search.
            Dictionary<string, string> objGuidlist = new Dictionary<string, string>();
            string message = string.Empty;
            string ldapPath = string.Format(@"LDAP://{0}/{1}", GetConnectedDC(scopeMgmt, out message), scopeMgmt.Scope);
            DirectoryEntry directoryRootElement = CheckIsCurrentDomain(scopeMgmt.DomainName) ? new DirectoryEntry(ldapPath) :
                new DirectoryEntry(ldapPath, scopeMgmt.Username, scopeMgmt.Password);
            foreach (string user in userdnlist)
            {
                try
                {
                    message = string.Empty;
                    // Each name is escaped before going into the filter, so characters such as *
                    // match literally instead of acting as wildcards.
                    using (DirectorySearcher ldapSearch = new DirectorySearcher(directoryRootElement, string.Format("(&(objectCategory=user)(samAccountName={0}))", EscapeLdapFilterValue(user))))
                    {
                        SearchResult srcResult = ldapSearch.FindOne();
                        if (srcResult != null)
                        {
                            using (DirectoryEntry adObj = srcResult.GetDirectoryEntry())
                            {
                                byte[] objGuid = (byte[])adObj.Properties["objectGuid"].Value;
                                Guid matchGuid = new Guid(objGuid);
                                objGuidlist[user] = matchGuid.ToString();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    message += ex.Message;
                }
            }
            return objGuidlist;
        }

        /// <summary>
		/// Gets the DN for a given list of ObjectGUID's
		/// </summary>
		/// <param name="objGuidlist">List of ObjectGUID's whose DN are to be fetched</param>
		/// <returns>Dictionary which has the ObjectGUID as the key and the DN as value</returns>
		public static Dictionary<string, string> GetDNFromObjectGuid(List<string> objGuidlist, ScopeManagement scopeMgmt)
        {
            Dictionary<string, string> userdnlist = new Dictionary<string, string>();
            string message = string.Empty;
            string dc = GetConnectedDC(scopeMgmt, out message);
            foreach (string objectGuid in objGuidlist)
            {
                try
                {
                    string ldapPath = string.Format(@"LDAP://{0}/<GUID={1}>", dc, objectGuid);
                    DirectoryEntry directoryRootElement = CheckIsCurrentDomain(scopeMgmt.DomainName) ? new DirectoryEntry(ldapPath) :
                        new DirectoryEntry(ldapPath, scopeMgmt.Username, scopeMgmt.Password);
                    message = string.Empty;
                    userdnlist[objectGuid] = (string)directoryRootElement.Properties["distinguishedName"].Value;
                }
                catch (Exception ex)
                {
                    message += ex.Message;
                }
            }
            return userdnlist;
        }

        /// <summary>
        /// Get the user dn corresponding to the user name
        /// </summary>
        /// <param name="username">Username for which the DN has to be fetched</param>
        /// <returns>User DN</returns>
        public static string GetUserDn(string username, ScopeManagement scopeMgmt, out string message)
        {
            // Returns the distinguishedName of the user whose sAMAccountName equals username, or
            // null when nothing matches or any step throws. Only the throwing case overwrites
            // message; a plain no-match leaves message as GetConnectedDC set it.
            try
            {
                message = string.Empty;
                string ldapPath = string.Format(@"LDAP://{0}/{1}", GetConnectedDC(scopeMgmt, out message), scopeMgmt.Scope);
                DirectoryEntry directoryRootElement = CheckIsCurrentDomain(scopeMgmt.DomainName) ? new DirectoryEntry(ldapPath) :
                    new DirectoryEntry(ldapPath, scopeMgmt.Username, scopeMgmt.Password);
                using (DirectorySearcher ldapSearch = new DirectorySearcher(directoryRootElement, string.Format("(&(objectCategory=user)(samAccountName ={0}))", EscapeLdapFilterValue(username))))
                {
                    SearchResult srcResult = ldapSearch.FindOne();
                    if (srcResult != null)
                    {
                        using (DirectoryEntry adObj = srcResult.GetDirectoryEntry())
                        {
                            return (string)adObj.Properties["distinguishedName"].Value;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return null;
        }



        /// <summary>
        /// Gets the users logged in with domain administrator equivalent rights
        /// </summary>
        /// <param name="message">Output parameter for any error message encountered</param>
        /// <returns>List of logged in users whose value is their dn</returns>
        public static Dictionary<string, string> GetDomainAdmins(ScopeManagement scopeManagement, out string message)
        {
            // Resolves the Domain Admins group DN with GetAdminDn and returns the person user
            // entries whose memberOf attribute contains that DN, mapping sAMAccountName to
            // distinguishedName. On failure, the users gathered so far are returned with the
            // exception text.
            Dictionary<string, string> lstUsers = new Dictionary<string, string>();
            try
            {
                string connectedDC = GetConnectedDC(scopeManagement, out message);
                DirectoryEntry directoryRootElement = CheckIsCurrentDomain(scopeManagement.DomainName) ?
                    new DirectoryEntry(string.Format(@"LDAP://{0}/{1}", connectedDC, scopeManagement.Scope)) :
                    new DirectoryEntry(string.Format(@"LDAP://{0}/{1}", connectedDC, scopeManagement.Scope), scopeManagement.Username, scopeManagement.Password);
                string adminDn = GetAdminDn(directoryRootElement, out message);
                string query = string.Format("(&(objectCategory=person)(objectClass=user)(memberOf={0}))", adminDn);
                DirectorySearcher ldapSearch = new DirectorySearcher(directoryRootElement, query);
                foreach (SearchResult srcResult in ldapSearch.FindAll())
                {
                    // Both attributes are single-valued in Active Directory, so this loop normally
                    // runs once, and the shared index keeps each name paired with its DN.
                    for (int i = 0; srcResult.Properties["samAccountName"].Count > i; i++)
                    {
                        lstUsers[srcResult.Properties["samAccountName"][i].ToString()] = srcResult.Properties["distinguishedName"][i].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            return lstUsers;
        }

        /// <summary>
        /// Gets the domain admin dn
        /// </summary>
        /// <param name="message">Output parameter for any error message encountered</param>
        /// <returns>Domain admin dn</returns>
        public static string GetAdminDn(DirectoryEntry entry, out string message)
        {
            // Searches under the given entry for the group with CN Domain Admins and returns its
            // distinguishedName. With no match, FindOne returns null and the chained call throws,
            // so the result is string.Empty with the exception text in message.
            string dn = null;
            try
            {
                message = string.Empty;
                dn = new DirectorySearcher(entry, "(&(CN=Domain Admins)(objectCategory=group)(objectClass=group))").FindOne()
                    .Properties["distinguishedName"][0].ToString();
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return string.Empty;
            }
            return dn;
        }

        /// <summary>
        /// Checks the provided user name and password to enable access to controls and tabs in the AD tree view
        /// </summary>
        /// <param name="userName">userName being provided by the user</param>
        /// <param name="password">password being provided by the user</param>
        /// <param name="scopeManagement">ScopeManagement instance encapsulating the LDAP/GC connection</param>
        /// <param name="message">Output parameter for any error message encountered</param>
        /// <returns>True if the user is a valid user, else false</returns>

        public static bool CheckUserLogin(string userName, string password, ScopeManagement scopeManagement, out string message)
        {
            // Checks a login by binding with the supplied name and password to the scope and then
            // searching for that user's own sAMAccountName. Wrong credentials make FindOne throw,
            // giving false with the exception text. A search with no match also gives false. The
            // objectGuid is read as part of the check, so a result without one throws and counts
            // as failure.
            bool status = false;
            string connectedDC;
            string path;
            message = string.Empty;
            connectedDC = GetConnectedDC(scopeManagement, out message);
            path = string.Format(@"LDAP://{0}{1}", string.IsNullOrEmpty(connectedDC) ? string.Empty : connectedDC + @"/", scopeManagement.Scope);
            try
            {
                using (DirectoryEntry entry = new DirectoryEntry(path, userName, password))
                {
                    DirectorySearcher ds = new DirectorySearcher(entry);
                    SearchResult result;
                    ds.Filter = string.Format("(SAMAccountName={0})", EscapeLdapFilterValue(userName));
                    result = ds.FindOne();
                    if (result != null)
                    {
                        Guid guid = new Guid(result.Properties["objectGuid"][0] as byte[]);
                        string guidID = guid.ToString();
                        status = true;
                    }
                }
            }
            catch (Exception ex)
            { message = ex.Message; }
            return status;
        }

        /// <summary>
        /// Gets all the live DC's registered in the LDAP/GC scope defined
        /// </summary>
        /// <param name="scopeMgmt">Encapsulation of LDAP/GC scope</param>
        /// <param name="message">Output parameter for any error message encountered</param>
        /// <returns>List of DC names as string</returns>
        public static List<string> GetAllDcs(ScopeManagement scopeMgmt, out string message)
        {
            // Lists computer accounts found by an LDAP search under the scope and returns their cn
            // values, requesting only cn. The filter requires objectCategory=computer, one fixed
            // primaryGroupID and one of two fixed userAccountControl values; accounts are listed
            // only when these match exactly.
            var allDcs = new List<string>();

            try
            {
                string ldapPath = string.Format(@"LDAP://{0}/{1}", GetConnectedDC(scopeMgmt, out message), scopeMgmt.Scope);
                DirectoryEntry directoryRootElement = CheckIsCurrentDomain(scopeMgmt.DomainName) ? new DirectoryEntry(ldapPath) :
                    new DirectoryEntry(ldapPath, scopeMgmt.Username, scopeMgmt.Password);
                DirectorySearcher ldapSearch = new DirectorySearcher(directoryRootElement,
                    "(&(objectCategory=computer)(&(primaryGroupID=516)(|(userAccountControl=532480)(userAccountControl=8192))))",
                    new string[] { "cn" });
                foreach (SearchResult result in ldapSearch.FindAll())
                {
                    // A result without cn is skipped by this inner catch instead of ending the
                    // whole enumeration.
                    try
                    {
                        allDcs.Add(result.Properties["cn"][0].ToString());
                    }
                    catch { }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return allDcs;
        }
        // Get the computer name corresponding the given IP addreess.
        public static string GetComputerNameFromIP(string ipaddress, out string message)
        {
            // Resolves an IP address to its host name through a reverse DNS lookup. Input that
            // does not parse as an IP is returned unchanged, so "PC01" comes back as "PC01". A
            // failed lookup returns the input with the exception text in message.
            string computerName;
            message = string.Empty;
            computerName = ipaddress;
            try
            {
                System.Net.IPAddress ipAdd = new System.Net.IPAddress(0);
                if (!System.Net.IPAddress.TryParse(ipaddress, out ipAdd))  // IP address.
                {
                    return ipaddress;
                }
                System.Net.IPHostEntry hostInfo = System.Net.Dns.GetHostEntry(ipAdd);
                return hostInfo.HostName;
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return computerName;
        }
        /// <summary>
        /// Gets the DNS host name and cn of a given computer from AD.
        /// </summary>
        /// <param name="ipadress">Computer name or IP address to be looked up</param>
        /// <returns>The computer name without the trailing '$'</returns>
        public static string GetComputerName(ScopeManagement scopeMgmt, string ipadress, out string dnsName, out string cn, out string message)
        {
            // Strips every '$' from the input and returns that, whatever AD holds. For a name that
            // is not an IP, it also searches AD for a computer with that name and, when one is
            // found, overwrites cn and dnsName from its cn and dnsHostName. Example: "PC01$"
            // returns "PC01", with cn and dnsName also "PC01" unless AD supplies other values. An
            // IP input skips the search, so all three outputs equal the input.
            string computerName;
            dnsName = computerName = cn = message = string.Empty;
            try
            {
                computerName = cn = dnsName = ipadress.Replace("$", string.Empty);
                System.Net.IPAddress ipAdd = new System.Net.IPAddress(0);
                if (!System.Net.IPAddress.TryParse(ipadress, out ipAdd))
                {
                    string searchQuery = string.Format("(&(objectCategory=computer)(name={0}))", EscapeLdapFilterValue(computerName));
                    string ldapPath = string.Format(@"LDAP://{0}/{1}", GetConnectedDC(scopeMgmt, out message), scopeMgmt.Scope);
                    DirectoryEntry directoryRootElement = CheckIsCurrentDomain(scopeMgmt.DomainName) ? new DirectoryEntry(ldapPath) :
                        new DirectoryEntry(ldapPath, scopeMgmt.Username, scopeMgmt.Password);
                    DirectorySearcher ldapSearch = new DirectorySearcher(directoryRootElement, searchQuery, new string[] { "dnsHostName", "cn" });
                    SearchResult result = ldapSearch.FindOne();
                    if (result != null)
                    {
                        cn = result.Properties["cn"][0].ToString();
                        // If dnsHostName is missing, the index throws after cn was already set,
                        // leaving dnsName as the stripped input and the exception text in message.
                        dnsName = result.Properties["dnsHostName"][0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return computerName;
        }

        /// <summary>
        /// Gets the operating system running on the computer denoted by dcname
        /// </summary>
        /// <param name="scopeMgmt">Encapsulation of LDAP/GC scope</param>       
        /// <param name="dcname">Name of the computer on network whose OS version has to be fetched </param>
        /// <param name="message">Output parameter for any error message encountered</param>
        /// <returns>The name of the operating system running on the given computer</returns>
        public static string GetOsVersion(ScopeManagement scopeMgmt, string dcname, out string message)
        {
            // Returns the first space-separated token of the computer's operatingSystemVersion, so
            // "6.3 (9600)" gives "6.3". No match, a missing attribute or any failure returns
            // string.Empty; the last two also put the exception text in message.
            string osVer;
            message = osVer = string.Empty;
            try
            {
                string searchQuery = string.Format("(&(objectCategory=computer)(name={0}))", EscapeLdapFilterValue(dcname));
                string ldapPath = string.Format(@"LDAP://{0}/{1}", GetConnectedDC(scopeMgmt, out message), scopeMgmt.Scope);
                DirectorySearcher ldapSearch;
                DirectoryEntry directoryRootElement = CheckIsCurrentDomain(scopeMgmt.DomainName)
                    ? new DirectoryEntry(ldapPath) : new DirectoryEntry(ldapPath, scopeMgmt.Username, scopeMgmt.Password);
                ldapSearch = new DirectorySearcher(directoryRootElement, searchQuery,
                    new string[] { "operatingSystemVersion" });
                SearchResult result = ldapSearch.FindOne();
                if (result != null)
                {
                    osVer = (result.Properties["operatingSystemVersion"][0].ToString()).Split(' ')[0];
                }

            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return osVer;
        }

        /// <summary>
        /// Checks if a given computer name is present in AD or not
        /// </summary> 
        /// <param name="scopeMgmt">Encapsulation for LDAP/GC scope</param>
        /// <param name="computerName">Name of the computer to be verified for presence in AD</param>
        /// <param name="message">Output parameter for any error message encountered</param>
        /// <returns>true denotes presence in Active Directory, false denotes its not present in AD</returns>
        public static bool CheckIsComputer(ScopeManagement scopeMgmt, string computerName, out string message)
        {
            // The result is true when the input parses as an IP address or AD has a computer with
            // that name. The later DNS step always runs, and a successful lookup of the trimmed
            // name with '$' removed sets true even when the AD search failed or found nothing. A
            // DNS failure leaves the earlier outcome as it was. message carries only the AD step's
            // text.
            bool status = false;
            string connectedDC;
            string path;
            message = string.Empty;
            System.Net.IPAddress ipAdd = new System.Net.IPAddress(0);

            try
            {
                if (System.Net.IPAddress.TryParse(computerName, out ipAdd))  // IP address.
                {
                    status = true;
                }
                else
                {
                    string searchQuery = string.Format("(&(objectCategory=computer)(name={0}))", EscapeLdapFilterValue(computerName));
                    connectedDC = GetConnectedDC(scopeMgmt, out message);
                    path = string.Format(@"LDAP://{0}/{1}", connectedDC, scopeMgmt.Scope);

                    DirectoryEntry directoryRootElement = CheckIsCurrentDomain(scopeMgmt.DomainName) ? new DirectoryEntry(path) :
                        new DirectoryEntry(path, scopeMgmt.Username, scopeMgmt.Password);

                    DirectorySearcher ldapSearch = new DirectorySearcher(directoryRootElement, searchQuery);
                    SearchResult result = ldapSearch.FindOne();
                    if (result != null)
                    {
                        status = true;
                    }
                }

            }
            catch (Exception ex)
            {
                message = ex.Message;
                status = false;
            }
            try
            {
                System.Net.Dns.GetHostEntry(computerName.Trim().Replace("$", string.Empty));
                status = true;
            }
            catch
            {
            }
            return status;
        }

        // Escapes a value for use inside an LDAP search filter (RFC 4515).
        private static string EscapeLdapFilterValue(string value)
        {
            // Replaces backslash, asterisk, both parentheses and NUL with a backslash and two hex
            // digits, and copies every other character unchanged; null comes back as null.
            // Example: a*(b)\ becomes a\2a\28b\29\5c. Each input character is handled once, so the
            // backslashes added here are never escaped a second time.
            if (value == null)
            {
                return value;
            }
            var sb = new System.Text.StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': sb.Append(@"\5c"); break;
                    case '*': sb.Append(@"\2a"); break;
                    case '(': sb.Append(@"\28"); break;
                    case ')': sb.Append(@"\29"); break;
                    case '\0': sb.Append(@"\00"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }
        #endregion
    }
}
