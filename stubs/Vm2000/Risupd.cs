// Stand-in for the installed product VM2000 and its update tool RISUPD.EXE, which these machines
// lack.
//   RISUPD.EXE <package>-ONLINE          the update tool as the VM2000 module runs it, in the
//                                        installation folder: unpacks the package (a zip) there;
//                                        exit codes 0 done, 1 error, 4 update file missing.
//   RISUPD.EXE setup <folder> <version> <serial>
//                                        makes an installation: VM2000.EXE with the file version
//                                        (e.g. 5.2.10.5000), version.ris with "SN:", MULTI.DBF.
//   RISUPD.EXE package <zip> <version>   makes an update package with VM2000.EXE and MULTI.DBF of
//                                        that version.
using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;

namespace Risupd
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 1 && args[0].EndsWith("-ONLINE"))
                return ApplyPackage(args[0].Substring(0, args[0].Length - "-ONLINE".Length).Trim());
            if (args.Length == 4 && args[0] == "setup")
            {
                Directory.CreateDirectory(args[1]);
                WriteProgram(args[1], new Version(args[2]));
                File.WriteAllText(Path.Combine(args[1], "version.ris"), "VM2000 " + args[2] + " SN: " + args[3] + "\r\n");
                return 0;
            }
            if (args.Length == 3 && args[0] == "package")
            {
                string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                WriteProgram(dir, new Version(args[2]));
                File.Delete(args[1]);
                ZipFile.CreateFromDirectory(dir, args[1]);
                Directory.Delete(dir, true);
                return 0;
            }
            Console.Error.WriteLine("RISUPD.EXE <paket>-ONLINE | setup <ordner> <version> <seriennummer> | package <zip> <version>");
            return 1;
        }

        private static int ApplyPackage(string package)
        {
            if (!File.Exists(package))
                return 4;
            try
            {
                using (ZipArchive zip = ZipFile.OpenRead(package))
                    foreach (ZipArchiveEntry entry in zip.Entries)
                        entry.ExtractToFile(Path.Combine(Directory.GetCurrentDirectory(), entry.Name), true);
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }

        /// <summary>VM2000.EXE with the version as its file version, and MULTI.DBF with version and release.</summary>
        private static void WriteProgram(string dir, Version version)
        {
            AssemblyName name = new AssemblyName("VM2000");
            name.Version = version;
            AssemblyBuilder assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, dir);
            assembly.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyFileVersionAttribute).GetConstructor(new[] { typeof(string) }), new object[] { version.ToString() }));
            assembly.DefineVersionInfoResource();
            TypeBuilder type = assembly.DefineDynamicModule("VM2000.EXE", "VM2000.EXE").DefineType("Vm2000");
            MethodBuilder main = type.DefineMethod("Main", MethodAttributes.Static | MethodAttributes.Public, typeof(void), Type.EmptyTypes);
            main.GetILGenerator().Emit(OpCodes.Ret);
            type.CreateType();
            assembly.SetEntryPoint(main);
            assembly.Save("VM2000.EXE");
            WriteMulti(Path.Combine(dir, "MULTI.DBF"), version.Major + "." + version.Minor, version.Build.ToString());
        }

        /// <summary>A dBase III table with the character fields VERSION and RELEASE and one record.</summary>
        private static void WriteMulti(string file, string versionText, string release)
        {
            string[] fields = { "VERSION", "RELEASE" };
            string[] values = { versionText, release };
            const int length = 10;
            using (BinaryWriter writer = new BinaryWriter(File.Create(file)))
            {
                short headerLength = (short)(32 + 32 * fields.Length + 1);
                writer.Write((byte)0x03);
                writer.Write(new byte[] { (byte)(DateTime.Today.Year - 1900), (byte)DateTime.Today.Month, (byte)DateTime.Today.Day });
                writer.Write(1);
                writer.Write(headerLength);
                writer.Write((short)(1 + length * fields.Length));
                writer.Write(new byte[20]);
                foreach (string field in fields)
                {
                    byte[] descriptor = new byte[32];
                    Encoding.ASCII.GetBytes(field).CopyTo(descriptor, 0);
                    descriptor[11] = (byte)'C';
                    descriptor[16] = length;
                    writer.Write(descriptor);
                }
                writer.Write((byte)0x0D);
                writer.Write((byte)' ');
                foreach (string value in values)
                    writer.Write(Encoding.ASCII.GetBytes(value.PadRight(length)));
                writer.Write((byte)0x1A);
            }
        }
    }
}
