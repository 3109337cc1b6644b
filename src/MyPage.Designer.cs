using MyHalcon;
using System.Drawing.Imaging;
using OpenCvSharp.Extensions;
using MyDB;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using System.Windows.Forms;
using HalconDotNet;
using MyFlowNode;
using MT.CsTool.Extention;
using MyVision.Extensions;
using MyDB.Extensions;

namespace MyVision.Forms.Pages
{
    partial class MyPage
    {
    }
}
