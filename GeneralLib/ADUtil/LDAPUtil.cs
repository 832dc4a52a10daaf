using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;

namespace GeneralLib.ADUtil
{
  /// <summary>
  /// Static helpers that read one AD entry. The readers swallow errors and return null or an empty
  /// string instead of throwing.
  /// </summary>
  public class LDAPUtil
  {
    /// <summary>
    /// Get the details for the passed object DN such as it's type and scope. The entry not accessible by searcher if do not have access to the entry.
    /// </summary>
    /// <param name="objDn">Object DN</param>
    /// <param name="scopeMgmt">Scope Management object</param>
    /// <returns>SearchResult object</returns>
    public static SearchResult GetSearchResultFromDn(string objDn, ScopeManagement scopeMgmt)
    {
      SearchResult searchResult = null;

      try
      {
        // Local scope
        DirectoryEntry de;
        // With no scope, the current domain root is searched with the process credentials.
        // Otherwise the stored ConnectedDC is bound with the scope's own account.
        if (scopeMgmt == null)
        {
          de = Domain.GetCurrentDomain().GetDirectoryEntry();
        }
        // Other scope
        else
        {
          de = new DirectoryEntry($"LDAP://{scopeMgmt.ConnectedDC}/{scopeMgmt.Scope}", scopeMgmt.Username, scopeMgmt.Password);
        }

        // Search object's distinguishedName attribute and get the details of this entry
        using (var ds = new DirectorySearcher(de, $"(distinguishedName={EscapeFilterValue(objDn)})"))
        {
          // FindOne returns null when nothing matches, so null means the entry was not found, not
          // readable or the bind failed. The DN is escaped so '(' or '*' in it match literally.
          searchResult = ds.FindOne();
        }

      }
      catch
      { // Do nothing except return null as search result
      }

      return searchResult;
    }

    /// <summary>
    /// Escape the characters that have a special meaning in an LDAP search filter
    /// </summary>
    /// <param name="value">Filter value</param>
    /// <returns>Escaped filter value</returns>
    private static string EscapeFilterValue(string value)
    {
      // Null and empty values are returned unchanged.
      if (string.IsNullOrEmpty(value))
      {
        return value;
      }

      // Example: "a*b(c)" becomes "a\2ab\28c\29". Each character is handled once, so a backslash
      // is never escaped twice.
      var sb = new StringBuilder();
      foreach (var c in value)
      {
        switch (c)
        {
          case '\\':
            sb.Append(@"\5c");
            break;
          case '*':
            sb.Append(@"\2a");
            break;
          case '(':
            sb.Append(@"\28");
            break;
          case ')':
            sb.Append(@"\29");
            break;
          case '\0':
            sb.Append(@"\00");
            break;
          default:
            sb.Append(c);
            break;
        }
      }

      return sb.ToString();
    }

    /// <summary>
    /// Find the position of the first "DC=" component of the DN
    /// </summary>
    /// <param name="dn">Entry DN</param>
    /// <returns>Position of the first DC component, or -1 if there is none</returns>
    private static int IndexOfFirstDC(string dn)
    {
      // The lookbehind accepts "DC=" only at the start or after a comma, so "CN=ADC=1" does not
      // count. A null dn throws here.
      var match = Regex.Match(dn, @"(?<=^|,\s*)DC=", RegexOptions.IgnoreCase);
      return match.Success ? match.Index : -1;
    }

    /// <summary>
    /// Parse the Domain DN from the entry DN
    /// </summary>
    /// <param name="dn">Entry DN</param>
    /// <returns>Domain DN</returns>
    public static string ParseDomainDnFromDN(string dn)
    {
      string lastPath;

      // Handle the entry that is not in the domain
      if (IndexOfFirstDC(dn) < 0)
      {
        // Empty when the DN has no DC component.
        lastPath = string.Empty;
      }
      else
      {
        var firstDCLocation = IndexOfFirstDC(dn);
        // "CN=Bob,OU=Sales,DC=contoso,DC=com" gives "DC=contoso,DC=com".
        lastPath = dn.Substring(firstDCLocation);
      }

      return lastPath;
    }
    /// <summary>
    /// Parse the Domain name from the entry DN
    /// </summary>
    /// <param name="dn">Entry DN</param>
    /// <returns>Domain name such as "contoso.com"</returns>
    public static string ParseDomainNameFromDN(string dn)
    {
      string result;

      if (IndexOfFirstDC(dn) >= 0)
      {
        var firstDCLocation = IndexOfFirstDC(dn);
        var domainPortion = dn.Substring(firstDCLocation);
        // Each component keeps the text after its first '=', so "DC=contoso, DC=com" gives
        // "contoso.com".
        result = string.Join(".", domainPortion.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(part => part.Substring(part.IndexOf('=') + 1).Trim()));
      }
      else
      {
        result = string.Empty;
      }

      // Spaces inside labels are removed too.
      return result.Replace(" ", string.Empty);
    }
    /// <summary>
    /// Get the attribute value
    /// </summary>
    /// <param name="objDn">Object DN</param>
    /// <param name="attribute">Attribute name</param>
    /// <param name="scopeMgmt">Scope Management object</param>
    /// <returns>String representation of the attribute value</returns>
    public static string GetPropertyValue(string objDn, string attribute, ScopeManagement scopeMgmt)
    {
      string result = string.Empty;

      // Get the search result and convert to string
      result = GetPropertyValue(GetSearchResultFromDn(objDn, scopeMgmt), attribute).ToString();

      // Never null: a missing entry, a missing attribute or a read error all come back as an empty
      // string.
      return result;
    }
    /// <summary>
    /// Get the attribute value from searchResult
    /// ref: https://stackoverflow.com/questions/10123812/enumerate-object-values-for-multi-value-property
    /// Some attributes with spaces in the name, like "member of", should be replaced with no space to make it work
    /// Result may contain single value or multiple values seperated by vertical bar character "|".
    /// </summary>
    /// <param name="searchResult">SearchResult object</param>
    /// <param name="attribute">Attribute name</param>
    /// <returns>Attribute value in Object type</returns>
    public static object GetPropertyValue(SearchResult searchResult, string attribute)
    {
      // Stays empty when the attribute is absent or reading it fails.
      object result = string.Empty;

