/*
 * Base event mediator that hands every subclass the injected game data, state and object holders.
 */
using strange.extensions.mediation.impl;

public class CommonMediator : EventMediator
{
    [Inject] public IGameData game { get; set; }
    [Inject] public IGameState state { get; set; }
    [Inject] public IGameObj objs { get; set; }
}
