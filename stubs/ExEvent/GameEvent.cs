// Small replacement for the ExEvent library (ExEvent.GameEvent): the base of the game's event classes.
namespace ExEvent
{
    /// <summary>An event; subclasses raise it with Send(new E(...)).</summary>
    public abstract class GameEvent
    {
        /// <summary>Calls every live handler registered for e's type.</summary>
        protected static void Send(GameEvent e)
        {
            EventDispatcher.Dispatch(e);
        }
    }
}
