// Namespaces that Setup's files import and take nothing from: they hold nothing used here.
namespace ADLibrary.Schema.DAO { }
namespace ADLibrary.Schema.BO { }
namespace ADLibrary.ServerTools { }
namespace DBManager.Schema.DAO { }
namespace LogonCommonLibrary.Utility { }
namespace LogonCommonLibrary.TabControlConfig { }
