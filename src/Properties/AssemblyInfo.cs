using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("MPMileage")]
[assembly: AssemblyDescription("Route distances, times and costs for the trips in a database table")]
[assembly: AssemblyProduct("MPMileage")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: ComVisible(false)]
[assembly: InternalsVisibleTo("MPMileage.Tests")]
