// The obfuscator's runtime hooks, which its output calls from the constructors of the Rdl classes here and from
// LogonCommonLibrary's MailContentSettings. They have no product meaning and do nothing.
namespace ObfuscatorRuntime
{
    /// <summary>
    /// Both hooks are empty, so every call from the Rdl constructors returns at once with no
    /// effect. The methods must stay, because those constructors call them.
    /// </summary>
    public static class RuntimeHooks
    {
        public static void InitializeRuntime() { }

        public static void InitializeModule() { }
    }
}

namespace Rdl
{
    partial class ChartDataType { static void InitializeInstance(object instance) { } }

    partial class ChartNoMoveDirectionsType { static void InitializeInstance(object instance) { } }

    partial class QueryParameterType { static void InitializeInstance(object instance) { } }

    partial class ChartHierarchyType { static void InitializeInstance(object instance) { } }

    partial class ChartMembersType { static void InitializeInstance(object instance) { } }

    partial class ChartDerivedSeriesCollectionType { static void InitializeInstance(object instance) { } }

    partial class ChartMemberType { static void InitializeInstance(object instance) { } }

    partial class ChartEmptyPointsType { static void InitializeInstance(object instance) { } }

    partial class ChartSeriesCollectionType { static void InitializeInstance(object instance) { } }

    partial class ChartSmartLabelType { static void InitializeInstance(object instance) { } }
}
