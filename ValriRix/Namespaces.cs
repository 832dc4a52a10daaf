// Namespaces that files of ValriRix import and that hold nothing they use
// (FormBase.cs: GeneralLib.Data.DirectoryServices, GeneralLib.Registry; UCImage.cs: GeneralLib.DesktopControlsRibbon;
// UCText.cs: ValriRix.KISI_AD_Edit.Toolbox). Declared here, not in GeneralLib, where a GeneralLib.Registry namespace
// would hide Microsoft.Win32.Registry from GeneralLib's own code.
namespace GeneralLib.Data.DirectoryServices { }
namespace GeneralLib.Registry { }
namespace GeneralLib.DesktopControlsRibbon { }
namespace ValriRix.KISI_AD_Edit.Toolbox { }
