/*
 * Static helpers for reading resources. One looks up a ToolDisplayProperties from a
 * ResourceManager in two steps; the others read a manifest resource of an assembly as a stream or
 * as text.
 */
using System;

namespace Rallerel.Herkules.SharedInterfaces.Resourcen
{
  public class Resourcen
  {
		public Resourcen()
    {
    }

		public static Rallerel.Herkules.SharedInterfaces.GUI.ToolDisplayProperties LoadToolBarItem(System.Resources.ResourceManager rm,string ItemName)
		{      
			// The first lookup must yield a boxed Guid. A missing name returns null, and unboxing
			// null to Guid throws NullReferenceException.
			Guid ToolBarID = (Guid)rm.GetObject(ItemName);
			// The Guid's default string form is then used as the key of the resource that holds
			// the item; a missing key returns null.
			Rallerel.Herkules.SharedInterfaces.GUI.ToolDisplayProperties tdp = (Rallerel.Herkules.SharedInterfaces.GUI.ToolDisplayProperties)rm.GetObject(ToolBarID.ToString());
			return tdp;
		}

    #region Methoden, die Embedded Ressourcen laden
		/// <summary>
		/// Returns null if the assembly has no manifest resource with that name.
		/// </summary>
		public static System.IO.Stream GetEmbeddedResourceStream(string ResourceName,System.Reflection.Assembly assembly)
		{
			return assembly.GetManifestResourceStream(ResourceName);
		}

		public static string GetEmbeddedXml(string ResourceName,System.Reflection.Assembly assembly)
		{
			System.IO.Stream file=GetEmbeddedResourceStream(ResourceName,assembly);
      if(file==null)
      {
        throw new Exception("Die angegebene Resource konnte nicht geladen werden");
      }
      // Rewinds before reading so the whole resource is returned.
      file.Position=0;
      System.IO.StreamReader reader = new System.IO.StreamReader(file);
      string xml=reader.ReadToEnd();
      reader.Close();
      file.Close();
      
      return xml;
		}
    #endregion
  }

}
