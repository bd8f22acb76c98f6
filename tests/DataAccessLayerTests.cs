/*
 * Checks the kernel's data access layer assembly without a database server. ScratchLayer copies
 * the layer and the two assemblies it is loaded with into a scratch folder, so the config written
 * beside it stays out of the build output. One test writes the installer's config by reflection
 * and reads it back through DataBaseManager and the layer's static Connection. Another lets the
 * kernel load the layers from the build's own folder. The third scans the layer's source for
 * GetSQL key pairs and resolves each one.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Rallerel.Herkules.Dal.IHerkulesSys;
using Rallerel.Herkules.Kernel.DataBase;
using Rallerel.Herkules.SharedInterfaces.DataBase;
using Xunit;

namespace UpdateClient.Tests
{
    /// <summary>The kernel's data access layer (Rallerel.Herkules.Dal.HerkulesSys) as the kernel loads it; no SQL Server runs here.</summary>
    public class DataAccessLayerTests
    {
        private static string ScratchLayer()
        {
            string dir = Path.Combine(Output.Scratch(), "Dal");
            Directory.CreateDirectory(dir);
            // File.Copy without overwrite throws when the file exists, so this needs a Scratch
            // folder that holds no Dal files yet.
            foreach (string name in new[] { "Dal.HerkulesSys.dll", "RedGate.SQLCompare.Engine.dll", "Interop.SQLDMO.dll" })
                File.Copy(Path.Combine(Output.Folder, "Applications", name), Path.Combine(dir, name));
            return Path.Combine(dir, "Dal.HerkulesSys.dll");
        }

        [Fact]
        public void TheInstallersConfigIsReadBackWhenTheKernelLoadsTheLayer()
        {
            string file = ScratchLayer();
            Assembly layer = Assembly.LoadFrom(file);
            Type installer = layer.GetType("Rallerel.Herkules.Dal.HerkulesSys.Installation.HerkulesSysInstaller");
            // The five argument types select the overload. By the asserts below, the values come
            // back as data source, catalog and user, and false gives no integrated security.
            installer.GetMethod("WriteConfigFile", BindingFlags.Instance | BindingFlags.NonPublic, null,
                    new[] { typeof(string), typeof(string), typeof(bool), typeof(string), typeof(string) }, null)
                .Invoke(Activator.CreateInstance(installer), new object[] { @"srv\inst", "HerkulesSys", false, "kasse", "geheim" });
            // The installer writes its config beside the layer as <dll>.config.
            Assert.True(File.Exists(file + ".config"));

            DataBaseManager manager = (DataBaseManager)Rallerel.Herkules.Kernel.Kernel.Instance.DataBaseManager;
            // Pointing BasePath at the scratch folder makes LoadDataAccessLayers pick up this copy
            // and its config.
            manager.BasePath = Path.GetDirectoryName(file);
            Rallerel.Herkules.Kernel.Kernel.Instance.LoadDataAccessLayers();
            // The layer is looked up under the name HerkulesSystem, not under the database name
            // from the config.
            BaseDal dal = manager.GetDataBaseAccessLayer("HerkulesSystem");
            Assert.IsAssignableFrom<IDalHerkulesSys>(dal);
            Assert.Equal("HerkulesSys", dal.ConnectionParameters["DataBaseName"].ParameterValue);
            Assert.Equal("kasse", dal.ConnectionParameters["UserName"].ParameterValue);

            // Connection is a static property, hence the null target. Its string is parsed back so
            // each part can be compared.
            SqlConnection connection = (SqlConnection)dal.GetType().GetProperty("Connection").GetValue(null, null);
            SqlConnectionStringBuilder built = new SqlConnectionStringBuilder(connection.ConnectionString);
            Assert.Equal(@"srv\inst", built.DataSource);
            Assert.Equal("HerkulesSys", built.InitialCatalog);
            Assert.Equal("kasse", built.UserID);
            Assert.False(built.IntegratedSecurity);
        }

        [Fact]
        public void TheKernelLoadsItsLayersInTheBuildsOwnLayout()
        {
            DataBaseManager manager = (DataBaseManager)Rallerel.Herkules.Kernel.Kernel.Instance.DataBaseManager;
            string basePath = manager.BasePath;
            // Where the kernel looks: the Dal folder beside Rallerel.dll in out/Applications.
            manager.BasePath = Path.Combine(Output.Folder, "Applications") + "\\Dal";
            try
            {
                // There is no assert: the test passes when loading throws nothing. The finally
                // puts BasePath back even when loading throws.
                Rallerel.Herkules.Kernel.Kernel.Instance.LoadDataAccessLayers();
            }
            finally
            {
                manager.BasePath = basePath;
            }
        }

        [Fact]
        public void EverySqlKeyTheLayerAsksForResolvesToAStatement()
        {
            // A second copy of the layer in its own scratch folder. GetSQL is invoked with a null
            // target, so it must be static.
            Assembly layer = Assembly.LoadFrom(ScratchLayer());
            MethodInfo getSql = layer.GetType("Rallerel.Herkules.Dal.HerkulesSys.DalHerkulesSys").GetMethod("GetSQL");
            // The source tree is taken as the sibling of the output folder, named after the layer.
            string source = Path.Combine(Path.GetDirectoryName(Output.Folder), "Rallerel.Herkules.Dal.HerkulesSys");
            int keys = 0;
            foreach (string file in Directory.GetFiles(source, "*.cs", SearchOption.AllDirectories))
            {
                // Counts only calls written exactly as GetSQL("Word", "Word"), with one space
                // after the comma. Calls built from variables or spaced differently are not
                // checked.
                foreach (Match call in Regex.Matches(File.ReadAllText(file), "GetSQL\\(\"(\\w+)\", \"(\\w+)\"\\)"))
                {
                    string sql = (string)getSql.Invoke(null, new object[] { call.Groups[1].Value, call.Groups[2].Value });
                    Assert.False(string.IsNullOrEmpty(sql), call.Value);
                    Assert.Matches("^(SELECT|INSERT|UPDATE|DELETE) ", sql);
                    // Deny may stand only after @ or [: "@Deny" and "[Deny]" pass, "WHERE Deny =
                    // 1" fails.
                    Assert.DoesNotMatch("[^@\\[]Deny\\b", sql);
                    keys++;
                }
            }
            // A wrong source path or a changed call form would find no keys; this threshold stops
            // such a run from passing.
            Assert.True(keys > 100);
        }
    }
}
