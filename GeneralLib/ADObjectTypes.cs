using System;
using System.Collections.Generic;

namespace GeneralLib
{
    /// <summary>Reports the progress of a long AD operation (search, scope check).</summary>
    public delegate void ProgressDelegate(string message);

    /// <summary>Hands one found AD object (its column values) and its index to the caller.</summary>
    public delegate void AddRecordDelegate(List<string> record, int index);
}

namespace GeneralLib.DesktopControls
{
    /// <summary>The kinds of AD objects the searches, settings and templates work on.</summary>
    public enum ObjectType
    {
        /// <summary>
        /// GetQueryStrForAttribute writes member names into filters as objectCategory values, so
        /// renaming a member changes the query.
        /// </summary>
        User,
        Group,
        Computer,
        Contact,
        OrganizationalUnit,
        Container,
        GroupPolicyContainer,
        msDS_PasswordSettings,
        Exch_MailBox,
        Exch_DistGroup,
        Exch_DistList,
        Exch_Contact,
        Exch_MailUser
    }

    /// <summary>
    /// How a property is matched in a search, as bit codes of the search settings.
    /// ExactMatch, BeginsWith and ConcludesWith are the other names the AD library gives to Equals, StartsWith and EndsWith.
    /// </summary>
    [Flags]
    public enum SearchMode
    {
        /// <summary>
        /// The values are powers of two, so one code can combine modes: 6 is Contains and
        /// StartsWith.
        /// </summary>
        Equals = 1,
        Contains = 2,
        StartsWith = 4,
        EndsWith = 8,
        NotContains = 16,
        /// <summary>
        /// The aliases share values, so ToString of 1 may return either name, and Enum.GetValues
        /// lists the value once per name.
        /// </summary>
        ExactMatch = Equals,
        BeginsWith = StartsWith,
        ConcludesWith = EndsWith
    }

    /// <summary>The AD groupType bits: scope and security.</summary>
    [Flags]
    public enum GroupType
    {
        Global = 2,
        DomainLocal = 4,
        Universal = 8,
        /// <summary>
        /// unchecked is needed because 0x80000000 exceeds int. The bit makes values negative, e.g.
        /// Security|Global is -2147483646.
        /// </summary>
        Security = unchecked((int)0x80000000)
    }

    /// <summary>The editor kind of an AD property on the property tabs (one per attribute control).</summary>
    public enum ADPropertyType
    {
        Text,
        Image,
        GroupType,
        DialinCallbackOptions,
        DialinNWAccessPermission,
        ProfileHomeFolder
    }
}
