using System;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices;
using System.Text;
using GeneralLib.DesktopControls;

namespace GeneralLib.ADUtil
{
    /// <summary>
    /// This class is used to search AD Domain for objects.
    /// </summary>
    public class ObjectPickerUtil
    {
        /// <summary>
        /// Stores all the connected Domain Controller as key for the scope of AD.
        /// </summary>
        public static Dictionary<string, string> ScopesWithConnectedDC = new Dictionary<string, string>();

        /// <summary>
        /// This method fetches name of all OU and container from the scope.
        /// </summary>
        /// <param name="distinguishedName">Scope for which OU and container has to be fetched.</param>
        /// <param name="scopeMgmt">ScopeManagement object, if search had to be made to non authenticated domain</param>
        /// <returns>List of OU name found in scope.</returns>
        public static List<string> GetOUAndContainerObjPropertiesFromDN(string distinguishedName,
                                                                          ScopeManagement scopeMgmt)
        {
            // On any error, the names found so far are returned and the message goes only to the
            // console.
            List<string> auObjectPropertyList = new List<string>();

            try
            {
                string strDC = string.Empty;

                // A DC is resolved only for a scope. Without one, the DN is bound serverlessly
                // with the process credentials.
                string connectedDC = scopeMgmt == null ? string.Empty : ScopeMgmtUtil.GetConnectedDC(scopeMgmt, out strDC);

                DirectoryEntry dnEntry = scopeMgmt == null
                                             ? new DirectoryEntry(string.Format(@"LDAP://{0}", distinguishedName))
                                             : new DirectoryEntry(string.Format(@"LDAP://{0}/{1}",
                                                                                connectedDC, distinguishedName),
                                                                  scopeMgmt.Username, scopeMgmt.Password);

                DirectorySearcher dnSearcher = new DirectorySearcher(dnEntry);
                dnSearcher.Filter = "(|(objectClass=organizationalUnit)(objectClass=container))";
                // OneLevel returns only direct child OUs and containers, not nested ones.
                dnSearcher.SearchScope = SearchScope.OneLevel;

                foreach (SearchResult results in dnSearcher.FindAll())
                {
                    // Only plain names are kept, not DNs, so an OU and a container with the same
                    // name appear twice.
                    auObjectPropertyList.Add(results.Properties["Name"][0].ToString());
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
            }
            return auObjectPropertyList;
        }

        /// <summary>
        /// This method returns a datatable containing the columns taken into consideration for the search
        /// and a row for every object found.
        /// </summary>
        /// <param name="scope">Scope over which search has to be made.</param>
        /// <param name="objectType">Object type over which search has to be made.</param>
        /// <param name="keyword">Part of searchstring to form filter query</param>
        /// <param name="scopeMgmt">ScopeManagement object, if search had to be made to non authenticated domain</param>
        /// <returns>DataTable based upon SearchSetting XML.</returns>
        public static DataTable GetADobjProperties(string scope, ObjectType objectType, string keyword,
                                                   ScopeManagement scopeMgmt)
        {
            // After an error, the table keeps whatever columns and rows were added, and the
            // message goes only to the console.
            DataTable dtADObjects = new DataTable("ADObjects");
            string connectedDC = string.Empty;
            try
            {
                // With a scope, its ConnectedDC is reused when set and resolved otherwise. Without
                // a scope, the path is bound serverlessly with the process credentials.
                string dnString = String.Format("LDAP://{0}", scope);
                using (DirectoryEntry searchEntry = scopeMgmt == null
                                               ? new DirectoryEntry(dnString)
                                               : new DirectoryEntry(String.Format(@"LDAP://{0}/{1}",
                                                                                  (string.IsNullOrEmpty(scopeMgmt.ConnectedDC) ? ScopeMgmtUtil.GetConnectedDC(scopeMgmt, out connectedDC) : scopeMgmt.ConnectedDC),
                                                                   scope), scopeMgmt.Username, scopeMgmt.Password))
                {
                    // Settings are looked up by the scope root when a ScopeManagement is given,
                    // and by the searched DN otherwise.
                    string domainScope = scopeMgmt == null ? scope : scopeMgmt.Scope;

                    //Prepare searchResult
                    DirectorySearcher dirSearch = new DirectorySearcher(searchEntry);

                    //Set indivisual page size.
                    dirSearch.PageSize = 10000;

                    SearchSetting searchSetting = SearchSetting.Load(domainScope);
                    // Indexing an object type with no settings throws KeyNotFoundException, and
                    // the catch then returns the table as built so far.
                    Dictionary<ObjectType,ObjTypeSearchSetting> searchPars = searchSetting.searchPars;

                    //Create Coluns on datatable.
                    foreach (KeyValuePair<string, string> kvp in searchPars[objectType].propColList)
                    {
                        // Key is the attribute name and Value the caption. Rows below fill values
                        // in the same key order, so each value lands in its column.
                        DataColumn column = dtADObjects.Columns.Add();
                        column.Caption = kvp.Value; //Set Column Property
                        column.ColumnName = kvp.Key;
                    }
                    dirSearch.Filter = GetFilterQueryString(searchPars[objectType], keyword);

                    // Subtree includes the base entry and all descendants. The nonzero PageSize
                    // turns on paging, so FindAll returns more than one server page.
                    dirSearch.SearchScope = SearchScope.Subtree;
                    //Find All Search Results.
                    foreach (SearchResult searchResult in dirSearch.FindAll())
                    {
                        List<string> colValues = new List<string>();

                        foreach (string col in new List<string>(searchPars[objectType].propColList.Keys))
                        {
                            String returnValue = string.Empty;
                            if (searchResult.Properties.Contains(col))
                            {
                                // objectGUID arrives as a byte array, whose ToString would give
                                // only the type name.
                                if (col.ToLower().Equals("objectguid"))
                                {
                                    byte[] guid = (byte[])searchResult.Properties[col][0];
                                    Guid csharpGuid = new Guid(guid);
                                    returnValue = csharpGuid.ToString();
                                }
                                else
                                {
                                    // Only the first value of a multi-valued attribute is shown.
                                    returnValue = searchResult.Properties[col][0].ToString();
                                }
                            }
                            // A missing attribute gives an empty cell, keeping the row aligned
                            // with the columns.
                            colValues.Add(returnValue);
                        }
                        dtADObjects.Rows.Add(colValues.ToArray());
                    }
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
            }
            return dtADObjects;
        }

        /// <summary>
        /// ADSearch method.
        /// </summary>
        /// <param name="scopeDN">User Selected Scope Distinguished Name</param>
        /// <param name="domainName">Selected Scope DNS domain name</param>
        /// <param name="objectType">Object type over which search has to be made.</param>
        /// <param name="scopeMgmt">ScopeManagement object, if search had to be made to non authenticated domain</param>
        /// <param name="keyword">Based on object type and keywrod, the search query is formed</param>
        /// <param name="progress">Progress delegate for current process</param>
        /// <param name="update">Add Record to calling from class for update</param>
        /// <param name="state">Current state of search process</param>
        public static void SearchADObjects(string scopeDN, string domainName, ObjectType objectType, 
                                           ScopeManagement scopeMgmt, string keyword, ProgressDelegate progress,
                                           AddRecordDelegate update, ref Boolean state)
        {
            // Errors go only to the console. progress and update get no further calls, and no
            // completion message is sent.
            try
            {
                // This always resolves the DC again, unlike GetADobjProperties, which reuses a
                // stored ConnectedDC.
                string dnString = String.Format("LDAP://{0}", scopeDN);
                string connectedDC = string.Empty;
                using (DirectoryEntry searchEntry = scopeMgmt == null
                                                 ? new DirectoryEntry(dnString)
                                                 : new DirectoryEntry(String.Format(@"LDAP://{0}/{1}",
                                                   ScopeMgmtUtil.GetConnectedDC(scopeMgmt, out connectedDC), scopeDN),
                                                   scopeMgmt.Username, scopeMgmt.Password))
                {
                    DirectorySearcher dirSearch = new DirectorySearcher(searchEntry);
                    // A nonzero PageSize turns on paging, so results beyond one server page are
                    // returned.
                    dirSearch.PageSize = 1000;

                    // Settings are always looked up by scopeDN, even when a ScopeManagement is
                    // given.
                    SearchSetting searchSetting = SearchSetting.Load(scopeDN);
                    Dictionary<ObjectType, ObjTypeSearchSetting> searchPars = searchSetting.searchPars;
                    dirSearch.Filter = GetFilterQueryString(searchPars[objectType], keyword);
                    dirSearch.SearchScope = SearchScope.Subtree;

                    using (SearchResultCollection searchResults = dirSearch.FindAll())
                    {
                        int resultCount = searchResults.Count;

                        String strOutput = string.Format("{0} objects found.", resultCount);

                        // The total goes out first, e.g. "12 objects found.", before any record is
                        // passed.
                        progress(strOutput);
                        Int32 iCounter = 1;
                        foreach (SearchResult searchResult in searchResults)
                        {
                            // state is a ref, so when the caller sets its variable to true, the
                            // loop ends before the next result.
                            if (state) //Terminate if it is canceled.
                            {
                                // iCounter is the 1-based number of the first result not handled.
                                // Canceling after 3 of 12 gives "Search canceled at 4 of 12."
                                strOutput = string.Format("Search canceled at {0} of {1}.",
                                                          iCounter, resultCount);
                                progress(strOutput);
                                // A canceled search sends no "Search completed" message.
                                return;
                            }
                            else
                            {
                                List<string> colValues = new List<string>();
                                foreach (string col in new List<string>(searchPars[objectType].propColList.Keys))
                                {
                                    String returnValue = string.Empty;
                                    if (searchResult.Properties.Contains(col))
                                    {
                                        if (col.ToLower().Equals("objectguid"))
                                        {
                                            byte[] guid = (byte[]) searchResult.Properties[col][0];
                                            Guid csharpGuid = new Guid(guid);
                                            returnValue = csharpGuid.ToString();
                                        }
                                        else
                                        {
                                            returnValue = searchResult.Properties[col][0].ToString();
                                        }
                                    }
                                    colValues.Add(returnValue);
                                }
                                // The second argument is the total count, not this result's
                                // position.
                                update(colValues, resultCount);

                                strOutput = string.Format("Processing {0} of {1}: {2}",
                                                          iCounter, resultCount, 
                                                          searchResult.Path);
                                progress(strOutput);
                                // The counter advances only after update and progress have run for
                                // this result.
                                iCounter++;
                            }
                        }
                        progress(String.Format("Search completed. {0} objects found.",
                                               resultCount));
                    }
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
            }
        }
        /// <summary>
        /// Preparing filter query string for AD search.
        /// </summary>
        /// <param name="objsearchSetting">search criteria from user</param>
        /// <param name="keyword">Based on object type and keywrod, the search query is formed</param>
        /// <returns>search string</returns>
        public static string GetFilterQueryString(ObjTypeSearchSetting objsearchSetting, string keyword)
        {
            string objFilter = string.Empty;
            // The type query is formatted with an empty string first, so any {0} in it is consumed
            // there and never gets the keyword.
            objFilter = String.Format("(&{0}",
                        String.Format(ReportUtil.GetObjectTypeQuery(objsearchSetting.objType), string.Empty));
            // Example: cn Contains and sn StartsWith, ORed, with keyword "Bo" give "(&<type
            // query>(|(cn=*Bo*)(sn=Bo*)))".
            objFilter += SearchFilterQueryStrSupportFunction(objsearchSetting);
            objFilter += ")";
            // Every {0} gets the escaped keyword, and a null keyword fills in as empty text.
            // Braces in the keyword stay literal. Attribute names and the type query must hold no
            // other braces, or String.Format throws FormatException.
            objFilter = String.Format(objFilter, EscapeLdapFilterValue(keyword));
           
            return objFilter;
        }
        /// <summary>
        /// Method is used to prepare search query string based on the search code passed.
        /// </summary>
        /// <param name="attr">Attribute name used in the search query.</param>
        /// <param name="code">Search mode of attribute</param>
        /// <param name="keyWord">User keyword as search expression.</param>
        /// <param name="objType">Object category used in the search query.</param>
        /// <returns>Query string</returns>
        public static string GetQueryStrForAttribute(string attr, int code, string keyWord, ObjectType objType)
        {
            string objFilter = string.Empty;
            // The enum name is used as the category, e.g. ObjectType.User gives
            // "(objectCategory=User)".
            objFilter = "(&(objectCategory=" + objType + ")";
            objFilter += GetFilterStrForAttr(attr, code);
            objFilter += ")";
            // Example: attr "cn", code 2 and keyword "a*" give
            // "(&(objectCategory=User)(cn=*a\2a*))".
            return String.Format(objFilter, EscapeLdapFilterValue(keyWord));
        }
        /// <summary>
        /// This method returns filter string for given property to be used with searchDirectory method.
        /// Searchstring will be received as para and if it has more than one properties with & or | then
        /// those properties are seprated with & or | sign to form a query.
        /// </summary>
        /// <param name="attr">Attribute name used in the search query.</param>
        /// <param name="code">Attribute flag to form query</param>
        /// <returns>filter query for specified property</returns>
        private static string GetFilterStrForAttr(object attr, int code)
        {
            string filterStr = string.Empty;
            List<string> searchModeList = GetSearchModeOptListFromEnum(code);
            filterStr = string.Empty;
            // Clauses for one attribute have no & or | of their own, so they take the meaning of
            // the enclosing group. They are ANDed under the outer (& or an & group, and ORed
            // inside a | group. Example: code 6 on cn gives "(cn=*{0}*)(cn={0}*)".
            foreach (string itm in searchModeList)
            {
                //Depend upon the option perform the search
                if (itm == SearchMode.Equals.ToString())
                {
                    // "{0}" is written literally as the keyword placeholder, filled in later.
                    filterStr += string.Format("({0}={1})", attr, "{0}");
                }
                else if (itm == SearchMode.Contains.ToString())
                {
                    filterStr += string.Format("({0}=*{1}*)", attr, "{0}");
                }
                else if (itm == SearchMode.StartsWith.ToString())
                {
                    filterStr += string.Format("({0}={1}*)", attr, "{0}");
                }
                else if (itm == SearchMode.EndsWith.ToString())
                {
                    filterStr += string.Format("({0}=*{1})", attr, "{0}");
                }
                else if (itm == SearchMode.NotContains.ToString())
                {
                    // Objects without the attribute also match: the substring test is false for
                    // them, so the negation is true.
                    filterStr += string.Format("(!({0}=*{1}*))", attr, "{0}");
                }
            }
            return filterStr;
        }

        /// <summary>
        /// This method is used preapre filter query from the search mode passed.
        /// </summary>
        /// <param name="objsearchSetting">Search setting of the object type.</param>
        /// <returns>Filter query for all properties of the search setting.</returns>
        private static string SearchFilterQueryStrSupportFunction(Object objsearchSetting)
        {
            string objFilter = string.Empty;
            // A (& or (| group opens only for two or more properties, since a single clause is
            // valid alone. Example: two properties with isNeedAnd give "(&(cn=*{0}*)(sn=*{0}*))".
            objFilter +=
                (((ObjTypeSearchSetting) objsearchSetting).propertyWidSearchMode.Count > 1
                     ? String.Format("({0}", ((ObjTypeSearchSetting) objsearchSetting).isNeedAnd
                                                                  ? "&"
                                                                  : "|")
                     : string.Empty);
            // With no properties nothing is added, and the filter matches by object type alone.
            foreach (string propXML in ((ObjTypeSearchSetting) objsearchSetting).propertyWidSearchMode.Keys)
            {

                objFilter += GetFilterStrForAttr(propXML, ((ObjTypeSearchSetting) objsearchSetting).propertyWidSearchMode[propXML]);
                
            }
            objFilter += (((ObjTypeSearchSetting) objsearchSetting).propertyWidSearchMode.Count > 1 ? ")" : string.Empty);
            return objFilter;
        }

        /// <summary>
        /// This method converts integer value to enumeration, And collects all searchMode 
        /// associated with it.
        /// </summary>
        /// <param name="code">code to be converted to enum</param>
        /// <returns>collection of every searchmode for input code</returns>
        public static List<string> GetSearchModeOptListFromEnum(int code)
        {
            List<string> searchMode = new List<string>();
            try
            {
                // Enum.GetValues returns aliased values once per name, so 1, 4 and 8 are each
                // visited twice and their names added twice.
                foreach (int checkCode in Enum.GetValues(typeof(SearchMode)))
                {
                    // Code 0 yields an empty list, so that property adds no clause. Bits above 16
                    // are ignored.
                    if ((code & checkCode) == checkCode)
                    {
                        searchMode.Add(((SearchMode) checkCode).ToString());
                    }
                }
            }
            catch (Exception)
            {
            }
            return searchMode;
        }

        /// <summary>
        /// Returns the total number of users in AD.
        /// </summary>
        /// <param name="scopeMgmt">ScopeManagement Object to connect to the AD domain.</param>
        /// <returns>No of user objects in AD.</returns>
        public static int GetADUsersCount(ScopeManagement scopeMgmt)
        {
            // Returns 0 on any error, the same as a domain with no users.
            int userCount = 0;
            try
            {
                // Without a scope, the current domain root is used. With one, the stored
                // ConnectedDC is used as is, not resolved.
                DirectoryEntry searchEntry = scopeMgmt == null
                                                 ? System.DirectoryServices.ActiveDirectory.Domain.
                                                       GetCurrentDomain().GetDirectoryEntry()
                                                 : new DirectoryEntry(String.Format(@"LDAP://{0}/{1}",
                                                                                    scopeMgmt.ConnectedDC,
                                                                                    scopeMgmt.Scope),
                                                                      scopeMgmt.Username, scopeMgmt.Password);
                using (searchEntry)
                {
                    using (
                        DirectorySearcher dirSearch = new DirectorySearcher(
                            searchEntry, "(objectCategory=user)", new[] {"distinguishedName"}))
                    {
                        // Paging lets the count pass one server page. No caching and names-only
                        // results keep the search light, since only the count is read.
                        dirSearch.PageSize = 1000;
                        dirSearch.CacheResults = false;
                        dirSearch.PropertyNamesOnly = true;
                        using (SearchResultCollection searchResults = dirSearch.FindAll())
                        {
                            userCount = searchResults.Count;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return userCount;
        }

        /// <summary>
        /// Escapes the characters that have a meaning in an LDAP search filter.
        /// </summary>
        /// <param name="value">User value to be placed in a filter.</param>
        /// <returns>Escaped value.</returns>
        private static string EscapeLdapFilterValue(string value)
        {
            // Null and empty values pass through unchanged.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            // Example: "a*b" becomes "a\2ab", so a '*' typed by the user matches literally, not as
            // a wildcard.
            StringBuilder escaped = new StringBuilder();
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '\\':
                        escaped.Append(@"\5c");
                        break;
                    case '*':
                        escaped.Append(@"\2a");
                        break;
                    case '(':
                        escaped.Append(@"\28");
                        break;
                    case ')':
                        escaped.Append(@"\29");
                        break;
                    case '\0':
                        escaped.Append(@"\00");
                        break;
                    default:
                        escaped.Append(ch);
                        break;
                }
            }
            return escaped.ToString();
        }
    }
}
