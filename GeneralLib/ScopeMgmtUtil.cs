/*
 * Finds a reachable domain controller for a configured directory scope by binding over LDAP with
 * the scope's own credentials. GetConnectedDC first checks the shared ScopesWithConnectedDC cache
 * and only probes when the scope has no entry. CheckScopeStatus always probes and reports each
 * step through the optional progress callback. Both methods try the scope's controllers in listed
 * order. They store the first one that binds in the cache, keyed by the lowercased scope DN, so
 * later GetConnectedDC calls skip probing.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;

namespace GeneralLib
{    
    public class ScopeMgmtUtil
    {
        /// <summary>
        /// Maps a lowercased scope DN to the last domain controller that bound for it; nothing in
        /// this class removes entries.
        /// </summary>
        public static Dictionary<string, string> ScopesWithConnectedDC = new Dictionary<string, string>();

        public static ScopeManagement GetScopeMgmtInstance(string scopeDn)
        {
            // The lookup lowercases the DN, so matching ignores case; an unconfigured scope yields
            // null.
            ScopeManagement scope = DomainSettings.ConfiguredScopes.ContainsKey(scopeDn.ToLower()) ? DomainSettings.ConfiguredScopes[scopeDn.ToLower()] : null;

            return scope;

        }

        public static string GetConnectedDC(ScopeManagement scope,out string message)
        {
            string ret;
            ret = string.Empty;
            message = string.Empty;
            // A cached controller is returned as is, without testing that it still answers.
            if (ScopesWithConnectedDC.ContainsKey(scope.Scope.ToLower()))
            {

                ret = ScopesWithConnectedDC[scope.Scope.ToLower()];
            }
            else if (scope.DomainControllers.Count > 0)
            {
                // Probes controllers in order and stops at the first successful bind; empty
                // entries are skipped.
                foreach (string dc in scope.DomainControllers)
                {

                    try
                    {

                        if (!string.IsNullOrEmpty(dc))
                        {

                            string ldapPath = string.Format("LDAP://{0}/{1}", dc, scope.Scope);
                            DirectoryEntry directoryEntry = new DirectoryEntry(ldapPath, scope.Username, scope.Password);
                            try
                            {
                                // Reading NativeObject forces the actual bind, so an unreachable
                                // server or rejected credentials throw here and reach the catch
                                // below.
                                object nativeObject = directoryEntry.NativeObject;
                            
                                ScopesWithConnectedDC[scope.Scope.ToLower()] = dc;
                                ret=dc;
                                break;
                            }
                            finally
                            {
                                if (directoryEntry != null)
                                    directoryEntry.Dispose();
                            }

                        }
                    }
                    catch (Exception err)
                    {
                        // Only the latest failure text is kept, and it stays set even if a later
                        // controller succeeds.
                        message = err.Message;

                    }


                }
            }
            // Empty when the list is empty or no controller bound; message is also empty in the
            // first case.
            return ret;
        }

        
        /// <summary>
        /// Re-tests every time regardless of the cache, and refreshes the cache entry on success.
        /// </summary>
        public static bool CheckScopeStatus(ScopeManagement scope,ProgressDelegate progress,out string message)
        {
            bool isSuccessful = false;
            string connectedDC = string.Empty;
            message = string.Empty;
            if (progress != null)
                progress(string.Format("Checking Scope {0}", scope.Scope));
            if (scope.DomainControllers.Count > 0){
                foreach (string dc in scope.DomainControllers)
                {
                    try
                    {
                        if (progress!=null)
                        progress(string.Format("TestingDomainController {0} for Scope {1}",dc,scope.Scope));
                        if (!string.IsNullOrEmpty(dc))
                        {

                            string ldapPath = string.Format("LDAP://{0}/{1}", dc, scope.Scope);
                            DirectoryEntry directoryEntry = new DirectoryEntry(ldapPath, scope.Username, scope.Password);
                            try
                            {
                                object nativeObject = directoryEntry.NativeObject;
                                connectedDC = dc;
                                ScopesWithConnectedDC[scope.Scope.ToLower()] = dc;
                                isSuccessful= true;
                                message = string.Format("DC {0} is available",dc);
                                break;
                            }
                            finally
                            {
                                if (directoryEntry != null)
                                    directoryEntry.Dispose();
                            }

                        }
                    }
                        catch (Exception err)
                        {
                            // Overwritten on each failed controller, so after a full failed pass
                            // it describes the last one tried.
                            message = string.Format("Test for domain controller {1} unsuccessful due to {0}", err.Message, dc);
                        }

                 }
              
                
            }
            else {
                message = "Data for Scope is not entered";  
            isSuccessful = false;
            
            }
             // Reports an empty name when no controller bound.
             if (progress!=null)
                  progress(string.Format("Connected domain controller: {0}", connectedDC));
             return isSuccessful;
        }
   
    }
}
