/*
 * Declares a readable and writable Id of any key type.
 */
namespace Wellazo.Data.Entity.Core
{
    public interface IBaseObject<Key>
    {
        Key Id { get; set; }
    }
}
