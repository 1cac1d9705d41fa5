/*
 * Names a client mod by its number alone; modpacks store these numbers.
 */
namespace Elvelor.Terminal.VersionChanger
{
    public class ClientMod
    {
        public int Id { get; set; }
    }
}
