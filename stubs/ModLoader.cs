// Stand-in for the mod loader: the plug-in's base class and attribute.
namespace BepInEx
{
    public class BaseUnityPlugin { }

    public class BepInPlugin : System.Attribute
    {
        public BepInPlugin(string guid, string name, string version) { }
    }
}
