using System; using Xunit; using Xunit.Abstractions;
namespace PM1406.Tests { public class Probe { ITestOutputHelper o; public Probe(ITestOutputHelper o){this.o=o;}
[Fact] public void P() {
 o.WriteLine("exe=" + System.Windows.Forms.Application.ExecutablePath);
 o.WriteLine("startup=" + System.Windows.Forms.Application.StartupPath);
 o.WriteLine("entry=" + System.Reflection.Assembly.GetEntryAssembly()?.CodeBase);
 o.WriteLine("storage=" + Program.STORAGE_PATH);
 o.WriteLine("cfg=" + System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);
 o.WriteLine("list=" + string.Join(",", System.Linq.Enumerable.Cast<string>(Properties.Settings.Default.ConfigurationList)) + " cur=" + Properties.Settings.Default.CurrentConfiguration+ " std=" + Properties.Settings.Default.CurrentStandard + " uri=" + Properties.Settings.Default.WebServiceDataBaseUri);
 o.WriteLine("base=" + AppDomain.CurrentDomain.BaseDirectory + " cwd=" + Environment.CurrentDirectory);
}}}
