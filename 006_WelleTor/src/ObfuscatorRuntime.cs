// The obfuscator's runtime hooks, which its output calls from the constructors of the Rdl classes here and from
// LogonCommonLibrary's MailContentSettings. They have no product meaning and do nothing.
namespace eBEFSiQ1oNwhUa8Ijh
{
    public static class eEUDWpgeHRwFyCfRQD
    {
        public static void FK8mE8pzSrNkW() { }

        public static void EMMkT1lzw8R0M() { }
    }
}

namespace Rdl
{
    partial class ChartDataType { static void loBN9SZp1co82Ss8U0A(object instance) { } }

    partial class ChartNoMoveDirectionsType { static void JareM0Z4dqOes3YuyMO(object instance) { } }

    partial class QueryParameterType { static void h2HibtKAJmdLIE2lBhq(object instance) { } }

    partial class ChartHierarchyType { static void sgBUniKhoTYtCNVdp9I(object instance) { } }

    partial class ChartMembersType { static void LNjHTHZmHWEeUDKGCIx(object instance) { } }

    partial class ChartDerivedSeriesCollectionType { static void QA7pVFZcmmtn6jn8wnY(object instance) { } }

    partial class ChartMemberType { static void NHNZIEZjLyoVwHwSETl(object instance) { } }

    partial class ChartEmptyPointsType { static void CeByZbZk6o7jtLJ5PTx(object instance) { } }

    partial class ChartSeriesCollectionType { static void sTRf3kZ0sgFvkpqdUmt(object instance) { } }

    partial class ChartSmartLabelType { static void ukVO0VZioPjUVxAElSr(object instance) { } }
}
