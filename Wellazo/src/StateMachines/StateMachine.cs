/*
 * Table-driven state machine. Add records transitions as state, then result, then next state.
 * BeginState sets both the start and Current. ExecuteResult follows the transition for the given
 * result from Current and raises StateChanged with the old and new states. Current must be set,
 * through BeginState or directly, before ExecuteResult is called.
 */
using System;
namespace Wellazo.StateMachines
{
    using System.Collections.Generic;

    public class StateMachineEventArgs:EventArgs
    {
        public IState Before { get; set; }
        public IState After { get; set; }
        public IResult Result { get; set; }
    }

    public class StateMachine
    {
        public IState BeginState
        {
            get
            {
                return beginState;
            }
            set
            {
                // Assigning BeginState again moves Current back to that state.
                Current = beginState = value;
            }
        }

        IState beginState = null;
        
        public IState Current { get; set; }

        public void Add(IState first,IResult convert,IState second)
        {
            if (!StateConvertMap.ContainsKey(first))
            {
                StateConvertMap.Add(first, new Dictionary<IResult, IState>());
            }
            // Adding the same result twice for one state throws ArgumentException from
            // Dictionary.Add.
            StateConvertMap[first].Add(convert, second);
        }

        public IState ExecuteResult(IResult result)
        {
            // Current must have at least one registered transition, or the indexer throws
            // KeyNotFoundException. An unregistered result leaves Current unchanged and raises no
            // event.
            if (StateConvertMap[Current].ContainsKey(result))
            {
                // Initializers run in order, so Before captures the old Current before After
                // assigns the new one.
                var e = new StateMachineEventArgs { Before = Current, After = Current = StateConvertMap[Current][result], Result = result };
                if (StateChanged != null)
                {
                    StateChanged(this, e);
                }
            }
            return Current;
        }

        public event Action<object, StateMachineEventArgs> StateChanged;

        protected IDictionary<IState, IDictionary<IResult, IState>> StateConvertMap = new Dictionary<IState, IDictionary<IResult, IState>>();
    }
}
