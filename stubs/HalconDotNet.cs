// Stand-in for MVTec HALCON's .NET library (HalconDotNet), which no registry here serves.
// The program imports the namespace and calls nothing from it.
namespace HalconDotNet { }
