using MyDB.Extensions;
using MyDB.Forms.Pages;
using System.Collections.Concurrent;
using MT.CsTool.Extention;
using MyVision.Extensions;

namespace MyVision.Forms.Pages.SettingPage
{
    public partial class LayoutPage: UserControl
    {
    }

}