      try
      {
        if (searchResult.Properties.Contains(attribute))
        {
          // Lower-casing lets the special cases match any casing of the attribute name.
          switch (attribute.ToLower())
          {
            case "name":
              {
                result = searchResult.Properties[attribute][0];

                // Prefix the value with the canonical name when the object has one
                if (searchResult.Properties.Contains("canonicalName"))
                {
                  // The value becomes "<canonicalName>/<name>".
                  result = $"{searchResult.Properties["canonicalName"][0]}/{result}";
                }
              }
              break;
            case "member":
            case "memberof":
            case "directreports":
            case "objectclass":
            case "memberuid":
            case "domain":
              {
                var lstItems = new List<string>();
                var count = searchResult.Properties[attribute].Count;
                for (int index = 0; index < count; index++)
                {
                  lstItems.Add(searchResult.Properties[attribute][index].ToString());
                }
                // Multi-valued attributes are joined with '|', e.g. two groups give
                // "CN=A,...|CN=B,...".
                result = string.Join("|", lstItems.ToArray());
              }
              break;
            case "":
              break;

            case "objectguid":
              {
                // The Guid constructor needs exactly 16 bytes. Any other length throws, and the
                // catch leaves the value empty.
                result = new Guid((byte[])searchResult.Properties[attribute][0]).ToString();
              }
              break;
            case "objectsid":
              {
                // Converts the binary SID to its "S-1-5-..." string form.
                result = new SecurityIdentifier((byte[])searchResult.Properties[attribute][0], 0).ToString();
              }
              break;

            case "maxpwdage":
            case "minpwdage":
              {
                // The stored interval is negative, in 100-ns ticks. Its sign is dropped below.
                var time = TimeSpan.FromTicks((long)searchResult.Properties[attribute][0]);
                // -2^63 equals long.MinValue and compares exactly as a double. That value is shown
                // as "Never".
                var neverExpires = Math.Pow(-2, 63);
                if (time.Ticks == neverExpires)
                {
                  result = "Never";
                  break;
                }

                if (attribute.Equals("maxpwdage", StringComparison.InvariantCultureIgnoreCase)
                  || attribute.Equals("minpwdage", StringComparison.InvariantCultureIgnoreCase))
                {
                  // Example: -36288000000000 ticks is -42 days, shown as "42" in the current
                  // culture.
                  double days = time.Days < 0 ? -time.TotalDays : time.TotalDays;
                  result = days.ToString();
                }
                else
                {
                  double days = time.TotalMinutes < 0 ? -time.TotalMinutes : time.TotalMinutes;
                  result = days.ToString();
                }
              }
              break;
            case "lastlogon":
            case "lastlogontimestamp":
            case "accountexpires":
            case "pwdlastset":
            case "pwdlastchange":
            case "badpasswordtime":
              {
                var dateTime = new DateTime(1601, 1, 1); // minimum value (set as "Not available" instead of "1/1/1601 12:00:00 AM")
                try // in case the attribute has value and exceeding of the range of valid values
                {
                  // FromFileTime returns local time. Values past DateTime's range, such as
                  // long.MaxValue, throw and leave the placeholder.
                  dateTime = DateTime.FromFileTime((long)searchResult.Properties[attribute][0]);
                }
                catch
                { // do nothing; keep the minimum value
                }
                // Only the non-placeholder dates are formatted, using the invariant culture.
                result = dateTime.Date == new DateTime(1601, 1, 1) ? "Not available" : dateTime.ToString(System.Globalization.CultureInfo.InvariantCulture);
              }
              break;
            default:
              // Other attributes return their first value unconverted, so extra values of unlisted
              // multi-valued attributes are dropped.
              result = searchResult.Properties[attribute][0];
              break;
          }
        }
      }
      catch
      { // When get unresolved SID from another forest, PropertyValueCollection error occurs when try to get value with the string index
      }

      return result;
    }
  }
}
