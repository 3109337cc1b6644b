/*
 * Base control for setting pages; LogInfo, when set, receives a message and its LogInfoType from
 * the page.
 */
using MT.CsTool.Extention;
using MyDB;
using MyDB.Extensions;
using MyDB.Forms.Pages;
using MyDB.Forms.Pages.SettingPage;
using MyVision.Extensions;
using MyVision.Forms.Pages.SettingPage;
using System.Collections.Concurrent;
using Microsoft.CSharp.RuntimeBinder;

namespace MyVision.Forms.Pages
{

    public class SettingEditPage : UserControl
    {
        public Action<string, LogInfoType> LogInfo;
    }
}
