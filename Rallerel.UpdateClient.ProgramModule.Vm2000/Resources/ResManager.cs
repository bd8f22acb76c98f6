using System.Resources;

namespace Rallerel.UpdateClient.ProgramModule.Vm2000.Resources
{
    /// <summary>
    /// Liest die Texte und Kennungen des Moduls aus seiner Ressourcendatei.
    /// </summary>
    public static class ResManager
    {
        private static readonly ResourceManager resources = new ResourceManager("Rallerel.UpdateClient.ProgramModule.Vm2000.Resources.Messages", typeof(ResManager).Assembly);

        public static string GetMessageFromResourceByName(string name)
        {
            return resources.GetString(name);
        }
    }
}
