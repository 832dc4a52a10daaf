/*
 * Turns an object type into a directory search string: an LDAP objectClass filter for the four
 * plain directory types, a complete select-style query for the password-settings and policy types,
 * and, for the Exchange types, a select prefix ending in "from " that the caller must finish.
 */
using GeneralLib.DesktopControls;
using System;
namespace GeneralLib.ADUtil
{
    public class ReportUtil
    {
        public static string GetObjectTypeQuery(ObjectType objType)
        {
            string query = "";
            switch (objType)
            {
                case ObjectType.User:
                case ObjectType.Group:
                case ObjectType.Computer:
                case ObjectType.Contact:
                    // The enum name is used as the class name, so User gives "(objectClass=User)".
                    query = "(objectClass=" + objType + ")";
                    break;
                case ObjectType.msDS_PasswordSettings:
                case ObjectType.GroupPolicyContainer:
                    // The underscore becomes a hyphen, so msDS_PasswordSettings yields "...from
                    // ObjectCategory=msDS-PasswordSettings".
                    query = string.Format("{0}{1}", "select sAMAccountName, givenName, mail, homeMDB, distinguishedName, objectclass, memberOf, cn, description  from ObjectCategory=", objType.ToString().Replace('_', '-'));
                    break;
                case ObjectType.Exch_MailBox:
                    query = "select sAMAccountName, homeMDB, distinguishedName, mail, memberOf, cn, description from ";
                    break;
                case ObjectType.Exch_DistGroup:
                    query = "select sAMAccountName, distinguishedName, msExchHideFromAddressLists, mail, memberOf, cn, description from ";
                    break;
                case ObjectType.Exch_DistList:
                    query = "select sAMAccountName, distinguishedName, objectclass, mail, memberOf, cn, description from ";
                    break;
                case ObjectType.Exch_Contact:
                    query = "select sAMAccountName, distinguishedName, objectclass, mail, memberOf, cn, description, homeMDB from ";
                    break;
                case ObjectType.Exch_MailUser:
                    query = "select sAMAccountName, distinguishedName, objectclass, mail, memberOf, cn, description from ";
                    break;
            }
            // Any type not listed above returns an empty string.
            return (query);
        }
    }
}
