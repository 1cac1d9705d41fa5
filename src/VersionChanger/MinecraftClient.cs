/*
 * Names the game client by number; a modpack stores it after the mods.
 */
namespace Elvelor.Terminal.VersionChanger
{
    public class MinecraftClient
    {
        public int Id { get; set; }
    }
}
