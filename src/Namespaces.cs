// The program's own namespaces that its files import and call nothing from.
namespace MyHalcon { }
namespace MyFlowNode { }
namespace MyVision.Extensions { }
namespace MyDB.Forms.Pages.SettingPage { }
