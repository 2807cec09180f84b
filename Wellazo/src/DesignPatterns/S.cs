/*
 * S provides an empty C method; SS declares no members of its own.
 */
namespace Wellazo.DesignPatterns
{
    class S : IS, IStateObject
    {
        public void C() { }
    }

    class SS : IState<S>, IStateObject
    {

    }
}
