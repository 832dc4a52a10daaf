// Namespaces that files of GeneralLib import and that hold nothing they use.
namespace GeneralLib.SecurityUtil { }
namespace GeneralLib.Utils { }
