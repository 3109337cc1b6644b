// Stand-in for OpenCvSharp4.Extensions (namespace OpenCvSharp.Extensions), which no registry here
// serves; OpenCvSharp4 lacks the namespace. The program imports it and calls nothing from it.
namespace OpenCvSharp.Extensions { }
