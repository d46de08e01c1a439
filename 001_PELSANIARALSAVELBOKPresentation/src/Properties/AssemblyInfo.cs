using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("Biuro Online Konektor")]
[assembly: AssemblyProduct("RALSAVEL Biuro Online")]
[assembly: AssemblyCompany("PELSANIA")]
[assembly: AssemblyCopyright("Copyright © PELSANIA")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
