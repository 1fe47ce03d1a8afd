using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("Chroma")]
[assembly: AssemblyDescription("ChromaQA GUI Components")]
[assembly: AssemblyCompany("Zalterix")]
[assembly: AssemblyProduct("ChromaQA")]
[assembly: AssemblyCopyright("Copyright © 2012 - 2016 ZALTERIX, GmbH. All rights reserved. Licensed software. Trademarks and Patents")]
[assembly: AssemblyVersion("7.0.0.12")]
