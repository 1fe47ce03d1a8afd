using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using Xunit;
public class Probe {
  public static void Show() { Console.WriteLine("ENTRY=" + Assembly.GetEntryAssembly()?.GetName().Name + " domain=" + AppDomain.CurrentDomain.FriendlyName); }
  [Fact] public void Entry() {
    string dir = Path.GetDirectoryName(typeof(Probe).Assembly.Location);
    var name = new AssemblyName("ChromaQA CS");
    var ab = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, dir);
    var mb = ab.DefineDynamicModule("ChromaQA CS", "ChromaQA CS.exe");
    var tb = mb.DefineType("P", TypeAttributes.Public | TypeAttributes.Class);
    var m = tb.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), new[] { typeof(string[]) });
    m.GetILGenerator().Emit(OpCodes.Ret);
    tb.CreateType();
    ab.SetEntryPoint(m, PEFileKinds.ConsoleApplication);
    ab.Save("ChromaQA CS.exe");
    var d = AppDomain.CreateDomain("client", null, new AppDomainSetup { ApplicationBase = dir });
    d.ExecuteAssembly(Path.Combine(dir, "ChromaQA CS.exe"));
    d.DoCallBack(Show);
  }
}
