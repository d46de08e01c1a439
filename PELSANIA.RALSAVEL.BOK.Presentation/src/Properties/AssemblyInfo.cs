using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("Konektor Syvafen RALSAVEL")]
[assembly: AssemblyProduct("Syvafen RALSAVEL")]
[assembly: AssemblyCompany("PELSANIA")]
[assembly: AssemblyCopyright("Copyright © PELSANIA")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
